using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Ends the recurring (auto pay) payment of an account.
    /// </summary>
    [DataContract]
    public class CancelRecurringPaymentRequest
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
            English = 0
        }

        /// <summary>
        /// Defines Channel
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ChannelEnum
        {
            /// <summary>
            /// Enum Mob for value: Mob
            /// </summary>
            [EnumMember(Value = "Mob")]
            Mob = 0
        }

        /// <summary>
        /// Gets or Sets Identity
        /// </summary>
        [DataMember(Name="Identity", EmitDefaultValue=false)]
        public BusinessPartnerIdentity Identity { get; set; }

        /// <summary>
        /// Gets or Sets AccountNumber
        /// </summary>
        [DataMember(Name="AccountNumber", EmitDefaultValue=false)]
        public string AccountNumber { get; set; }

        /// <summary>
        /// Gets or Sets ProfileId
        /// </summary>
        [DataMember(Name="ProfileId", EmitDefaultValue=false)]
        public string ProfileId { get; set; }

        /// <summary>
        /// Gets or Sets UserName
        /// </summary>
        [DataMember(Name="UserName", EmitDefaultValue=false)]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or Sets PayChannel
        /// </summary>
        [DataMember(Name="PayChannel", EmitDefaultValue=false)]
        public string PayChannel { get; set; }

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
