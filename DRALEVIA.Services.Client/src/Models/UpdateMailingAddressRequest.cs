using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Replaces the mailing address of a customer or of one of its accounts.
    /// </summary>
    [DataContract]
    public class UpdateMailingAddressRequest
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
            /// Another name callers use for English (the same value).
            /// </summary>
            EnglishEnum = English
        }

        /// <summary>
        /// Defines Channel
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ChannelEnum
        {
            /// <summary>
            /// Enum iOS for value: iOS
            /// </summary>
            [EnumMember(Value = "iOS")]
            iOS = 0,

            /// <summary>
            /// Enum Android for value: Android
            /// </summary>
            [EnumMember(Value = "Android")]
            Android = 1,

            /// <summary>
            /// Enum EliteIOS for value: EliteIOS
            /// </summary>
            [EnumMember(Value = "EliteIOS")]
            EliteIOS = 2,

            /// <summary>
            /// Enum EliteAndroid for value: EliteAndroid
            /// </summary>
            [EnumMember(Value = "EliteAndroid")]
            EliteAndroid = 3
        }

        /// <summary>
        /// Gets or Sets PartnerNumber
        /// </summary>
        [DataMember(Name="PartnerNumber", EmitDefaultValue=false)]
        public string PartnerNumber { get; set; }

        /// <summary>
        /// Gets or Sets AccountNumber
        /// </summary>
        [DataMember(Name="AccountNumber", EmitDefaultValue=false)]
        public string AccountNumber { get; set; }

        /// <summary>
        /// Gets or Sets IsProfileMailingAddress
        /// </summary>
        [DataMember(Name="IsProfileMailingAddress", EmitDefaultValue=false)]
        public bool? IsProfileMailingAddress { get; set; }

        /// <summary>
        /// Gets or Sets Nickname
        /// </summary>
        [DataMember(Name="Nickname", EmitDefaultValue=false)]
        public string Nickname { get; set; }

        /// <summary>
        /// Gets or Sets MailingAddress
        /// </summary>
        [DataMember(Name="MailingAddress", EmitDefaultValue=false)]
        public Address MailingAddress { get; set; }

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
    }
}
