using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Whether maintenance is posted, of which kind and when it ends.
    /// </summary>
    [DataContract]
    public class MaintenanceResult
    {
        /// <summary>
        /// Defines MaintenanceType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum MaintenanceTypeEnum
        {
            /// <summary>
            /// Enum none for value: none
            /// </summary>
            [EnumMember(Value = "none")]
            none = 0,

            /// <summary>
            /// Enum weekly for value: weekly
            /// </summary>
            [EnumMember(Value = "weekly")]
            weekly = 1,

            /// <summary>
            /// Enum scheduled for value: scheduled
            /// </summary>
            [EnumMember(Value = "scheduled")]
            scheduled = 2,

            /// <summary>
            /// Enum unexpected for value: unexpected
            /// </summary>
            [EnumMember(Value = "unexpected")]
            unexpected = 3,

            /// <summary>
            /// Enum unexpectederror for value: unexpectederror
            /// </summary>
            [EnumMember(Value = "unexpectederror")]
            unexpectederror = 4,

            /// <summary>
            /// Enum ServiceFailed for value: ServiceFailed
            /// </summary>
            [EnumMember(Value = "ServiceFailed")]
            ServiceFailed = 5
        }

        /// <summary>
        /// Gets or Sets IsMaintenancePosted
        /// </summary>
        [DataMember(Name="IsMaintenancePosted", EmitDefaultValue=false)]
        public bool? IsMaintenancePosted { get; set; }

        /// <summary>
        /// Gets or Sets MaintenanceType
        /// </summary>
        [DataMember(Name="MaintenanceType", EmitDefaultValue=false)]
        public MaintenanceTypeEnum? MaintenanceType { get; set; }

        /// <summary>
        /// Gets or Sets ReleaseMaintenanceDate
        /// </summary>
        [DataMember(Name="ReleaseMaintenanceDate", EmitDefaultValue=false)]
        public string ReleaseMaintenanceDate { get; set; }
    }
}
