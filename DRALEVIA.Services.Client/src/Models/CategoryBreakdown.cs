using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Usage and cost of one category of a UsageBreakdownResult.
    /// </summary>
    [DataContract]
    public class CategoryBreakdown
    {
        /// <summary>
        /// Gets or Sets CategoryName
        /// </summary>
        [DataMember(Name="CategoryName", EmitDefaultValue=false)]
        public string CategoryName { get; set; }

        /// <summary>
        /// Gets or Sets Color
        /// </summary>
        [DataMember(Name="Color", EmitDefaultValue=false)]
        public string Color { get; set; }

        /// <summary>
        /// Gets or Sets Cost
        /// </summary>
        [DataMember(Name="Cost", EmitDefaultValue=false)]
        public double? Cost { get; set; }

        /// <summary>
        /// Gets or Sets Consumption
        /// </summary>
        [DataMember(Name="Consumption", EmitDefaultValue=false)]
        public double? Consumption { get; set; }

        /// <summary>
        /// Gets or Sets Percentage
        /// </summary>
        [DataMember(Name="Percentage", EmitDefaultValue=false)]
        public double? Percentage { get; set; }
    }
}
