using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// A bank account used as a payment method.
    /// </summary>
    [DataContract]
    public class BankAccountInformation : PaymentMethodInformation
    {
        /// <summary>
        /// Defines BankAcountType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum BankAcountTypeEnum
        {
            /// <summary>
            /// Enum Checking for value: Checking
            /// </summary>
            [EnumMember(Value = "Checking")]
            Checking = 0,

            /// <summary>
            /// Enum Savings for value: Savings
            /// </summary>
            [EnumMember(Value = "Savings")]
            Savings = 1
        }

        /// <summary>
        /// Gets or Sets RoutingNumber
        /// </summary>
        [DataMember(Name="RoutingNumber", EmitDefaultValue=false)]
        public string RoutingNumber { get; set; }

        /// <summary>
        /// Gets or Sets BankAcountType
        /// </summary>
        [DataMember(Name="BankAcountType", EmitDefaultValue=false)]
        public BankAcountTypeEnum? BankAcountType { get; set; }

        /// <summary>
        /// Gets or Sets BankCountryKey
        /// </summary>
        [DataMember(Name="BankCountryKey", EmitDefaultValue=false)]
        public string BankCountryKey { get; set; }

        /// <summary>
        /// Gets or Sets InternationalBankAccount
        /// </summary>
        [DataMember(Name="InternationalBankAccount", EmitDefaultValue=false)]
        public string InternationalBankAccount { get; set; }

        /// <summary>
        /// Gets or Sets ChangeCategory
        /// </summary>
        [DataMember(Name="ChangeCategory", EmitDefaultValue=false)]
        public string ChangeCategory { get; set; }
    }
}
