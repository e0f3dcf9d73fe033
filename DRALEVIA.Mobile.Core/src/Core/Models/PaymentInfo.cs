/*
 * Carries the details of one payment as settable properties: amount, card title, account, payment
 * date, token, display number, expiration and the PaymentTypeEnum from the services client models.
 */
using System;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.Models
{
    public class PaymentInfo
    {
        public Double Amount { get; set; }

        public string CardTitle { get; set; }

        public string Account { get; set; }

        public DateTime PaymentDate { get; set; }

        public string Token { get; set; }

        public string DisplayAccNumber { get; set; }

        public DateTime ExpirationDate { get; set; }

        public PaymentMethodInformation.PaymentTypeEnum PaymentType { get; set; }
    }
}
