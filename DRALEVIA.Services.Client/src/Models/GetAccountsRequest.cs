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
    /// Request objecgt to fetch accounts
    /// </summary>
    [DataContract]
    public class GetAccountsRequest :  IEquatable<GetAccountsRequest>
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
        /// Initializes a new instance of the <see cref="GetAccountsRequest" /> class.
        /// </summary>
        /// <param name="BusinessPartnerNumber">Business partner number (required).</param>
        /// <param name="LanguagePreference">Optional - Language preference of the user..</param>
        /// <param name="Channel">Optional - Device the account is being accessed from. Used for matching duplicated account numbers..</param>
        public GetAccountsRequest(string BusinessPartnerNumber = default(string), LanguagePreferenceEnum? LanguagePreference = default(LanguagePreferenceEnum?), ChannelEnum? Channel = default(ChannelEnum?))
        {
            // Values are stored unchecked, so a null BusinessPartnerNumber is kept and simply
            // omitted from the JSON.
            this.BusinessPartnerNumber = BusinessPartnerNumber;
            this.LanguagePreference = LanguagePreference;
            // Any ChannelEnum value is accepted, including a cast number outside the six listed
            // members. StringEnumConverter writes such a value as a number, since it has no name.
            this.Channel = Channel;
        }
        
        /// <summary>
        /// Business partner number
        /// </summary>
        /// <value>Business partner number</value>
        [DataMember(Name="BusinessPartnerNumber", EmitDefaultValue=false)]
        public string BusinessPartnerNumber { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class GetAccountsRequest {\n");
            sb.Append("  BusinessPartnerNumber: ").Append(BusinessPartnerNumber).Append("\n");
            // A null language or channel prints as an empty value after the label. A set value
            // prints by member name, for example IOS rather than iOS.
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
            // Enum members are written as their EnumMember text, for example "MobileWeb", and
            // unset members are omitted.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A GetAccountBalanceRequest never matches, even with equal field values, because the
            // cast to GetAccountsRequest yields null.
            return this.Equals(input as GetAccountsRequest);
        }

        /// <summary>
        /// Returns true if GetAccountsRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of GetAccountsRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(GetAccountsRequest input)
        {
            if (input == null)
                return false;

            // Partner numbers compare ordinally and case-sensitively, so numbers differing only by
            // leading zeros or spaces do not match. Enum members match only on the same value.
            return 
                (
                    this.BusinessPartnerNumber == input.BusinessPartnerNumber ||
                    (this.BusinessPartnerNumber != null &&
                    this.BusinessPartnerNumber.Equals(input.BusinessPartnerNumber))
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
                // With only BusinessPartnerNumber set the result is 41 * 59 + its hash, which is
                // 2419 plus that hash. An English preference adds 0 after the multiply, so it
                // still shifts the result away from an unset one.
                int hashCode = 41;
                if (this.BusinessPartnerNumber != null)
                    hashCode = hashCode * 59 + this.BusinessPartnerNumber.GetHashCode();
                if (this.LanguagePreference != null)
                    hashCode = hashCode * 59 + this.LanguagePreference.GetHashCode();
                if (this.Channel != null)
                    hashCode = hashCode * 59 + this.Channel.GetHashCode();
                return hashCode;
            }
        }

    }

}
