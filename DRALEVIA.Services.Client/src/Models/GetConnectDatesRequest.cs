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
    /// Request for the available connection dates of a service point. Only [DataMember] members are
    /// serialized, under their Name, and null ones are left out. The key here is "EsId", not the
    /// "EsiId" used by the billing requests. The three nested enums are separate types from the
    /// same-named enums in other classes.
    /// </summary>
    [DataContract]
    public class GetConnectDatesRequest :  IEquatable<GetConnectDatesRequest>
    { 

        /// <summary>
        /// Defines Intent
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum IntentEnum
        {
            
            /// <summary>
            /// Enum MoveIn for value: MoveIn
            /// </summary>
            [EnumMember(Value = "MoveIn")]
            MoveIn = 0,
            
            /// <summary>
            /// Enum MoveOut for value: MoveOut
            /// </summary>
            [EnumMember(Value = "MoveOut")]
            MoveOut = 1,
            
            /// <summary>
            /// Enum Swap for value: Swap
            /// </summary>
            [EnumMember(Value = "Swap")]
            Swap = 2,
            
            /// <summary>
            /// Enum Switch for value: Switch
            /// </summary>
            [EnumMember(Value = "Switch")]
            Switch = 3,
            
            /// <summary>
            /// Enum Transfer for value: Transfer
            /// </summary>
            [EnumMember(Value = "Transfer")]
            Transfer = 4,
            
            /// <summary>
            /// Enum Unknown for value: Unknown
            /// </summary>
            [EnumMember(Value = "Unknown")]
            Unknown = 5,
            
            /// <summary>
            /// Enum LoginFailure for value: LoginFailure
            /// </summary>
            [EnumMember(Value = "LoginFailure")]
            LoginFailure = 6,
            
            /// <summary>
            /// Enum OfflineEnrollment for value: OfflineEnrollment
            /// </summary>
            [EnumMember(Value = "OfflineEnrollment")]
            OfflineEnrollment = 7
        }

        /// <summary>
        /// Gets or Sets Intent
        /// </summary>
        [DataMember(Name="Intent", EmitDefaultValue=false)]
        public IntentEnum? Intent { get; set; }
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
        /// Gets or Sets LanguagePreference
        /// </summary>
        [DataMember(Name="LanguagePreference", EmitDefaultValue=false)]
        public LanguagePreferenceEnum? LanguagePreference { get; set; }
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
        /// Gets or Sets Channel
        /// </summary>
        [DataMember(Name="Channel", EmitDefaultValue=false)]
        public ChannelEnum? Channel { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="GetConnectDatesRequest" /> class.
        /// </summary>
        /// <param name="EsId">EsId.</param>
        /// <param name="Intent">Intent.</param>
        /// <param name="LanguagePreference">LanguagePreference.</param>
        /// <param name="Channel">Channel.</param>
        public GetConnectDatesRequest(string EsId = default(string), IntentEnum? Intent = default(IntentEnum?), LanguagePreferenceEnum? LanguagePreference = default(LanguagePreferenceEnum?), ChannelEnum? Channel = default(ChannelEnum?))
        {
            // Every parameter defaults to null, so an empty request is valid and serializes as
            // "{}". Nothing is validated here.
            this.EsId = EsId;
            // Intent is written by EnumMember string, so the numbers behind the names affect only
            // int casts and hash codes, not the JSON.
            this.Intent = Intent;
            // A nullable enum defaults to null, so English (0) and MoveIn (0) are still sent. Only
            // unset members are omitted.
            this.LanguagePreference = LanguagePreference;
            this.Channel = Channel;
        }
        
        /// <summary>
        /// Gets or Sets EsId
        /// </summary>
        [DataMember(Name="EsId", EmitDefaultValue=false)]
        public string EsId { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class GetConnectDatesRequest {\n");
            sb.Append("  EsId: ").Append(EsId).Append("\n");
            // Append(object) writes C# enum names, which for Channel differ from the JSON: IOS
            // here, "iOS" on the wire.
            sb.Append("  Intent: ").Append(Intent).Append("\n");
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
            // Keys, null skipping and enum strings follow the attributes.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A non-matching type becomes null through the "as" cast and compares unequal.
            return this.Equals(input as GetConnectDatesRequest);
        }

        /// <summary>
        /// Returns true if GetConnectDatesRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of GetConnectDatesRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(GetConnectDatesRequest input)
        {
            if (input == null)
                return false;

            // Two nulls count as equal, and a null this member against a set one as unequal. EsId
            // compares ordinally and case-sensitively, and the enums compare by value.
            return 
                (
                    this.EsId == input.EsId ||
                    (this.EsId != null &&
                    this.EsId.Equals(input.EsId))
                ) && 
                (
                    this.Intent == input.Intent ||
                    (this.Intent != null &&
                    this.Intent.Equals(input.Intent))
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
            // The hash starts at 41 and multiplies by 59 before adding each non-null member, in
            // declaration order. With only Intent = OfflineEnrollment it is 41 * 59 + 7 = 2426,
            // and with everything null it is 41. String hashes may differ between processes, so
            // the value should not be stored. Members are settable, so an instance must not change
            // while it is a key in a hash-based collection.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                if (this.EsId != null)
                    hashCode = hashCode * 59 + this.EsId.GetHashCode();
                if (this.Intent != null)
                    hashCode = hashCode * 59 + this.Intent.GetHashCode();
                if (this.LanguagePreference != null)
                    hashCode = hashCode * 59 + this.LanguagePreference.GetHashCode();
                if (this.Channel != null)
                    hashCode = hashCode * 59 + this.Channel.GetHashCode();
                return hashCode;
            }
        }
    }

}
