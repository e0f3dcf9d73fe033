using System;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{ 
    /// <summary>
    /// Request to check a program's eligibility for one customer, keyed by BusinessPartnerNumber
    /// and EsiId. Both are optional strings and are not validated. The nullable enum members are
    /// omitted when null and otherwise sent as their EnumMember strings, so Channel IOS is sent as
    /// "iOS". These enums are distinct types from the same-named ones in GetDsmConsumptionRequest.
    /// </summary>
    [DataContract]
    public class GetKypEligibilityRequest :  IEquatable<GetKypEligibilityRequest>
    { 
        /// <summary>
        /// Defines LanguagePreference
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum LanguagePreferenceEnum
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
        /// Defines Channel
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ChannelEnum
        {
            /// <summary>
            /// Enum Web for value: Web
            /// </summary>
            [EnumMember(Value = "Web")]
            Web = 0,

            /// <summary>
            /// Enum MobileWeb for value: MobileWeb
            /// </summary>
            [EnumMember(Value = "MobileWeb")]
            MobileWeb = 1,

            /// <summary>
            /// Enum IOS for value: iOS
            /// </summary>
            [EnumMember(Value = "iOS")]
            IOS = 2,

            /// <summary>
            /// Enum Android for value: Android
            /// </summary>
            [EnumMember(Value = "Android")]
            Android = 3,

            /// <summary>
            /// Enum Vendor for value: Vendor
            /// </summary>
            [EnumMember(Value = "Vendor")]
            Vendor = 4,

            /// <summary>
            /// Enum Other for value: Other
            /// </summary>
            [EnumMember(Value = "Other")]
            Other = 5
        }

        /// <summary>
        /// Gets or Sets LanguagePreference
        /// </summary>
        [DataMember(Name="LanguagePreference", EmitDefaultValue=false)]
        public LanguagePreferenceEnum? LanguagePreference { get; set; }

        /// <summary>
        /// Gets or Sets Channel
        /// </summary>
        [DataMember(Name="Channel", EmitDefaultValue=false)]
        public ChannelEnum? Channel { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetKypEligibilityRequest" /> class.
        /// </summary>
        /// <param name="BusinessPartnerNumber">BusinessPartnerNumber.</param>
        /// <param name="EsiId">EsiId.</param>
        /// <param name="LanguagePreference">LanguagePreference.</param>
        /// <param name="Channel">Channel.</param>
        public GetKypEligibilityRequest(string BusinessPartnerNumber = null, string EsiId = null, LanguagePreferenceEnum? LanguagePreference = null, ChannelEnum? Channel = null)
        {
            // All four arguments default to null, so this doubles as a parameterless constructor.
            // Values are stored exactly as given, with no checks.
            this.BusinessPartnerNumber = BusinessPartnerNumber;
            this.EsiId = EsiId;
            this.LanguagePreference = LanguagePreference;
            this.Channel = Channel;
        }
        
        /// <summary>
        /// Gets or Sets BusinessPartnerNumber
        /// </summary>
        [DataMember(Name="BusinessPartnerNumber", EmitDefaultValue=false)]
        public string BusinessPartnerNumber { get; set; }

        /// <summary>
        /// Gets or Sets EsiId
        /// </summary>
        [DataMember(Name="EsiId", EmitDefaultValue=false)]
        public string EsiId { get; set; }
    
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class GetKypEligibilityRequest {\n");
            sb.Append("  BusinessPartnerNumber: ").Append(BusinessPartnerNumber).Append("\n");
            sb.Append("  EsiId: ").Append(EsiId).Append("\n");
            // Enums print by C# member name, so Channel IOS shows as "IOS" here though ToJson
            // writes "iOS". Null members print as an empty value.
            sb.Append("  LanguagePreference: ").Append(LanguagePreference).Append("\n");
            sb.Append("  Channel: ").Append(Channel).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null argument or one of another type becomes null through 'as', so the result is
            // false.
            return this.Equals(input as GetKypEligibilityRequest);
        }

        /// <summary>
        /// Returns true if GetKypEligibilityRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of GetKypEligibilityRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(GetKypEligibilityRequest input)
        {
            if (input == null)
                return false;

            // Strings compare ordinally and case-sensitively. The nullable enums use lifted ==, so
            // two unset members are equal and an unset member never equals one that is set.
            return 
                (
                    this.BusinessPartnerNumber == input.BusinessPartnerNumber ||
                    (this.BusinessPartnerNumber != null &&
                    this.BusinessPartnerNumber.Equals(input.BusinessPartnerNumber))
                ) && 
                (
                    this.EsiId == input.EsiId ||
                    (this.EsiId != null &&
                    this.EsiId.Equals(input.EsiId))
                ) && 
                (
                    this.LanguagePreference == input.LanguagePreference ||
                    (this.LanguagePreference != null &&
                    this.LanguagePreference.Equals(input.LanguagePreference))
                ) && 
                (
                    this.Channel == input.Channel ||
                    (this.Channel != null &&
                    this.Channel.Equals(input.Channel))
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
                // Folds each non-null member as hash * 59 + memberHash, with BusinessPartnerNumber
                // first. With only Channel = Android (3) set: 41 * 59 + 3 = 2422. Null members are
                // skipped, so they leave the running value untouched.
                int hashCode = 41;
                if (this.BusinessPartnerNumber != null)
                    hashCode = hashCode * 59 + this.BusinessPartnerNumber.GetHashCode();
                if (this.EsiId != null)
                    hashCode = hashCode * 59 + this.EsiId.GetHashCode();
                if (this.LanguagePreference != null)
                    hashCode = hashCode * 59 + this.LanguagePreference.GetHashCode();
                if (this.Channel != null)
                    hashCode = hashCode * 59 + this.Channel.GetHashCode();
                return hashCode;
            }
        }
    }
}
