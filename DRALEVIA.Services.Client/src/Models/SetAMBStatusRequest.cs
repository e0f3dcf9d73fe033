using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models {
  /// <summary>
  /// Set AMB Status Request
  /// </summary>
  [DataContract]
    public class SetAMBStatusRequest :  IEquatable<SetAMBStatusRequest>
    {
        /// <summary>
        /// Language Preferences
        /// </summary>
        /// <value>Language Preferences</value>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum LanguagePreferenceEnum
        {
            // Other names callers use (no EnumMember of their own). Where each stands decides which
            // name Newtonsoft writes for a value: placed so it writes the EnumMember text.
            EN = English,

            /// <summary>
            /// Enum English for "English"
            /// </summary>
            [EnumMember(Value = "English")]
            English = 0,
            /// <summary>
            /// Enum Spanish for "Spanish"
            /// </summary>
            [EnumMember(Value = "Spanish")]
            Spanish = 1,
            /// <summary>
            /// Enum Any for "Any"
            /// </summary>
            [EnumMember(Value = "Any")]
            Any = 2        }

        /// <summary>
        /// Language Preferences
        /// </summary>
        /// <value>Language Preferences</value>
        [DataMember(Name="LanguagePreference", EmitDefaultValue=false)]
        public LanguagePreferenceEnum? LanguagePreference { get; set; }
        /// <summary>
        /// Channel
        /// </summary>
        /// <value>Channel</value>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum ChannelEnum
        {
            // Other names callers use (no EnumMember of their own). Where each stands decides which
            // name Newtonsoft writes for a value: placed so it writes the EnumMember text.
            MOBILEIOS = IOS,
            MOBILEANDROID = Android,

            /// <summary>
            /// Enum Web for "Web"
            /// </summary>
            [EnumMember(Value = "Web")]
            Web = 0,
            /// <summary>
            /// Enum MobileWeb for "MobileWeb"
            /// </summary>
            [EnumMember(Value = "MobileWeb")]
            MobileWeb = 1,
            /// <summary>
            /// Enum IOS for "iOS"
            /// </summary>
            [EnumMember(Value = "iOS")]
            IOS = 2,
            /// <summary>
            /// Enum Android for "Android"
            /// </summary>
            [EnumMember(Value = "Android")]
            Android = 3,
            /// <summary>
            /// Enum Vendor for "Vendor"
            /// </summary>
            [EnumMember(Value = "Vendor")]
            Vendor = 4,
            /// <summary>
            /// Enum Other for "Other"
            /// </summary>
            [EnumMember(Value = "Other")]
            Other = 5        }

        /// <summary>
        /// Channel
        /// </summary>
        /// <value>Channel</value>
        [DataMember(Name="Channel", EmitDefaultValue=false)]
        public ChannelEnum? Channel { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="SetAMBStatusRequest" /> class.
        /// </summary>
        /// <param name="OrganizationBPNumber">Organization BP Number.</param>
        /// <param name="BPNumber">BPNumber.</param>
        /// <param name="CANumber">CANumber.</param>
        /// <param name="ServiceContractAddress">ServiceContractAddress.</param>
        /// <param name="LanguagePreference">Language Preferences.</param>
        /// <param name="Channel">Channel.</param>
        public SetAMBStatusRequest(string OrganizationBPNumber = null, string BPNumber = null, string CANumber = null, Address ServiceContractAddress = null, LanguagePreferenceEnum? LanguagePreference = default(LanguagePreferenceEnum?), ChannelEnum? Channel = default(ChannelEnum?))
        {
            // All arguments are optional, and null values are omitted from the JSON.
            this.OrganizationBPNumber = OrganizationBPNumber;
            this.BPNumber = BPNumber;
            this.CANumber = CANumber;
            this.ServiceContractAddress = ServiceContractAddress;
            // Both enums are nullable, so English and Web, each 0, are still serialized. Only an
            // unset preference or channel is omitted.
            this.LanguagePreference = LanguagePreference;
            this.Channel = Channel;
        }
        
        /// <summary>
        /// Organization BP Number
        /// </summary>
        /// <value>Organization BP Number</value>
        [DataMember(Name="OrganizationBPNumber", EmitDefaultValue=false)]
        public string OrganizationBPNumber { get; set; }
        /// <summary>
        /// Gets or Sets BPNumber
        /// </summary>
        [DataMember(Name="BPNumber", EmitDefaultValue=false)]
        public string BPNumber { get; set; }
        /// <summary>
        /// Gets or Sets CANumber
        /// </summary>
        [DataMember(Name="CANumber", EmitDefaultValue=false)]
        public string CANumber { get; set; }
        /// <summary>
        /// Gets or Sets ServiceContractAddress
        /// </summary>
        [DataMember(Name="ServiceContractAddress", EmitDefaultValue=false)]
        public Address ServiceContractAddress { get; set; }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()  {
            var sb = new StringBuilder();
            sb.Append("class SetAMBStatusRequest {\n");
            sb.Append("  OrganizationBPNumber: ").Append(OrganizationBPNumber).Append("\n");
            sb.Append("  BPNumber: ").Append(BPNumber).Append("\n");
            sb.Append("  CANumber: ").Append(CANumber).Append("\n");
            // The address text comes from Address.ToString, and a null address appends nothing.
            sb.Append("  ServiceContractAddress: ").Append(ServiceContractAddress).Append("\n");
            sb.Append("  LanguagePreference: ").Append(LanguagePreference).Append("\n");
            // ToString shows the C# name, so the iOS channel prints as "IOS" here while ToJson
            // writes "iOS" from its EnumMember value.
            sb.Append("  Channel: ").Append(Channel).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            // Enums go out as their EnumMember strings through StringEnumConverter.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj) {
            return this.Equals(obj as SetAMBStatusRequest);
        }

        /// <summary>
        /// Returns true if SetAMBStatusRequest instances are equal
        /// </summary>
        /// <param name="other">Instance of SetAMBStatusRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(SetAMBStatusRequest other) {
            if (other == null)
                return false;

            // The address check casts to object, so the first test is a plain reference comparison
            // unaffected by any operator overload on Address. Otherwise Address.Equals decides.
            // Identifier strings compare ordinally and case-sensitively.
            return 
                (
                    this.OrganizationBPNumber == other.OrganizationBPNumber ||
                    this.OrganizationBPNumber != null &&
                    this.OrganizationBPNumber.Equals(other.OrganizationBPNumber)
                ) && 
                (
                    this.BPNumber == other.BPNumber ||
                    this.BPNumber != null &&
                    this.BPNumber.Equals(other.BPNumber)
                ) && 
                (
                    this.CANumber == other.CANumber ||
                    this.CANumber != null &&
                    this.CANumber.Equals(other.CANumber)
                ) && 
                (
                    this.ServiceContractAddress == other.ServiceContractAddress ||
                    this.ServiceContractAddress != null &&
                    this.ServiceContractAddress.Equals(other.ServiceContractAddress)
                ) && 
                (
                    this.LanguagePreference == other.LanguagePreference ||
                    this.LanguagePreference != null &&
                    this.LanguagePreference.Equals(other.LanguagePreference)
                ) && 
                (
                    this.Channel == other.Channel ||
                    this.Channel != null &&
                    this.Channel.Equals(other.Channel)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            unchecked // Overflow is fine, just wrap
            {
                // Null fields are skipped. A request with only CANumber set and one with only
                // BPNumber set to the same text share a hash, while Equals still separates them.
                int hash = 41;
                    if (this.OrganizationBPNumber != null)
                    hash = hash * 59 + this.OrganizationBPNumber.GetHashCode();
                    if (this.BPNumber != null)
                    hash = hash * 59 + this.BPNumber.GetHashCode();
                    if (this.CANumber != null)
                    hash = hash * 59 + this.CANumber.GetHashCode();
                    // This hash stays consistent with Equals only while Address.GetHashCode agrees
                    // with Address.Equals. Changing either on Address changes how this type
                    // behaves in hash-based collections.
                    if (this.ServiceContractAddress != null)
                    hash = hash * 59 + this.ServiceContractAddress.GetHashCode();
                    if (this.LanguagePreference != null)
                    hash = hash * 59 + this.LanguagePreference.GetHashCode();
                    if (this.Channel != null)
                    hash = hash * 59 + this.Channel.GetHashCode();
                return hash;
            }
        }
    }

}
