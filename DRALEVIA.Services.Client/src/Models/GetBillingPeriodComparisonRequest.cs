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
    /// Request body for comparing two billing periods of one account. Because the class carries
    /// [DataContract], Newtonsoft serializes only members marked [DataMember], and it uses the Name
    /// given there as the key. Renaming a C# property therefore leaves the JSON unchanged, while
    /// editing Name changes what is sent. EmitDefaultValue=false drops members that are null. The
    /// nested enums are written as their EnumMember strings, so ChannelEnum.IOS goes out as "iOS".
    /// </summary>
    [DataContract]
    public class GetBillingPeriodComparisonRequest :  IEquatable<GetBillingPeriodComparisonRequest>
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
        /// Initializes a new instance of the <see cref="GetBillingPeriodComparisonRequest" /> class.
        /// </summary>
        /// <param name="AccountNumber">AccountNumber.</param>
        /// <param name="EsiId">EsiId.</param>
        /// <param name="FirstBillingDate">FirstBillingDate.</param>
        /// <param name="OtherBillingDate">OtherBillingDate.</param>
        /// <param name="LanguagePreference">LanguagePreference.</param>
        /// <param name="Channel">Channel.</param>
        public GetBillingPeriodComparisonRequest(string AccountNumber = default(string), string EsiId = default(string), DateTime? FirstBillingDate = default(DateTime?), DateTime? OtherBillingDate = default(DateTime?), LanguagePreferenceEnum? LanguagePreference = default(LanguagePreferenceEnum?), ChannelEnum? Channel = default(ChannelEnum?))
        {
            // Every parameter defaults to null, so new GetBillingPeriodComparisonRequest() is
            // valid and ToJson on it yields "{}". No argument is checked here, and either date may
            // be left unset.
            this.AccountNumber = AccountNumber;
            this.EsiId = EsiId;
            this.FirstBillingDate = FirstBillingDate;
            this.OtherBillingDate = OtherBillingDate;
            // The default of a nullable enum is null, not English. English (0) is therefore still
            // sent, and only an unset preference is omitted.
            this.LanguagePreference = LanguagePreference;
            this.Channel = Channel;
        }
        
        /// <summary>
        /// Gets or Sets AccountNumber
        /// </summary>
        [DataMember(Name="AccountNumber", EmitDefaultValue=false)]
        public string AccountNumber { get; set; }

        /// <summary>
        /// Gets or Sets EsiId
        /// </summary>
        [DataMember(Name="EsiId", EmitDefaultValue=false)]
        public string EsiId { get; set; }

        /// <summary>
        /// Gets or Sets FirstBillingDate
        /// </summary>
        [DataMember(Name="FirstBillingDate", EmitDefaultValue=false)]
        public DateTime? FirstBillingDate { get; set; }

        /// <summary>
        /// Gets or Sets OtherBillingDate
        /// </summary>
        [DataMember(Name="OtherBillingDate", EmitDefaultValue=false)]
        public DateTime? OtherBillingDate { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class GetBillingPeriodComparisonRequest {\n");
            sb.Append("  AccountNumber: ").Append(AccountNumber).Append("\n");
            sb.Append("  EsiId: ").Append(EsiId).Append("\n");
            // A null date appends nothing. Otherwise the current culture's format is used, so this
            // text can vary by machine; ToJson gives a stable form.
            sb.Append("  FirstBillingDate: ").Append(FirstBillingDate).Append("\n");
            sb.Append("  OtherBillingDate: ").Append(OtherBillingDate).Append("\n");
            // Append(object) writes the enum's C# name, such as IOS, not the "iOS" string that
            // ToJson sends.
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
            // Output is indented, and keys, null skipping and enum strings follow the attributes
            // above.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // When input is not this type, the "as" cast yields null, which the typed overload
            // treats as unequal.
            return this.Equals(input as GetBillingPeriodComparisonRequest);
        }

        /// <summary>
        /// Returns true if GetBillingPeriodComparisonRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of GetBillingPeriodComparisonRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(GetBillingPeriodComparisonRequest input)
        {
            if (input == null)
                return false;

            // Each clause treats two nulls as equal, and a null this member against a set one as
            // unequal. Strings compare ordinally and case-sensitively. DateTime equality compares
            // ticks only, so two dates with the same ticks but different Kind count as equal.
            return 
                (
                    this.AccountNumber == input.AccountNumber ||
                    (this.AccountNumber != null &&
                    this.AccountNumber.Equals(input.AccountNumber))
                ) && 
                (
                    this.EsiId == input.EsiId ||
                    (this.EsiId != null &&
                    this.EsiId.Equals(input.EsiId))
                ) && 
                (
                    this.FirstBillingDate == input.FirstBillingDate ||
                    (this.FirstBillingDate != null &&
                    this.FirstBillingDate.Equals(input.FirstBillingDate))
                ) && 
                (
                    this.OtherBillingDate == input.OtherBillingDate ||
                    (this.OtherBillingDate != null &&
                    this.OtherBillingDate.Equals(input.OtherBillingDate))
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
            // declaration order. With every member null the result is 41. With only
            // LanguagePreference = Spanish it is 41 * 59 + 1 = 2420, because a nullable enum
            // hashes to its underlying value. String hashes may differ between processes, so the
            // value should not be stored. Members are settable, so an instance must not change
            // while it is a key in a hash-based collection.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                if (this.AccountNumber != null)
                    hashCode = hashCode * 59 + this.AccountNumber.GetHashCode();
                if (this.EsiId != null)
                    hashCode = hashCode * 59 + this.EsiId.GetHashCode();
                if (this.FirstBillingDate != null)
                    hashCode = hashCode * 59 + this.FirstBillingDate.GetHashCode();
                if (this.OtherBillingDate != null)
                    hashCode = hashCode * 59 + this.OtherBillingDate.GetHashCode();
                if (this.LanguagePreference != null)
                    hashCode = hashCode * 59 + this.LanguagePreference.GetHashCode();
                if (this.Channel != null)
                    hashCode = hashCode * 59 + this.Channel.GetHashCode();
                return hashCode;
            }
        }
    }

}
