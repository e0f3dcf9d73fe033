/*
 * Mirrors ChasePaymentRequest, but its payment instrument is a GooglePaymentInstrument whose
 * bundle is a Google payment token rather than an encrypted bundle.
 */
using System;
using Newtonsoft.Json;

namespace DRALEVIA.Mobile.Core.Models
{
    public class GoogleChasePaymentRequest
    {
        /// <summary>
        /// All properties except Profile are set here; Profile stays null unless it is assigned
        /// afterwards.
        /// </summary>
        public GoogleChasePaymentRequest(string version, string transType, EmvInfo emvInfo, Order order, Merchant merchant, GooglePaymentInstrument paymentInstrument)
        {
            Version = version;
            TransType = transType;
            EmvInfo = emvInfo;
            Order = order;
            Merchant = merchant;
            PaymentInstrument = paymentInstrument;
        }
        public string Version { get; set; }

        public string TransType { get; set; }

        public EmvInfo EmvInfo { get; set; }

        public Order Order { get; set; }

        public Merchant Merchant { get; set; }

        public Profile Profile { get; set; }

        public GooglePaymentInstrument PaymentInstrument { get; set; }
    }
}
