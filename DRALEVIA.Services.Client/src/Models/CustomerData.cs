using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using DRALEVIA.Services.Client.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// A customer (business partner) with its contract accounts and contact data.
    /// </summary>
    [DataContract]
    public class CustomerData
    {
        /// <summary>
        /// Customer classification. On the wire it is the number 1 to 9 as text, read and written
        /// by CustomerClassificationConverter.
        /// </summary>
        public enum CustomerClassificationEnum
        {
            /// <summary>
            /// Enum LciMajor for value: 1
            /// </summary>
            LciMajor = 1,

            /// <summary>
            /// Enum LciRegional for value: 2
            /// </summary>
            LciRegional = 2,

            /// <summary>
            /// Enum Residential for value: 3
            /// </summary>
            Residential = 3,

            /// <summary>
            /// An individual (private) customer: another name callers use for Residential.
            /// </summary>
            INDIVIDUAL = Residential,

            /// <summary>
            /// Enum SmbMass for value: 4
            /// </summary>
            SmbMass = 4,

            /// <summary>
            /// Enum SmbMedium for value: 5
            /// </summary>
            SmbMedium = 5,

            /// <summary>
            /// Enum SmbSmall for value: 6
            /// </summary>
            SmbSmall = 6,

            /// <summary>
            /// Enum Specialty for value: 7
            /// </summary>
            Specialty = 7,

            /// <summary>
            /// Enum Unknown for value: 8
            /// </summary>
            Unknown = 8,

            /// <summary>
            /// Enum SpecialtyExtended for value: 9
            /// </summary>
            SpecialtyExtended = 9
        }

        /// <summary>
        /// Gets or Sets CustomerClassification
        /// </summary>
        [DataMember(Name="CustomerClassification", EmitDefaultValue=false)]
        [JsonConverter(typeof(CustomerClassificationConverter))]
        public CustomerClassificationEnum CustomerClassification { get; set; }

        /// <summary>
        /// Gets or Sets Identity
        /// </summary>
        [DataMember(Name="Identity", EmitDefaultValue=false)]
        public BusinessPartnerIdentity Identity { get; set; }

        /// <summary>
        /// Gets or Sets UserName
        /// </summary>
        [DataMember(Name="UserName", EmitDefaultValue=false)]
        public string UserName { get; set; }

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
        /// Gets or Sets AccountOwner
        /// </summary>
        [DataMember(Name="AccountOwner", EmitDefaultValue=false)]
        public string AccountOwner { get; set; }

        /// <summary>
        /// Gets or Sets PrimaryEmail
        /// </summary>
        [DataMember(Name="PrimaryEmail", EmitDefaultValue=false)]
        public string PrimaryEmail { get; set; }

        /// <summary>
        /// Gets or Sets HomePhone
        /// </summary>
        [DataMember(Name="HomePhone", EmitDefaultValue=false)]
        public string HomePhone { get; set; }

        /// <summary>
        /// Gets or Sets WorkPhone
        /// </summary>
        [DataMember(Name="WorkPhone", EmitDefaultValue=false)]
        public string WorkPhone { get; set; }

        /// <summary>
        /// Gets or Sets WorkPhoneExtension
        /// </summary>
        [DataMember(Name="WorkPhoneExtension", EmitDefaultValue=false)]
        public string WorkPhoneExtension { get; set; }

        /// <summary>
        /// Gets or Sets CellPhone
        /// </summary>
        [DataMember(Name="CellPhone", EmitDefaultValue=false)]
        public string CellPhone { get; set; }

        /// <summary>
        /// Gets or Sets SecurityQuestion
        /// </summary>
        [DataMember(Name="SecurityQuestion", EmitDefaultValue=false)]
        public string SecurityQuestion { get; set; }

        /// <summary>
        /// Gets or Sets MailingAddress
        /// </summary>
        [DataMember(Name="MailingAddress", EmitDefaultValue=false)]
        public Address MailingAddress { get; set; }

        /// <summary>
        /// Gets or Sets DefaultAccountNumber
        /// </summary>
        [DataMember(Name="DefaultAccountNumber", EmitDefaultValue=false)]
        public string DefaultAccountNumber { get; set; }

        /// <summary>
        /// Gets or Sets ContractAccounts
        /// </summary>
        [DataMember(Name="ContractAccounts", EmitDefaultValue=false)]
        public List<ContractAccountDetail> ContractAccounts { get; set; }

        /// <summary>
        /// Gets or Sets IsCashOnly
        /// </summary>
        [DataMember(Name="IsCashOnly", EmitDefaultValue=false)]
        public bool? IsCashOnly { get; set; }

        /// <summary>
        /// Gets or Sets IsFraud
        /// </summary>
        [DataMember(Name="IsFraud", EmitDefaultValue=false)]
        public bool? IsFraud { get; set; }

        /// <summary>
        /// Channel the customer enrolled through, as text ("2" is the multi-family one).
        /// </summary>
        [DataMember(Name="EnrollmentChannel", EmitDefaultValue=false)]
        public string EnrollmentChannel { get; set; }

        /// <summary>
        /// Gets or Sets LoginCount
        /// </summary>
        [DataMember(Name="LoginCount", EmitDefaultValue=false)]
        public int? LoginCount { get; set; }
    }
}
