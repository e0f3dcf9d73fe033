using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Result of saving a payment method.
    /// </summary>
    [DataContract]
    public class CreatePaymentMethodInformation
    {
        /// <summary>
        /// Defines Status
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum StatusEnum
        {
            /// <summary>
            /// Enum Success for value: Success
            /// </summary>
            [EnumMember(Value = "Success")]
            Success = 0,

            /// <summary>
            /// Another name callers use for Success; it has no EnumMember value of its own, so
            /// the JSON text stays that of Success.
            /// </summary>
            _0 = Success,

            /// <summary>
            /// Enum ExternalError for value: ExternalError
            /// </summary>
            [EnumMember(Value = "ExternalError")]
            ExternalError = 1,

            /// <summary>
            /// Enum Duplicate for value: Duplicate
            /// </summary>
            [EnumMember(Value = "Duplicate")]
            Duplicate = 2,

            /// <summary>
            /// Another name callers use for Duplicate; it has no EnumMember value of its own, so
            /// the JSON text stays that of Duplicate.
            /// </summary>
            _2 = Duplicate
        }

        /// <summary>
        /// Gets or Sets ProfileId
        /// </summary>
        [DataMember(Name="ProfileId", EmitDefaultValue=false)]
        public string ProfileId { get; set; }

        /// <summary>
        /// Gets or Sets Status
        /// </summary>
        [DataMember(Name="Status", EmitDefaultValue=false)]
        public StatusEnum? Status { get; set; }
    }
}
