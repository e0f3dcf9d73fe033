using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Details of a business partner (the customer) as held by the utility.
    /// </summary>
    [DataContract]
    public class BusinessPartnerInformation
    {
        /// <summary>
        /// Defines BillingType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum BillingTypeEnum
        {
            /// <summary>
            /// Enum Number0 for value: 0
            /// </summary>
            [EnumMember(Value = "0")]
            Number0 = 0,

            /// <summary>
            /// Enum Number1 for value: 1
            /// </summary>
            [EnumMember(Value = "1")]
            Number1 = 1
        }

        /// <summary>
        /// Defines CustomerClassification
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum CustomerClassificationEnum
        {
            /// <summary>
            /// Enum Number1 for value: 1
            /// </summary>
            [EnumMember(Value = "1")]
            Number1 = 1,

            /// <summary>
            /// Enum Number2 for value: 2
            /// </summary>
            [EnumMember(Value = "2")]
            Number2 = 2
        }

        /// <summary>
        /// Gets or Sets PartnerNumber
        /// </summary>
        [DataMember(Name="PartnerNumber", EmitDefaultValue=false)]
        public string PartnerNumber { get; set; }

        /// <summary>
        /// Gets or Sets OrganizationPartnerNumber
        /// </summary>
        [DataMember(Name="OrganizationPartnerNumber", EmitDefaultValue=false)]
        public string OrganizationPartnerNumber { get; set; }

        /// <summary>
        /// Gets or Sets AccountNumber
        /// </summary>
        [DataMember(Name="AccountNumber", EmitDefaultValue=false)]
        public string AccountNumber { get; set; }

        /// <summary>
        /// Gets or Sets CustomerClassification
        /// </summary>
        [DataMember(Name="CustomerClassification", EmitDefaultValue=false)]
        public CustomerClassificationEnum? CustomerClassification { get; set; }

        /// <summary>
        /// Gets or Sets BillingType
        /// </summary>
        [DataMember(Name="BillingType", EmitDefaultValue=false)]
        public BillingTypeEnum? BillingType { get; set; }

        /// <summary>
        /// Gets or Sets NoMarketingEmail
        /// </summary>
        [DataMember(Name="NoMarketingEmail", EmitDefaultValue=false)]
        public bool? NoMarketingEmail { get; set; }

        /// <summary>
        /// Gets or Sets Address
        /// </summary>
        [DataMember(Name="Address", EmitDefaultValue=false)]
        public Address Address { get; set; }

        /// <summary>
        /// Gets or Sets SSN
        /// </summary>
        [DataMember(Name="SSN", EmitDefaultValue=false)]
        public string SSN { get; set; }

        /// <summary>
        /// Gets or Sets TaxId
        /// </summary>
        [DataMember(Name="TaxId", EmitDefaultValue=false)]
        public string TaxId { get; set; }

        /// <summary>
        /// Gets or Sets MothersMaidenName
        /// </summary>
        [DataMember(Name="MothersMaidenName", EmitDefaultValue=false)]
        public string MothersMaidenName { get; set; }

        /// <summary>
        /// Gets or Sets DriversLicense
        /// </summary>
        [DataMember(Name="DriversLicense", EmitDefaultValue=false)]
        public DriverLicense DriversLicense { get; set; }

        /// <summary>
        /// Gets or Sets IsValidAccount
        /// </summary>
        [DataMember(Name="IsValidAccount", EmitDefaultValue=false)]
        public bool? IsValidAccount { get; set; }
    }
}
