using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Changes the holder, nickname or expiry of a saved card.
    /// </summary>
    [DataContract]
    public class UpdateCardProfileRequest
    {
        /// <summary>
        /// Defines TenderType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum TenderTypeEnum
        {
            /// <summary>
            /// Enum Debit for value: Debit
            /// </summary>
            [EnumMember(Value = "Debit")]
            Debit = 0,

            /// <summary>
            /// Enum Mastercard for value: Mastercard
            /// </summary>
            [EnumMember(Value = "Mastercard")]
            Mastercard = 1,

            /// <summary>
            /// Enum Visa for value: Visa
            /// </summary>
            [EnumMember(Value = "Visa")]
            Visa = 2,

            /// <summary>
            /// Enum Credit for value: Credit
            /// </summary>
            [EnumMember(Value = "Credit")]
            Credit = 3,

            /// <summary>
            /// Enum CreditCard for value: CreditCard
            /// </summary>
            [EnumMember(Value = "CreditCard")]
            CreditCard = 4
        }

        /// <summary>
        /// Gets or Sets ProfileId
        /// </summary>
        [DataMember(Name="ProfileId", EmitDefaultValue=false)]
        public string ProfileId { get; set; }

        /// <summary>
        /// Gets or Sets BPNumber
        /// </summary>
        [DataMember(Name="BPNumber", EmitDefaultValue=false)]
        public string BPNumber { get; set; }

        /// <summary>
        /// Gets or Sets CardHolderName
        /// </summary>
        [DataMember(Name="CardHolderName", EmitDefaultValue=false)]
        public string CardHolderName { get; set; }

        /// <summary>
        /// Gets or Sets PaymentMethodNickName
        /// </summary>
        [DataMember(Name="PaymentMethodNickName", EmitDefaultValue=false)]
        public string PaymentMethodNickName { get; set; }

        /// <summary>
        /// Gets or Sets ExpirationDate
        /// </summary>
        [DataMember(Name="ExpirationDate", EmitDefaultValue=false)]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// Gets or Sets TenderType
        /// </summary>
        [DataMember(Name="TenderType", EmitDefaultValue=false)]
        public TenderTypeEnum? TenderType { get; set; }

        /// <summary>
        /// Gets or Sets PayChannel
        /// </summary>
        [DataMember(Name="PayChannel", EmitDefaultValue=false)]
        public string PayChannel { get; set; }
    }
}
