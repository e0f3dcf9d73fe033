using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Holds the codes the communication (alerts and messages) service takes; the app sends their names as text.
    /// </summary>
    [DataContract]
    public class CommunicationServiceRequest
    {
        /// <summary>
        /// Defines LanguagePreference
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum LanguagePreferenceEnum
        {
            /// <summary>
            /// Enum _0 for value: 0
            /// </summary>
            [EnumMember(Value = "0")]
            _0 = 0
        }

        /// <summary>
        /// Defines UserLevel
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum UserLevelEnum
        {
            /// <summary>
            /// Enum _3 for value: 3
            /// </summary>
            [EnumMember(Value = "3")]
            _3 = 3
        }
    }
}
