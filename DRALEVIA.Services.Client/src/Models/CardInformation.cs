using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// A debit or credit card used as a payment method.
    /// </summary>
    [DataContract]
    public class CardInformation : PaymentMethodInformation
    {
        /// <summary>
        /// Defines CardType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum CardTypeEnum
        {
            /// <summary>
            /// Enum Visa for value: Visa
            /// </summary>
            [EnumMember(Value = "Visa")]
            Visa = 0,

            /// <summary>
            /// Another name callers use for Visa; it has no EnumMember value of its own, so
            /// the JSON text stays that of Visa.
            /// </summary>
            _0 = Visa
        }

        /// <summary>
        /// Gets or Sets CardType
        /// </summary>
        [DataMember(Name="CardType", EmitDefaultValue=false)]
        public CardTypeEnum? CardType { get; set; }

        /// <summary>
        /// Gets or Sets Expiration
        /// </summary>
        [DataMember(Name="Expiration", EmitDefaultValue=false)]
        public DateTime? Expiration { get; set; }

        /// <summary>
        /// Gets or Sets VerificationValue
        /// </summary>
        [DataMember(Name="VerificationValue", EmitDefaultValue=false)]
        public string VerificationValue { get; set; }

        /// <summary>
        /// Gets or Sets BillingPostalCode
        /// </summary>
        [DataMember(Name="BillingPostalCode", EmitDefaultValue=false)]
        public string BillingPostalCode { get; set; }

        /// <summary>
        /// Gets or Sets AccountNumber
        /// </summary>
        [DataMember(Name="AccountNumber", EmitDefaultValue=false)]
        public string AccountNumber { get; set; }
    }
}
