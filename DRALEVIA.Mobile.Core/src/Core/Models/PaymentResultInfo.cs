/*
 * Holds the outcome of a payment: confirmation, amount, card title, date, account and error
 * message.
 */
using System;

namespace DRALEVIA.Mobile.Core.Models
{
    public class PaymentResultInfo
    {
        public string Confirmation { get; set; }

        public Double Amount { get; set; }

        public string CardTitle { get; set; }

        public DateTime PaymentDate { get; set; }

        public string Account { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// A payment counts as failed when Confirmation is null or empty, whatever ErrorMessage
        /// holds.
        /// </summary>
        public bool IsFailed()
        {
            return string.IsNullOrEmpty(Confirmation);
        }
    }
}
