using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using FileParameter = DRALEVIA.Services.Client.Client.FileParameter;
using OpenAPIDateConverter = DRALEVIA.Services.Client.Client.OpenAPIDateConverter;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// BusinessPartnerIdentity
    /// </summary>
    [DataContract]
    public class BusinessPartnerIdentity : IEquatable<BusinessPartnerIdentity>
    {
        /// <summary>
        /// Defines Language
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum LanguageEnum
        {
            /// <summary>
            /// Enum English for value: English
            /// </summary>
            [EnumMember(Value = "English")]
            English = 0,

            /// <summary>
            /// Enum Spanish for value: Spanish
            /// </summary>
            [EnumMember(Value = "Spanish")]
            Spanish = 1,

            /// <summary>
            /// Enum Any for value: Any
            /// </summary>
            [EnumMember(Value = "Any")]
            Any = 2
        }

        /// <summary>
        /// Gets or Sets Language
        /// </summary>
        [DataMember(Name="Language", EmitDefaultValue=false)]
        public LanguageEnum? Language { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="BusinessPartnerIdentity" /> class.
        /// </summary>
        /// <param name="OrganizationPartnerNumber">OrganizationPartnerNumber.</param>
        /// <param name="PersonPartnerNumber">PersonPartnerNumber.</param>
        /// <param name="Language">Language.</param>
        /// <param name="SuperUser">SuperUser.</param>
        public BusinessPartnerIdentity(string OrganizationPartnerNumber = default(string), string PersonPartnerNumber = default(string), LanguageEnum? Language = default(LanguageEnum?), bool? SuperUser = default(bool?))
        {
            // All four arguments are optional and are stored without checks. A null SuperUser or
            // Language stays null and is not read as false or English.
            this.OrganizationPartnerNumber = OrganizationPartnerNumber;
            this.PersonPartnerNumber = PersonPartnerNumber;
            this.Language = Language;
            this.SuperUser = SuperUser;
        }
        
        /// <summary>
        /// Gets or Sets OrganizationPartnerNumber
        /// </summary>
        [DataMember(Name="OrganizationPartnerNumber", EmitDefaultValue=false)]
        public string OrganizationPartnerNumber { get; set; }

        /// <summary>
        /// Gets or Sets PersonPartnerNumber
        /// </summary>
        [DataMember(Name="PersonPartnerNumber", EmitDefaultValue=false)]
        public string PersonPartnerNumber { get; set; }

        /// <summary>
        /// Gets or Sets PartnerNumber (the split payment sets this one).
        /// </summary>
        [DataMember(Name="PartnerNumber", EmitDefaultValue=false)]
        public string PartnerNumber { get; set; }

        /// <summary>
        /// Gets or Sets SuperUser
        /// </summary>
        [DataMember(Name="SuperUser", EmitDefaultValue=false)]
        public bool? SuperUser { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class BusinessPartnerIdentity {\n");
            sb.Append("  OrganizationPartnerNumber: ").Append(OrganizationPartnerNumber).Append("\n");
            sb.Append("  PersonPartnerNumber: ").Append(PersonPartnerNumber).Append("\n");
            // Language prints its member name and SuperUser prints True or False. A null value
            // prints nothing after the label.
            sb.Append("  Language: ").Append(Language).Append("\n");
            sb.Append("  SuperUser: ").Append(SuperUser).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Language is written by its EnumMember name, such as "Spanish". Null properties are
            // left out of the JSON. SuperUser false and Language English are still written,
            // because the default of these nullable properties is null, not false or 0.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as BusinessPartnerIdentity);
        }

        /// <summary>
        /// Returns true if BusinessPartnerIdentity instances are equal
        /// </summary>
        /// <param name="input">Instance of BusinessPartnerIdentity to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(BusinessPartnerIdentity input)
        {
            if (input == null)
                return false;

            // The partner numbers compare ordinally and case-sensitively, so values that differ
            // only in case or padding are different identities. A null SuperUser does not equal
            // false, and a null Language does not equal English.
            return 
                (
                    this.OrganizationPartnerNumber == input.OrganizationPartnerNumber ||
                    (this.OrganizationPartnerNumber != null &&
                    this.OrganizationPartnerNumber.Equals(input.OrganizationPartnerNumber))
                ) && 
                (
                    this.PersonPartnerNumber == input.PersonPartnerNumber ||
                    (this.PersonPartnerNumber != null &&
                    this.PersonPartnerNumber.Equals(input.PersonPartnerNumber))
                ) && 
                (
                    this.Language == input.Language ||
                    (this.Language != null &&
                    this.Language.Equals(input.Language))
                ) && 
                (
                    this.SuperUser == input.SuperUser ||
                    (this.SuperUser != null &&
                    this.SuperUser.Equals(input.SuperUser))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // Only non-null fields enter the hash. Language English alone and SuperUser false
                // alone both give 41 * 59 + 0 = 2419, since both hash to 0; Equals still separates
                // them. String hashes are randomized per process, so the result must not be
                // persisted.
                int hashCode = 41;
                if (this.OrganizationPartnerNumber != null)
                    hashCode = hashCode * 59 + this.OrganizationPartnerNumber.GetHashCode();
                if (this.PersonPartnerNumber != null)
                    hashCode = hashCode * 59 + this.PersonPartnerNumber.GetHashCode();
                if (this.Language != null)
                    hashCode = hashCode * 59 + this.Language.GetHashCode();
                if (this.SuperUser != null)
                    hashCode = hashCode * 59 + this.SuperUser.GetHashCode();
                return hashCode;
            }
        }

    }

}
