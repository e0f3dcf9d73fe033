using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Serialization follows DataContract rules, so only the DataMember properties are written,
    /// under their PascalCase names. EmitDefaultValue=false drops a property only when it is null.
    /// Both enums start at 1, so unset is represented by null rather than by a member. On the wire
    /// ChannelEnum.IOS is spelled "iOS", which differs in case from the C# name.
    /// </summary>
    [DataContract]
        public class DeletePaymentMethodRequest :  IEquatable<DeletePaymentMethodRequest>
    { 

        /// <summary>
        /// Gets or Sets LanguagePreference
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum LanguagePreferenceEnum
        {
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
        /// Gets or Sets LanguagePreference
        /// </summary>
        [DataMember(Name="LanguagePreference", EmitDefaultValue=false)]
        public LanguagePreferenceEnum? LanguagePreference { get; set; }

        /// <summary>
        /// Gets or Sets Channel
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ChannelEnum
        {
            /// <summary>
            /// Enum Web for value: Web
            /// </summary>
            [EnumMember(Value = "Web")]
            Web = 1,

            /// <summary>
            /// Enum MobileWeb for value: MobileWeb
            /// </summary>
            [EnumMember(Value = "MobileWeb")]
            MobileWeb = 2,

            /// <summary>
            /// Enum IOS for value: iOS
            /// </summary>
            [EnumMember(Value = "iOS")]
            IOS = 3,

            /// <summary>
            /// Enum Android for value: Android
            /// </summary>
            [EnumMember(Value = "Android")]
            Android = 4,

            /// <summary>
            /// Enum Vendor for value: Vendor
            /// </summary>
            [EnumMember(Value = "Vendor")]
            Vendor = 5,

            /// <summary>
            /// Enum Other for value: Other
            /// </summary>
            [EnumMember(Value = "Other")]
            Other = 6
        }

        /// <summary>
        /// Gets or Sets Channel
        /// </summary>
        [DataMember(Name="Channel", EmitDefaultValue=false)]
        public ChannelEnum? Channel { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="DeletePaymentMethodRequest" /> class.
        /// </summary>
        /// <param name="BusinessPartnerNumber">BusinessPartnerNumber.</param>
        /// <param name="ProfileId">ProfileId.</param>
        /// <param name="PayChannel">PayChannel.</param>
        /// <param name="LanguagePreference">LanguagePreference.</param>
        /// <param name="Channel">Channel.</param>
        public DeletePaymentMethodRequest(string BusinessPartnerNumber = default(string), string ProfileId = default(string), string PayChannel = default(string), LanguagePreferenceEnum? LanguagePreference = default(LanguagePreferenceEnum?), ChannelEnum? Channel = default(ChannelEnum?))
        {
            // Parameters share names with the properties, so the this. prefix is required. Every
            // argument defaults to null, so callers set only the fields a given delete call needs.
            this.BusinessPartnerNumber = BusinessPartnerNumber;
            this.ProfileId = ProfileId;
            this.PayChannel = PayChannel;
            this.LanguagePreference = LanguagePreference;
            this.Channel = Channel;
        }
        
        /// <summary>
        /// Gets or Sets BusinessPartnerNumber
        /// </summary>
        [DataMember(Name="BusinessPartnerNumber", EmitDefaultValue=false)]
        public string BusinessPartnerNumber { get; set; }

        /// <summary>
        /// Gets or Sets ProfileId
        /// </summary>
        [DataMember(Name="ProfileId", EmitDefaultValue=false)]
        public string ProfileId { get; set; }

        /// <summary>
        /// Gets or Sets PayChannel
        /// </summary>
        [DataMember(Name="PayChannel", EmitDefaultValue=false)]
        public string PayChannel { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Channel prints its C# member name, so iOS appears here as "IOS", while ToJson writes
            // "iOS". A null member prints an empty value.
            var sb = new StringBuilder();
            sb.Append("class DeletePaymentMethodRequest {\n");
            sb.Append("  BusinessPartnerNumber: ").Append(BusinessPartnerNumber).Append("\n");
            sb.Append("  ProfileId: ").Append(ProfileId).Append("\n");
            sb.Append("  PayChannel: ").Append(PayChannel).Append("\n");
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
            // StringEnumConverter on the enum types writes LanguagePreference and Channel as their
            // EnumMember text, and null members are omitted.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast turns an argument of another type, or null, into null, and the typed
            // overload then returns false.
            return this.Equals(input as DeletePaymentMethodRequest);
        }

        /// <summary>
        /// Returns true if DeletePaymentMethodRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of DeletePaymentMethodRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DeletePaymentMethodRequest input)
        {
            if (input == null)
                return false;

            // Each pair of members is equal when both are null or both hold the same value.
            // BusinessPartnerNumber, ProfileId and PayChannel compare ordinally and
            // case-sensitively, and the enums compare by value. Members are checked in declaration
            // order, and the chain stops at the first mismatch.
            return 
                (
                    this.BusinessPartnerNumber == input.BusinessPartnerNumber ||
                    (this.BusinessPartnerNumber != null &&
                    this.BusinessPartnerNumber.Equals(input.BusinessPartnerNumber))
                ) && 
                (
                    this.ProfileId == input.ProfileId ||
                    (this.ProfileId != null &&
                    this.ProfileId.Equals(input.ProfileId))
                ) && 
                (
                    this.PayChannel == input.PayChannel ||
                    (this.PayChannel != null &&
                    this.PayChannel.Equals(input.PayChannel))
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
            // unchecked keeps the hash arithmetic wrapping around even under a checked build,
            // where it would otherwise throw.
            unchecked // Overflow is fine, just wrap
            {
                // The hash starts at 41 and is multiplied by 59 before each non-null member is
                // added; null members leave it unchanged. For example, LanguagePreference =
                // English and Channel = Web with everything else null give (41 * 59 + 1) * 59 + 1
                // = 142781. String members hash differently across processes, so the value must
                // not be persisted.
                int hashCode = 41;
                if (this.BusinessPartnerNumber != null)
                    hashCode = hashCode * 59 + this.BusinessPartnerNumber.GetHashCode();
                if (this.ProfileId != null)
                    hashCode = hashCode * 59 + this.ProfileId.GetHashCode();
                if (this.PayChannel != null)
                    hashCode = hashCode * 59 + this.PayChannel.GetHashCode();
                if (this.LanguagePreference != null)
                    hashCode = hashCode * 59 + this.LanguagePreference.GetHashCode();
                if (this.Channel != null)
                    hashCode = hashCode * 59 + this.Channel.GetHashCode();
                return hashCode;
            }
        }
    }
}
