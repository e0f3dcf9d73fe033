using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Request Payload for Add Card Payment API
    /// </summary>
    [DataContract]
        public class AddCardRequest : IEquatable<AddCardRequest>
    { 
        /// <summary>
        /// Gets or Sets LanguagePreference
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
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
        /// Gets or Sets LanguagePreference
        /// </summary>
        [DataMember(Name="LanguagePreference", EmitDefaultValue=false)]
        public LanguagePreferenceEnum? LanguagePreference { get; set; }

        /// <summary>
        /// Gets or Sets Channel
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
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

        /// <summary>
        /// Gets or Sets Channel
        /// </summary>
        [DataMember(Name="Channel", EmitDefaultValue=false)]
        public ChannelEnum? Channel { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddCardRequest" /> class.
        /// </summary>
        /// <param name="CardPaymentMethodInformation">CardPaymentMethodInformation.</param>
        /// <param name="PaymentAccountInformation">PaymentAccountInformation.</param>
        /// <param name="LanguagePreference">LanguagePreference.</param>
        /// <param name="Channel">Channel.</param>
        public AddCardRequest(CardInformation CardPaymentMethodInformation = default(CardInformation), PaymentAccountInformation PaymentAccountInformation = default(PaymentAccountInformation), LanguagePreferenceEnum? LanguagePreference = default(LanguagePreferenceEnum?), ChannelEnum? Channel = default(ChannelEnum?))
        {
            // Every argument defaults to null and is accepted unchecked. The card and account
            // objects are shared with the caller, not copied.
            this.CardPaymentMethodInformation = CardPaymentMethodInformation;
            this.PaymentAccountInformation = PaymentAccountInformation;
            this.LanguagePreference = LanguagePreference;
            this.Channel = Channel;
        }
        
        /// <summary>
        /// Gets or Sets CardPaymentMethodInformation
        /// </summary>
        [DataMember(Name="CardPaymentMethodInformation", EmitDefaultValue=false)]
        public CardInformation CardPaymentMethodInformation { get; set; }

        /// <summary>
        /// Gets or Sets PaymentAccountInformation
        /// </summary>
        [DataMember(Name="PaymentAccountInformation", EmitDefaultValue=false)]
        public PaymentAccountInformation PaymentAccountInformation { get; set; }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Enum values print by member name ("IOS", not "iOS"). The nested objects print
            // through their own ToString. Nulls leave an empty value after the label.
            var sb = new StringBuilder();
            sb.Append("class AddCardRequest {\n");
            sb.Append("  CardPaymentMethodInformation: ").Append(CardPaymentMethodInformation).Append("\n");
            sb.Append("  PaymentAccountInformation: ").Append(PaymentAccountInformation).Append("\n");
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
            // Card details go out under the key "CardPaymentMethodInformation", not the type name
            // CardInformation. Enums are written with their EnumMember values, such as "iOS" and
            // "MobileWeb". Null properties are dropped.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Null or an object of another type arrives as null after "as" and compares unequal.
            return this.Equals(input as AddCardRequest);
        }

        /// <summary>
        /// Returns true if AddCardRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of AddCardRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(AddCardRequest input)
        {
            // A live instance never equals null.
            if (input == null)
                return false;

            // The nested card and account objects use their own Equals, and the enums compare by
            // value. A null field matches only another null, so LanguagePreference unset is not
            // the same as English.
            return 
                (
                    this.CardPaymentMethodInformation == input.CardPaymentMethodInformation ||
                    (this.CardPaymentMethodInformation != null &&
                    this.CardPaymentMethodInformation.Equals(input.CardPaymentMethodInformation))
                ) && 
                (
                    this.PaymentAccountInformation == input.PaymentAccountInformation ||
                    (this.PaymentAccountInformation != null &&
                    this.PaymentAccountInformation.Equals(input.PaymentAccountInformation))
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
                // Seed 41, times 59 plus each non-null field's hash. An empty request gives 41.
                // Only LanguagePreference = Any (value 2) gives 41 * 59 + 2 = 2421. A zero-valued
                // enum such as English still changes the result, because the check is for null,
                // not zero.
                int hashCode = 41;
                if (this.CardPaymentMethodInformation != null)
                    hashCode = hashCode * 59 + this.CardPaymentMethodInformation.GetHashCode();
                if (this.PaymentAccountInformation != null)
                    hashCode = hashCode * 59 + this.PaymentAccountInformation.GetHashCode();
                if (this.LanguagePreference != null)
                    hashCode = hashCode * 59 + this.LanguagePreference.GetHashCode();
                if (this.Channel != null)
                    hashCode = hashCode * 59 + this.Channel.GetHashCode();
                return hashCode;
            }
        }

    }
}
