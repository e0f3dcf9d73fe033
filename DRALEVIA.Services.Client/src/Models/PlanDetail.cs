using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// One plan of an account and its contract.
    /// </summary>
    [DataContract]
    public class PlanDetail
    {
        /// <summary>
        /// Gets or Sets PlanName
        /// </summary>
        [DataMember(Name="PlanName", EmitDefaultValue=false)]
        public string PlanName { get; set; }

        /// <summary>
        /// Gets or Sets Term
        /// </summary>
        [DataMember(Name="Term", EmitDefaultValue=false)]
        public string Term { get; set; }

        /// <summary>
        /// Gets or Sets Rate
        /// </summary>
        [DataMember(Name="Rate", EmitDefaultValue=false)]
        public string Rate { get; set; }

        /// <summary>
        /// Gets or Sets ContractStartDate
        /// </summary>
        [DataMember(Name="ContractStartDate", EmitDefaultValue=false)]
        public string ContractStartDate { get; set; }

        /// <summary>
        /// Gets or Sets ContractEndDate
        /// </summary>
        [DataMember(Name="ContractEndDate", EmitDefaultValue=false)]
        public string ContractEndDate { get; set; }

        /// <summary>
        /// Gets or Sets MoveOutDate
        /// </summary>
        [DataMember(Name="MoveOutDate", EmitDefaultValue=false)]
        public string MoveOutDate { get; set; }

        /// <summary>
        /// Gets or Sets EvProduct
        /// </summary>
        [DataMember(Name="EvProduct", EmitDefaultValue=false)]
        public bool? EvProduct { get; set; }

        /// <summary>
        /// Gets or Sets EvNumber
        /// </summary>
        [DataMember(Name="EvNumber", EmitDefaultValue=false)]
        public string EvNumber { get; set; }

        /// <summary>
        /// Gets or Sets EvEnrollmentCompleted
        /// </summary>
        [DataMember(Name="EvEnrollmentCompleted", EmitDefaultValue=false)]
        public bool? EvEnrollmentCompleted { get; set; }
    }
}
