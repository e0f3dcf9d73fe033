using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Makes another contract account the customer's default one.
    /// </summary>
    [DataContract]
    public class ChangeDefaultAccountRequest
    {
        /// <summary>
        /// Defines Channel
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ChannelEnum
        {
            /// <summary>
            /// Enum MYAccountiOS for value: MYAccountiOS
            /// </summary>
            [EnumMember(Value = "MYAccountiOS")]
            MYAccountiOS = 0,

            /// <summary>
            /// Enum MYAccountAndroid for value: MYAccountAndroid
            /// </summary>
            [EnumMember(Value = "MYAccountAndroid")]
            MYAccountAndroid = 1
        }

        /// <summary>
        /// Gets or Sets PartnerNumber
        /// </summary>
        [DataMember(Name="PartnerNumber", EmitDefaultValue=false)]
        public string PartnerNumber { get; set; }

        /// <summary>
        /// Gets or Sets DefaultAccountNumber
        /// </summary>
        [DataMember(Name="DefaultAccountNumber", EmitDefaultValue=false)]
        public string DefaultAccountNumber { get; set; }

        /// <summary>
        /// Gets or Sets Channel
        /// </summary>
        [DataMember(Name="Channel", EmitDefaultValue=false)]
        public ChannelEnum? Channel { get; set; }
    }
}
