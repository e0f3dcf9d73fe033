using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Average monthly billing (AMB) state of an account.
    /// </summary>
    [DataContract]
    public class AverageMonthlyBillingResult
    {
        /// <summary>
        /// Gets or Sets IsAMBEnabled
        /// </summary>
        [DataMember(Name="IsAMBEnabled", EmitDefaultValue=false)]
        public bool? IsAMBEnabled { get; set; }

        /// <summary>
        /// Gets or Sets IsAMBEligibile
        /// </summary>
        [DataMember(Name="IsAMBEligibile", EmitDefaultValue=false)]
        public bool? IsAMBEligibile { get; set; }

        /// <summary>
        /// Gets or Sets AMBResultMessage
        /// </summary>
        [DataMember(Name="AMBResultMessage", EmitDefaultValue=false)]
        public string AMBResultMessage { get; set; }
    }
}
