using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Usage and cost of an account split into categories.
    /// </summary>
    [DataContract]
    public class UsageBreakdownResult
    {
        /// <summary>
        /// Gets or Sets TotalConsumption
        /// </summary>
        [DataMember(Name="TotalConsumption", EmitDefaultValue=false)]
        public double? TotalConsumption { get; set; }

        /// <summary>
        /// Gets or Sets TotalCost
        /// </summary>
        [DataMember(Name="TotalCost", EmitDefaultValue=false)]
        public double? TotalCost { get; set; }

        /// <summary>
        /// Gets or Sets CategoriesBreakdown
        /// </summary>
        [DataMember(Name="CategoriesBreakdown", EmitDefaultValue=false)]
        public List<CategoryBreakdown> CategoriesBreakdown { get; set; }
    }
}
