using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
namespace DRALEVIA.Services.Client.Models
{ 
    /// <summary>
    /// Multi payment Request
    /// </summary>
    [DataContract]
    public class MultiPaymentDetailRequest :  IEquatable<MultiPaymentDetailRequest>
    { 
        /// <summary>
        /// Gets or Sets TenderType
        /// </summary>
        [DataMember(Name="TenderType", EmitDefaultValue=false)]
        public TenderTypeEnum? TenderType { get; set; }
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
        /// Initializes a new instance of the <see cref="MultiPaymentDetailRequest" /> class.
        /// </summary>
        /// <param name="PersonPartnerNumber">PersonPartnerNumber.</param>
        /// <param name="Username">Username.</param>
        /// <param name="TenderType">TenderType.</param>
        /// <param name="LanguagePreference">LanguagePreference.</param>
        /// <param name="Channel">Channel.</param>
        public MultiPaymentDetailRequest(string PersonPartnerNumber = null, string Username = null, TenderTypeEnum? TenderType = null, LanguagePreferenceEnum? LanguagePreference = null, ChannelEnum? Channel = null)
        {
            // Every argument is optional and is stored as given. The enums nested here start at 0
            // (None, English, Web). A value such as None is still sent, because EmitDefaultValue
            // compares it with null, the default of the nullable property, not with 0.
            this.PersonPartnerNumber = PersonPartnerNumber;
            this.Username = Username;
            this.TenderType = TenderType;
            this.LanguagePreference = LanguagePreference;
            this.Channel = Channel;
        }
        /// <summary>
        /// Gets or Sets PersonPartnerNumber
        /// </summary>
        [DataMember(Name="PersonPartnerNumber", EmitDefaultValue=false)]
        public string PersonPartnerNumber { get; set; }
        /// <summary>
        /// Gets or Sets Username
        /// </summary>
        [DataMember(Name="Username", EmitDefaultValue=false)]
        public string Username { get; set; }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class MultiPaymentDetailRequest {\n");
            sb.Append("  PersonPartnerNumber: ").Append(PersonPartnerNumber).Append("\n");
            sb.Append("  Username: ").Append(Username).Append("\n");
            // Appending an enum writes its member name, for example IOS, and not the EnumMember
            // value "iOS" that the JSON uses. A null value writes nothing.
            sb.Append("  TenderType: ").Append(TenderType).Append("\n");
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
            // StringEnumConverter on each nested enum writes the EnumMember string, so Channel IOS
            // becomes "iOS". Null members are omitted. These enums are separate types from the
            // same-named ones in MultiPaymentRequest, which start at 1. The strings on the wire
            // agree, but the numbers are shifted by one: Debit is 1 here and 2 there. Convert
            // between them by name, never by casting the number.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null argument or one of any other type becomes null through "as", so it compares
            // unequal.
            return this.Equals(input as MultiPaymentDetailRequest);
        }

        /// <summary>
        /// Returns true if MultiPaymentDetailRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of MultiPaymentDetailRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MultiPaymentDetailRequest input)
        {
            if (input == null)
                return false;

            // All five members must match, and two nulls count as a match. Partner number and
            // username compare ordinally and case-sensitively, so a username that differs only in
            // letter case makes the requests unequal. Nullable enums match when both are null or
            // both hold the same member.
            return 
                (
                    this.PersonPartnerNumber == input.PersonPartnerNumber ||
                    (this.PersonPartnerNumber != null &&
                    this.PersonPartnerNumber.Equals(input.PersonPartnerNumber))
                ) && 
                (
                    this.Username == input.Username ||
                    (this.Username != null &&
                    this.Username.Equals(input.Username))
                ) && 
                (
                    this.TenderType == input.TenderType ||
                    (this.TenderType != null &&
                    this.TenderType.Equals(input.TenderType))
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
                // Members that are null add nothing. A nullable enum hashes as its number. With
                // only Channel set to Android (3), the result is 41 * 59 + 3 = 2422. Because the
                // enums start at 0, Web (0) gives 2419. That is the same value you get when
                // Channel is null and the other members are null too, so those two cases collide.
                int hashCode = 41;
                if (this.PersonPartnerNumber != null)
                    hashCode = hashCode * 59 + this.PersonPartnerNumber.GetHashCode();
                if (this.Username != null)
                    hashCode = hashCode * 59 + this.Username.GetHashCode();
                if (this.TenderType != null)
                    hashCode = hashCode * 59 + this.TenderType.GetHashCode();
                if (this.LanguagePreference != null)
                    hashCode = hashCode * 59 + this.LanguagePreference.GetHashCode();
                if (this.Channel != null)
                    hashCode = hashCode * 59 + this.Channel.GetHashCode();
                return hashCode;
            }
        }
        /// <summary>
        /// Gets or Sets TenderType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum TenderTypeEnum
        {
            /// <summary>
            /// Enum None for value: None
            /// </summary>
            [EnumMember(Value = "None")]
            None = 0,
            /// <summary>
            /// Enum Debit for value: Debit
            /// </summary>
            [EnumMember(Value = "Debit")]
            Debit = 1,
            /// <summary>
            /// Enum Mastercard for value: Mastercard
            /// </summary>
            [EnumMember(Value = "Mastercard")]
            Mastercard = 2,
            /// <summary>
            /// Enum Visa for value: Visa
            /// </summary>
            [EnumMember(Value = "Visa")]
            Visa = 3,
            /// <summary>
            /// Enum Bank for value: Bank
            /// </summary>
            [EnumMember(Value = "Bank")]
            Bank = 4,
            /// <summary>
            /// Enum Credit for value: Credit
            /// </summary>
            [EnumMember(Value = "Credit")]
            Credit = 5,
            /// <summary>
            /// Enum Phone for value: Phone
            /// </summary>
            [EnumMember(Value = "Phone")]
            Phone = 6        }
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
            Any = 2        }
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
            Other = 5        }
    }
}
