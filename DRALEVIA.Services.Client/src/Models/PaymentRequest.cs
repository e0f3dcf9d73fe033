using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// What a payment by card and one from a bank account share.
    /// </summary>
    [DataContract]
    public abstract class PaymentRequest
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
            /// Another name callers use for English; it has no EnumMember value of its own, so
            /// the JSON text stays that of English.
            /// </summary>
            _0 = English
        }

        /// <summary>
        /// Defines Channel
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ChannelEnum
        {
            /// <summary>
            /// Enum Mobile for value: Mobile
            /// </summary>
            [EnumMember(Value = "Mobile")]
            Mobile = 3,

            /// <summary>
            /// Another name callers use for Mobile; it has no EnumMember value of its own, so
            /// the JSON text stays that of Mobile.
            /// </summary>
            _3 = Mobile
        }

        /// <summary>
        /// Gets or Sets PaymentAccountInformation
        /// </summary>
        [DataMember(Name="PaymentAccountInformation", EmitDefaultValue=false)]
        public PaymentAccountInformation PaymentAccountInformation { get; set; }

        /// <summary>
        /// Gets or Sets PaymentCriteria
        /// </summary>
        [DataMember(Name="PaymentCriteria", EmitDefaultValue=false)]
        public PaymentCriteria PaymentCriteria { get; set; }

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
