using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Language and UserLevel are sent under the keys "language" and "userLevel", which start in
    /// lower case, while ArcDocId and the other keys start in upper case. Changing a DataMember
    /// name changes the wire name. Both enums start at 1, so no named member has the value 0, and
    /// an unset value is null on the nullable property. StringEnumConverter on each enum type
    /// writes the EnumMember text instead of the number.
    /// </summary>
    [DataContract]
        public class DeleteCommunicationMsgRequest :  IEquatable<DeleteCommunicationMsgRequest>
    { 


        /// <summary>
        /// Gets or Sets Language
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum LanguageEnum
        {
            // Other names callers use (no EnumMember of their own). Where each stands decides which
            // name Newtonsoft writes for a value: placed so it writes the EnumMember text.
            _1 = English,

            /// <summary>
            /// Enum English for value: English
            /// </summary>
            [EnumMember(Value = "English")]
            English = 1,

            /// <summary>
            /// Enum Spanish for value: Spanish
            /// </summary>
            [EnumMember(Value = "Spanish")]
            Spanish = 2,

            /// <summary>
            /// Enum Any for value: Any
            /// </summary>
            [EnumMember(Value = "Any")]
            Any = 3
        }

        /// <summary>
        /// Gets or Sets Language
        /// </summary>
        [DataMember(Name="language", EmitDefaultValue=false)]
        public LanguageEnum? Language { get; set; }

        /// <summary>
        /// Gets or Sets UserLevel
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum UserLevelEnum
        {
            // Other names callers use (no EnumMember of their own). Where each stands decides which
            // name Newtonsoft writes for a value: placed so it writes the EnumMember text.
            _4 = ResidentialAccount,

            /// <summary>
            /// Enum ViewOnlyUser for value: ViewOnlyUser
            /// </summary>
            [EnumMember(Value = "ViewOnlyUser")]
            ViewOnlyUser = 1,

            /// <summary>
            /// Enum SuperUser for value: SuperUser
            /// </summary>
            [EnumMember(Value = "SuperUser")]
            SuperUser = 2,

            /// <summary>
            /// Enum AuthorizedUser for value: AuthorizedUser
            /// </summary>
            [EnumMember(Value = "AuthorizedUser")]
            AuthorizedUser = 3,

            /// <summary>
            /// Enum ResidentialAccount for value: ResidentialAccount
            /// </summary>
            [EnumMember(Value = "ResidentialAccount")]
            ResidentialAccount = 4,

            /// <summary>
            /// Enum Unknown for value: Unknown
            /// </summary>
            [EnumMember(Value = "Unknown")]
            Unknown = 5
        }

        /// <summary>
        /// Gets or Sets UserLevel
        /// </summary>
        [DataMember(Name="userLevel", EmitDefaultValue=false)]
        public UserLevelEnum? UserLevel { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteCommunicationMsgRequest" /> class.
        /// </summary>
        /// <param name="ArcDocId">ArcDocId.</param>
        /// <param name="ContactAccountNumber">ContactAccountNumber.</param>
        /// <param name="BusinessPartnerNumber">BusinessPartnerNumber.</param>
        /// <param name="Language">Language.</param>
        /// <param name="UserLevel">UserLevel.</param>
        public DeleteCommunicationMsgRequest(List<string> ArcDocId = default(List<string>), string ContactAccountNumber = default(string), string BusinessPartnerNumber = default(string), LanguageEnum? Language = default(LanguageEnum?), UserLevelEnum? UserLevel = default(UserLevelEnum?))
        {
            // ArcDocId keeps the caller's list by reference, so later changes to that list show up
            // in this request, in its equality and in its JSON. The this. prefix is needed because
            // parameters and properties share names.
            this.ArcDocId = ArcDocId;
            this.ContactAccountNumber = ContactAccountNumber;
            this.BusinessPartnerNumber = BusinessPartnerNumber;
            this.Language = Language;
            this.UserLevel = UserLevel;
        }
        
        /// <summary>
        /// Gets or Sets ArcDocId
        /// </summary>
        [DataMember(Name="ArcDocId", EmitDefaultValue=false)]
        public List<string> ArcDocId { get; set; }

        /// <summary>
        /// Gets or Sets ContactAccountNumber
        /// </summary>
        [DataMember(Name="ContactAccountNumber", EmitDefaultValue=false)]
        public string ContactAccountNumber { get; set; }

        /// <summary>
        /// Gets or Sets BusinessPartnerNumber
        /// </summary>
        [DataMember(Name="BusinessPartnerNumber", EmitDefaultValue=false)]
        public string BusinessPartnerNumber { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Language and UserLevel print their C# member names, and a null member prints an
            // empty value.
            var sb = new StringBuilder();
            sb.Append("class DeleteCommunicationMsgRequest {\n");
            sb.Append("  ArcDocId: ").Append(ArcDocId).Append("\n");
            sb.Append("  ContactAccountNumber: ").Append(ContactAccountNumber).Append("\n");
            sb.Append("  BusinessPartnerNumber: ").Append(BusinessPartnerNumber).Append("\n");
            sb.Append("  Language: ").Append(Language).Append("\n");
            sb.Append("  UserLevel: ").Append(UserLevel).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Enums are written as their EnumMember text, such as "SuperUser", rather than as
            // numbers. Null members are left out.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Any argument that is not a DeleteCommunicationMsgRequest becomes null through as, so
            // the result is false.
            return this.Equals(input as DeleteCommunicationMsgRequest);
        }

        /// <summary>
        /// Returns true if DeleteCommunicationMsgRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of DeleteCommunicationMsgRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DeleteCommunicationMsgRequest input)
        {
            if (input == null)
                return false;

            // ArcDocId counts as equal when both sides hold the same list object, or when both are
            // non-null with the same ids in the same order. Order and duplicates matter: ["a","b"]
            // differs from ["b","a"], and ["a"] differs from ["a","a"]. Two empty lists are equal,
            // but an empty list does not equal null. The enum members compare by value.
            return 
                (
                    this.ArcDocId == input.ArcDocId ||
                    this.ArcDocId != null &&
                    input.ArcDocId != null &&
                    this.ArcDocId.SequenceEqual(input.ArcDocId)
                ) && 
                (
                    this.ContactAccountNumber == input.ContactAccountNumber ||
                    (this.ContactAccountNumber != null &&
                    this.ContactAccountNumber.Equals(input.ContactAccountNumber))
                ) && 
                (
                    this.BusinessPartnerNumber == input.BusinessPartnerNumber ||
                    (this.BusinessPartnerNumber != null &&
                    this.BusinessPartnerNumber.Equals(input.BusinessPartnerNumber))
                ) && 
                (
                    this.Language == input.Language ||
                    (this.Language != null &&
                    this.Language.Equals(input.Language))
                ) && 
                (
                    this.UserLevel == input.UserLevel ||
                    (this.UserLevel != null &&
                    this.UserLevel.Equals(input.UserLevel))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // unchecked lets the hash wrap around instead of throwing when the project is built
            // with overflow checking.
            unchecked // Overflow is fine, just wrap
            {
                // The hash starts at 41 and is multiplied by 59 before each non-null member is
                // added; null members are skipped. For example, with only UserLevel = SuperUser
                // the result is 41 * 59 + 2 = 2421, because an enum hashes to its underlying
                // value.
                int hashCode = 41;
                if (this.ArcDocId != null)
                    hashCode = hashCode * 59 + this.ArcDocId.Aggregate(41, (h, d) => h * 59 + (d != null ? d.GetHashCode() : 0));
                if (this.ContactAccountNumber != null)
                    hashCode = hashCode * 59 + this.ContactAccountNumber.GetHashCode();
                if (this.BusinessPartnerNumber != null)
                    hashCode = hashCode * 59 + this.BusinessPartnerNumber.GetHashCode();
                if (this.Language != null)
                    hashCode = hashCode * 59 + this.Language.GetHashCode();
                if (this.UserLevel != null)
                    hashCode = hashCode * 59 + this.UserLevel.GetHashCode();
                return hashCode;
            }
        }
    }
}
