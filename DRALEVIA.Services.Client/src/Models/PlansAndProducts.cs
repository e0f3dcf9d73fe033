using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// The current and pending plans of an account and the products it has.
    /// </summary>
    [DataContract]
    public class PlansAndProducts
    {
        /// <summary>
        /// Gets or Sets PlanDetails
        /// </summary>
        [DataMember(Name="PlanDetails", EmitDefaultValue=false)]
        public List<PlanDetail> PlanDetails { get; set; }

        /// <summary>
        /// Gets or Sets PendingPlanDetails
        /// </summary>
        [DataMember(Name="PendingPlanDetails", EmitDefaultValue=false)]
        public List<PlanDetail> PendingPlanDetails { get; set; }

        /// <summary>
        /// Gets or Sets ProductCategories
        /// </summary>
        [DataMember(Name="ProductCategories", EmitDefaultValue=false)]
        public List<ProductCategory> ProductCategories { get; set; }
    }
}
