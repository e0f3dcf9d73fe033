/*
 * Groups the parts of a payment request: version, transaction type, EMV info, order, merchant, an
 * optional profile and a payment instrument carrying an encrypted bundle.
 */
using System;

namespace DRALEVIA.Mobile.Core.Models
{
    public class ChasePaymentRequest
    {
        /// <summary>
        /// The constructor sets every property except Profile, which stays null until it is
        /// assigned separately.
        /// </summary>
        public ChasePaymentRequest(string version, string transType, EmvInfo emvInfo, Order order, Merchant merchant, PaymentInstrument paymentInstrument)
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

        public PaymentInstrument PaymentInstrument { get; set; }
    }
}
