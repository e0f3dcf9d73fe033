using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// One contract account of a customer.
    /// </summary>
    [DataContract]
    public class ContractAccountDetail
    {
        /// <summary>
        /// Defines AccountStatus
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum AccountStatusEnum
        {
        }

        /// <summary>
        /// Collection (dunning) level of the account, lowest first; callers compare levels with &lt; and &gt;.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum DunningLevelEnum
        {
            /// <summary>
            /// Another name callers use for Item0; it has no EnumMember value of its own, so
            /// the JSON text stays that of Item0.
            /// </summary>
            NA = Item0,

            /// <summary>
            /// Another name callers use for Item0; it has no EnumMember value of its own, so
            /// the JSON text stays that of Item0.
            /// </summary>
            Level1NoActions = Item0,

            /// <summary>
            /// Enum Item0 for value: 0
            /// </summary>
            [EnumMember(Value = "0")]
            Item0 = 0,

            /// <summary>
            /// Another name callers use for PaymentArrangedAccountIsCurrent; it has no EnumMember value of its own, so
            /// the JSON text stays that of PaymentArrangedAccountIsCurrent.
            /// </summary>
            Item1 = PaymentArrangedAccountIsCurrent,

            /// <summary>
            /// Enum PaymentArrangedAccountIsCurrent for value: 1
            /// </summary>
            [EnumMember(Value = "1")]
            PaymentArrangedAccountIsCurrent = 1,

            /// <summary>
            /// Another name callers use for Stage1Level3; it has no EnumMember value of its own, so
            /// the JSON text stays that of Stage1Level3.
            /// </summary>
            Item3 = Stage1Level3,

            /// <summary>
            /// Enum Stage1Level3 for value: 3
            /// </summary>
            [EnumMember(Value = "3")]
            Stage1Level3 = 3,

            /// <summary>
            /// Enum Stage1Level4 for value: 5
            /// </summary>
            [EnumMember(Value = "5")]
            Stage1Level4 = 5,

            /// <summary>
            /// Enum Stage5Level4 for value: 7
            /// </summary>
            [EnumMember(Value = "7")]
            Stage5Level4 = 7,

            /// <summary>
            /// Another name callers use for FINALNOTICE; it has no EnumMember value of its own, so
            /// the JSON text stays that of FINALNOTICE.
            /// </summary>
            FinalNotice = FINALNOTICE,

            /// <summary>
            /// Enum FINALNOTICE for value: 8
            /// </summary>
            [EnumMember(Value = "8")]
            FINALNOTICE = 8,

            /// <summary>
            /// Another name callers use for NOTICEDISCONNECT; it has no EnumMember value of its own, so
            /// the JSON text stays that of NOTICEDISCONNECT.
            /// </summary>
            DisconnectNotice = NOTICEDISCONNECT,

            /// <summary>
            /// Enum NOTICEDISCONNECT for value: 9
            /// </summary>
            [EnumMember(Value = "9")]
            NOTICEDISCONNECT = 9,

            /// <summary>
            /// Enum FRAUDFLAG for value: 10
            /// </summary>
            [EnumMember(Value = "10")]
            FRAUDFLAG = 10
        }

        /// <summary>
        /// Gets or Sets ContractAccountNumber
        /// </summary>
        [DataMember(Name="ContractAccountNumber", EmitDefaultValue=false)]
        public string ContractAccountNumber { get; set; }

        /// <summary>
        /// Gets or Sets EsiId
        /// </summary>
        [DataMember(Name="EsiId", EmitDefaultValue=false)]
        public string EsiId { get; set; }

        /// <summary>
        /// Gets or Sets AccountNickname
        /// </summary>
        [DataMember(Name="AccountNickname", EmitDefaultValue=false)]
        public string AccountNickname { get; set; }

        /// <summary>
        /// Gets or Sets Address
        /// </summary>
        [DataMember(Name="Address", EmitDefaultValue=false)]
        public Address Address { get; set; }

        /// <summary>
        /// Gets or Sets MailingAddress
        /// </summary>
        [DataMember(Name="MailingAddress", EmitDefaultValue=false)]
        public Address MailingAddress { get; set; }

        /// <summary>
        /// Gets or Sets AccountStatus
        /// </summary>
        [DataMember(Name="AccountStatus", EmitDefaultValue=false)]
        public AccountStatusEnum? AccountStatus { get; set; }

        /// <summary>
        /// Gets or Sets IsActive
        /// </summary>
        [DataMember(Name="IsActive", EmitDefaultValue=false)]
        public bool? IsActive { get; set; }

        /// <summary>
        /// Gets or Sets AmountDue
        /// </summary>
        [DataMember(Name="AmountDue", EmitDefaultValue=false)]
        public double? AmountDue { get; set; }

        /// <summary>
        /// Gets or Sets PastDueAmount
        /// </summary>
        [DataMember(Name="PastDueAmount", EmitDefaultValue=false)]
        public double? PastDueAmount { get; set; }

        /// <summary>
        /// Gets or Sets DueDate
        /// </summary>
        [DataMember(Name="DueDate", EmitDefaultValue=false)]
        public DateTime? DueDate { get; set; }

        /// <summary>
        /// Gets or Sets DisconnectionDate
        /// </summary>
        [DataMember(Name="DisconnectionDate", EmitDefaultValue=false)]
        public DateTime? DisconnectionDate { get; set; }

        /// <summary>
        /// Gets or Sets DunningLevel
        /// </summary>
        [DataMember(Name="DunningLevel", EmitDefaultValue=false)]
        public DunningLevelEnum? DunningLevel { get; set; }
    }
}
