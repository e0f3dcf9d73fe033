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
    /// Request to fetch balance information for an account number
    /// </summary>
    [DataContract]
    public class GetAccountBalanceRequest :  IEquatable<GetAccountBalanceRequest>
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
            Any = 2        }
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
            Other = 5        }
        /// <summary>
        /// Gets or Sets Channel
        /// </summary>
        [DataMember(Name="Channel", EmitDefaultValue=false)]
        public ChannelEnum? Channel { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="GetAccountBalanceRequest" /> class.
        /// </summary>
        /// <param name="AccountNumber">Account number (required).</param>
        /// <param name="Invoices">flag for including Invoice details in response.</param>
        /// <param name="LanguagePreference">Optional - Language preference of the user. This is used for validating duplicated account number..</param>
        /// <param name="Channel">Optional - Device the account is being accessed from. This is used for validating duplicated account number..</param>
        public GetAccountBalanceRequest(string AccountNumber = default(string), int? Invoices = default(int?), LanguagePreferenceEnum? LanguagePreference = default(LanguagePreferenceEnum?), ChannelEnum? Channel = default(ChannelEnum?))
        {
            // Every argument defaults to null and none is checked, so a request without
            // AccountNumber can be built. Null members are left out of the JSON it produces.
            this.AccountNumber = AccountNumber;
            // Invoices is an int?, not a bool. Any value, including 0, is kept and, being
            // non-null, is written to the JSON.
            this.Invoices = Invoices;
            this.LanguagePreference = LanguagePreference;
            this.Channel = Channel;
        }
        
        /// <summary>
        /// Account number
        /// </summary>
        /// <value>Account number</value>
        [DataMember(Name="AccountNumber", EmitDefaultValue=false)]
        public string AccountNumber { get; set; }

        /// <summary>
        /// flag for including Invoice details in response
        /// </summary>
        /// <value>flag for including Invoice details in response</value>
        [DataMember(Name="Invoices", EmitDefaultValue=false)]
        public int? Invoices { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class GetAccountBalanceRequest {\n");
            sb.Append("  AccountNumber: ").Append(AccountNumber).Append("\n");
            sb.Append("  Invoices: ").Append(Invoices).Append("\n");
            // Enums print by member name here, so Channel IOS shows as IOS while ToJson writes the
            // EnumMember text "iOS".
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
            // StringEnumConverter writes enum members as their EnumMember text, not their numbers.
            // LanguagePreference English is sent as "English" rather than 0, and it is still
            // emitted, since only null counts as the default.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as GetAccountBalanceRequest);
        }

        /// <summary>
        /// Returns true if GetAccountBalanceRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of GetAccountBalanceRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(GetAccountBalanceRequest input)
        {
            if (input == null)
                return false;

            // Nullable enums match when both are null or hold the same member. Strings compare
            // ordinally and case-sensitively, so an account number with a leading zero or trailing
            // space differs from one without.
            return 
                (
                    this.AccountNumber == input.AccountNumber ||
                    (this.AccountNumber != null &&
                    this.AccountNumber.Equals(input.AccountNumber))
                ) && 
                (
                    this.Invoices == input.Invoices ||
                    (this.Invoices != null &&
                    this.Invoices.Equals(input.Invoices))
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
                // One non-null AccountNumber alone gives 41 * 59 + its hash. Each further non-null
                // member multiplies the running value by 59 before adding, so the order of these
                // steps changes the result.
                int hashCode = 41;
                if (this.AccountNumber != null)
                    hashCode = hashCode * 59 + this.AccountNumber.GetHashCode();
                if (this.Invoices != null)
                    hashCode = hashCode * 59 + this.Invoices.GetHashCode();
                // A nullable enum hashes as its underlying int, so English adds 0 and Any adds 2.
                // English still changes the result, because the running value is multiplied by 59
                // first.
                if (this.LanguagePreference != null)
                    hashCode = hashCode * 59 + this.LanguagePreference.GetHashCode();
                if (this.Channel != null)
                    hashCode = hashCode * 59 + this.Channel.GetHashCode();
                return hashCode;
            }
        }

    }

}
