using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// One payment of a contract account.
    /// </summary>
    [DataContract]
    public class PaymentData
    {
        /// <summary>
        /// Defines Status
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum StatusEnum
        {
            /// <summary>
            /// Enum SCHEDULED for value: SCHEDULED
            /// </summary>
            [EnumMember(Value = "SCHEDULED")]
            SCHEDULED = 0,

            /// <summary>
            /// Enum PENDING for value: PENDING
            /// </summary>
            [EnumMember(Value = "PENDING")]
            PENDING = 1,

            /// <summary>
            /// Enum RECEIVED for value: RECEIVED
            /// </summary>
            [EnumMember(Value = "RECEIVED")]
            RECEIVED = 2,

            /// <summary>
            /// Enum CANCELLED for value: CANCELLED
            /// </summary>
            [EnumMember(Value = "CANCELLED")]
            CANCELLED = 3,

            /// <summary>
            /// Enum UNKNOWN for value: UNKNOWN
            /// </summary>
            [EnumMember(Value = "UNKNOWN")]
            UNKNOWN = 4,

            /// <summary>
            /// Another name callers use for SCHEDULED (the same value).
            /// </summary>
            scheduled = SCHEDULED
        }

        /// <summary>
        /// Defines PaymentMedium
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum PaymentMediumEnum
        {
            /// <summary>
            /// Enum CC for value: CC
            /// </summary>
            [EnumMember(Value = "CC")]
            CC = 0,

            /// <summary>
            /// Enum APPLEPAY for value: APPLEPAY
            /// </summary>
            [EnumMember(Value = "APPLEPAY")]
            APPLEPAY = 1,

            /// <summary>
            /// Enum GPAY for value: GPAY
            /// </summary>
            [EnumMember(Value = "GPAY")]
            GPAY = 2,

            /// <summary>
            /// Enum EMPOWERREWARD for value: EMPOWERREWARD
            /// </summary>
            [EnumMember(Value = "EMPOWERREWARD")]
            EMPOWERREWARD = 3
        }

        /// <summary>
        /// Defines PaymentMethod
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum PaymentMethodEnum
        {
            /// <summary>
            /// Enum Z1 for value: Z1
            /// </summary>
            [EnumMember(Value = "Z1")]
            Z1 = 0
        }

        /// <summary>
        /// Gets or Sets PostingDate
        /// </summary>
        [DataMember(Name="PostingDate", EmitDefaultValue=false)]
        public DateTime? PostingDate { get; set; }

        /// <summary>
        /// Gets or Sets Amount
        /// </summary>
        [DataMember(Name="Amount", EmitDefaultValue=false)]
        public double? Amount { get; set; }

        /// <summary>
        /// Gets or Sets ContractAccountNumber
        /// </summary>
        [DataMember(Name="ContractAccountNumber", EmitDefaultValue=false)]
        public string ContractAccountNumber { get; set; }

        /// <summary>
        /// Gets or Sets ProfileId
        /// </summary>
        [DataMember(Name="ProfileId", EmitDefaultValue=false)]
        public string ProfileId { get; set; }

        /// <summary>
        /// Gets or Sets DisplayAccountNumber
        /// </summary>
        [DataMember(Name="DisplayAccountNumber", EmitDefaultValue=false)]
        public string DisplayAccountNumber { get; set; }

        /// <summary>
        /// Gets or Sets ConfirmationId
        /// </summary>
        [DataMember(Name="ConfirmationId", EmitDefaultValue=false)]
        public string ConfirmationId { get; set; }

        /// <summary>
        /// Gets or Sets Status
        /// </summary>
        [DataMember(Name="Status", EmitDefaultValue=false)]
        public StatusEnum? Status { get; set; }

        /// <summary>
        /// Gets or Sets PaymentMedium
        /// </summary>
        [DataMember(Name="PaymentMedium", EmitDefaultValue=false)]
        public PaymentMediumEnum? PaymentMedium { get; set; }

        /// <summary>
        /// Gets or Sets PaymentMethod
        /// </summary>
        [DataMember(Name="PaymentMethod", EmitDefaultValue=false)]
        public PaymentMethodEnum? PaymentMethod { get; set; }
    }
}
