using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Asks for the plan offers of an address; the app takes only its value lists.
    /// </summary>
    [DataContract]
    public class GetKypProductOfferRequest
    {
        /// <summary>
        /// Defines Intent
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum IntentEnum
        {
            /// <summary>
            /// Enum CurrentPlan for value: CurrentPlan
            /// </summary>
            [EnumMember(Value = "CurrentPlan")]
            CurrentPlan = 0
        }

        /// <summary>
        /// Defines DwellingType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum DwellingTypeEnum
        {
            /// <summary>
            /// Enum Residential for value: Residential
            /// </summary>
            [EnumMember(Value = "Residential")]
            Residential = 0,

            /// <summary>
            /// Enum MultiFamily for value: MultiFamily
            /// </summary>
            [EnumMember(Value = "MultiFamily")]
            MultiFamily = 1
        }

        /// <summary>
        /// Defines PromoCode
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum PromoCodeEnum
        {
            /// <summary>
            /// Enum RSD for value: RSD
            /// </summary>
            [EnumMember(Value = "RSD")]
            RSD = 0,

            /// <summary>
            /// Enum MDU for value: MDU
            /// </summary>
            [EnumMember(Value = "MDU")]
            MDU = 1
        }
    }
}
