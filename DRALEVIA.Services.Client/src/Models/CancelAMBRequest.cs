using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Ends average monthly billing for a contract account.
    /// </summary>
    [DataContract]
    public class CancelAMBRequest
    {
        /// <summary>
        /// Defines LanguagePreference
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum LanguagePreferenceEnum
        {
            /// <summary>
            /// Enum EN for value: EN
            /// </summary>
            [EnumMember(Value = "EN")]
            EN = 0
        }

        /// <summary>
        /// Defines Channel
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ChannelEnum
        {
            /// <summary>
            /// Enum MOBILEIOS for value: MOBILEIOS
            /// </summary>
            [EnumMember(Value = "MOBILEIOS")]
            MOBILEIOS = 0,

            /// <summary>
            /// Enum MOBILEANDROID for value: MOBILEANDROID
            /// </summary>
            [EnumMember(Value = "MOBILEANDROID")]
            MOBILEANDROID = 1
        }

        /// <summary>
        /// Gets or Sets BPNumber
        /// </summary>
        [DataMember(Name="BPNumber", EmitDefaultValue=false)]
        public string BPNumber { get; set; }

        /// <summary>
        /// Gets or Sets CANumber
        /// </summary>
        [DataMember(Name="CANumber", EmitDefaultValue=false)]
        public string CANumber { get; set; }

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
