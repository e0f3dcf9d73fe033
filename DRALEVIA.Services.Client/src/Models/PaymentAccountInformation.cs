using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// The customer, account and user a payment request is made for.
    /// </summary>
    [DataContract]
    public class PaymentAccountInformation
    {
        /// <summary>
        /// Defines TenderType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum TenderTypeEnum
        {
            /// <summary>
            /// Enum ONLINE for value: ONLINE
            /// </summary>
            [EnumMember(Value = "ONLINE")]
            ONLINE = 0,

            /// <summary>
            /// Enum Mobile for value: Mobile
            /// </summary>
            [EnumMember(Value = "Mobile")]
            Mobile = 1,

            /// <summary>
            /// Enum Credit for value: Credit
            /// </summary>
            [EnumMember(Value = "Credit")]
            Credit = 2,

            /// <summary>
            /// Enum Bank for value: Bank
            /// </summary>
            [EnumMember(Value = "Bank")]
            Bank = 5,

            /// <summary>
            /// Enum Card for value: Card
            /// </summary>
            [EnumMember(Value = "Card")]
            Card = 6,

            /// <summary>
            /// Another name callers use for Bank (the same value).
            /// </summary>
            _5 = Bank,

            /// <summary>
            /// Another name callers use for Card (the same value).
            /// </summary>
            _6 = Card
        }

        /// <summary>
        /// Gets or Sets BusinessPartnerNumber
        /// </summary>
        [DataMember(Name="BusinessPartnerNumber", EmitDefaultValue=false)]
        public string BusinessPartnerNumber { get; set; }

        /// <summary>
        /// Gets or Sets ContractAccountNumber
        /// </summary>
        [DataMember(Name="ContractAccountNumber", EmitDefaultValue=false)]
        public string ContractAccountNumber { get; set; }

        /// <summary>
        /// Gets or Sets Username
        /// </summary>
        [DataMember(Name="Username", EmitDefaultValue=false)]
        public string Username { get; set; }

        /// <summary>
        /// Gets or Sets ImpersonateUser
        /// </summary>
        [DataMember(Name="ImpersonateUser", EmitDefaultValue=false)]
        public string ImpersonateUser { get; set; }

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
