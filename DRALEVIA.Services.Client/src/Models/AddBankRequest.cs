using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Request Payload for Add Bank Payment API
    /// </summary>
    [DataContract]
        public class AddBankRequest : IEquatable<AddBankRequest>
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
        /// Initializes a new instance of the <see cref="AddBankRequest" /> class.
        /// </summary>
        /// <param name="BankAccountInformation">BankAccountInformation.</param>
        /// <param name="PaymentAccountInformation">PaymentAccountInformation.</param>
        /// <param name="LanguagePreference">LanguagePreference.</param>
        /// <param name="Channel">Channel.</param>
        public AddBankRequest(BankAccountInformation BankAccountInformation = default(BankAccountInformation), PaymentAccountInformation PaymentAccountInformation = default(PaymentAccountInformation), LanguagePreferenceEnum? LanguagePreference = default(LanguagePreferenceEnum?), ChannelEnum? Channel = default(ChannelEnum?))
        {
            // No argument is required or checked. The two nested objects are held by reference, so
            // later changes to them change this request's equality and JSON.
            this.BankAccountInformation = BankAccountInformation;
            this.PaymentAccountInformation = PaymentAccountInformation;
            this.LanguagePreference = LanguagePreference;
            this.Channel = Channel;
        }
        
        /// <summary>
        /// Gets or Sets BankAccountInformation
        /// </summary>
        [DataMember(Name="BankAccountInformation", EmitDefaultValue=false)]
        public BankAccountInformation BankAccountInformation { get; set; }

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
            // Enums print their member name, so Channel.IOS appears here as "IOS", unlike the JSON
            // form. A null field leaves its label with an empty value.
            var sb = new StringBuilder();
            sb.Append("class AddBankRequest {\n");
            sb.Append("  BankAccountInformation: ").Append(BankAccountInformation).Append("\n");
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
            // StringEnumConverter writes the EnumMember value, so Channel.IOS becomes "iOS" and
            // LanguagePreference.Spanish becomes "Spanish". A null property is omitted because
            // EmitDefaultValue is false.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // "as" maps null or any other type to null, which the typed overload rejects.
            return this.Equals(input as AddBankRequest);
        }

        /// <summary>
        /// Returns true if AddBankRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of AddBankRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(AddBankRequest input)
        {
            // This instance exists, so null is never an equal.
            if (input == null)
                return false;

            // Both nested objects are compared with their own Equals. Both enums are compared by
            // value. Null matches only null, so a request with Channel unset differs from one with
            // Channel = Web.
            return 
                (
                    this.BankAccountInformation == input.BankAccountInformation ||
                    (this.BankAccountInformation != null &&
                    this.BankAccountInformation.Equals(input.BankAccountInformation))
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
                // Only non-null fields are folded in. A null enum is skipped, but English and Web
                // are folded in even though their value is 0. Only Channel = Web gives 41 * 59 + 0
                // = 2419, and only Channel = Android gives 2419 + 3 = 2422.
                int hashCode = 41;
                if (this.BankAccountInformation != null)
                    hashCode = hashCode * 59 + this.BankAccountInformation.GetHashCode();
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
