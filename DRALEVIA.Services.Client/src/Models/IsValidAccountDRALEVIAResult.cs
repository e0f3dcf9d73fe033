using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Whether a contract account may get an online account, and what the sign-up needs to ask.
    /// </summary>
    [DataContract]
    public class IsValidAccountDRALEVIAResult
    {
        /// <summary>
        /// Defines CustomerClassification
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum CustomerClassificationEnum
        {
            /// <summary>
            /// Enum Mass for value: Mass
            /// </summary>
            [EnumMember(Value = "Mass")]
            Mass = 0,

            /// <summary>
            /// Enum SMB for value: SMB
            /// </summary>
            [EnumMember(Value = "SMB")]
            SMB = 1,

            /// <summary>
            /// Enum Number2 for value: 2
            /// </summary>
            [EnumMember(Value = "2")]
            Number2 = 2,

            /// <summary>
            /// Enum SMBPostPay for value: SMBPostPay
            /// </summary>
            [EnumMember(Value = "SMBPostPay")]
            SMBPostPay = 3
        }

        /// <summary>
        /// Gets or Sets IsValidAccount
        /// </summary>
        [DataMember(Name="IsValidAccount", EmitDefaultValue=false)]
        public bool? IsValidAccount { get; set; }

        /// <summary>
        /// Gets or Sets IsAccountAlreadyExists
        /// </summary>
        [DataMember(Name="IsAccountAlreadyExists", EmitDefaultValue=false)]
        public bool? IsAccountAlreadyExists { get; set; }

        /// <summary>
        /// Gets or Sets IsUserBPNumberNotLock
        /// </summary>
        [DataMember(Name="IsUserBPNumberNotLock", EmitDefaultValue=false)]
        public bool? IsUserBPNumberNotLock { get; set; }

        /// <summary>
        /// Gets or Sets IsSAPInfoAvailable
        /// </summary>
        [DataMember(Name="IsSAPInfoAvailable", EmitDefaultValue=false)]
        public bool? IsSAPInfoAvailable { get; set; }

        /// <summary>
        /// Gets or Sets CustomerClassification
        /// </summary>
        [DataMember(Name="CustomerClassification", EmitDefaultValue=false)]
        public CustomerClassificationEnum? CustomerClassification { get; set; }

        /// <summary>
        /// Gets or Sets BPNumber
        /// </summary>
        [DataMember(Name="BPNumber", EmitDefaultValue=false)]
        public string BPNumber { get; set; }

        /// <summary>
        /// Gets or Sets ContractAccount
        /// </summary>
        [DataMember(Name="ContractAccount", EmitDefaultValue=false)]
        public string ContractAccount { get; set; }

        /// <summary>
        /// Gets or Sets FirstName
        /// </summary>
        [DataMember(Name="FirstName", EmitDefaultValue=false)]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or Sets LastName
        /// </summary>
        [DataMember(Name="LastName", EmitDefaultValue=false)]
        public string LastName { get; set; }

        /// <summary>
        /// Gets or Sets EmailAddress
        /// </summary>
        [DataMember(Name="EmailAddress", EmitDefaultValue=false)]
        public string EmailAddress { get; set; }

        /// <summary>
        /// Gets or Sets Addresses
        /// </summary>
        [DataMember(Name="Addresses", EmitDefaultValue=false)]
        public List<Address> Addresses { get; set; }

        /// <summary>
        /// Gets or Sets CustomerSecurityQuestions
        /// </summary>
        [DataMember(Name="CustomerSecurityQuestions", EmitDefaultValue=false)]
        public CustomerSecurityQuestions CustomerSecurityQuestions { get; set; }
    }
}
