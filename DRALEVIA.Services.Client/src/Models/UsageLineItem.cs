using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// One category's share of a usage period.
    /// </summary>
    [DataContract]
    public class UsageLineItem
    {
        /// <summary>
        /// Gets or Sets Category
        /// </summary>
        [DataMember(Name="Category", EmitDefaultValue=false)]
        public LineItem Category { get; set; }

        /// <summary>
        /// Gets or Sets InnerCategory
        /// </summary>
        [DataMember(Name="InnerCategory", EmitDefaultValue=false)]
        public LineItem InnerCategory { get; set; }

        /// <summary>
        /// Gets or Sets ActualPortion
        /// </summary>
        [DataMember(Name="ActualPortion", EmitDefaultValue=false)]
        public int? ActualPortion { get; set; }
    }
}
