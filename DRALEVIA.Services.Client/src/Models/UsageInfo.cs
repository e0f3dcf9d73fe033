using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Usage and cost of one period of a usage history.
    /// </summary>
    [DataContract]
    public class UsageInfo
    {
        /// <summary>
        /// Gets or Sets DisplayedPeriod
        /// </summary>
        [DataMember(Name="DisplayedPeriod", EmitDefaultValue=false)]
        public DateTime? DisplayedPeriod { get; set; }

        /// <summary>
        /// Gets or Sets PeriodStart
        /// </summary>
        [DataMember(Name="PeriodStart", EmitDefaultValue=false)]
        public DateTime? PeriodStart { get; set; }

        /// <summary>
        /// Gets or Sets PeriodEnd
        /// </summary>
        [DataMember(Name="PeriodEnd", EmitDefaultValue=false)]
        public DateTime? PeriodEnd { get; set; }

        /// <summary>
        /// Gets or Sets TotalUsage
        /// </summary>
        [DataMember(Name="TotalUsage", EmitDefaultValue=false)]
        public double? TotalUsage { get; set; }

        /// <summary>
        /// Gets or Sets Cost
        /// </summary>
        [DataMember(Name="Cost", EmitDefaultValue=false)]
        public double? Cost { get; set; }

        /// <summary>
        /// Gets or Sets IsEstimated
        /// </summary>
        [DataMember(Name="IsEstimated", EmitDefaultValue=false)]
        public bool? IsEstimated { get; set; }

        /// <summary>
        /// Gets or Sets LowTemperature
        /// </summary>
        [DataMember(Name="LowTemperature", EmitDefaultValue=false)]
        public double? LowTemperature { get; set; }

        /// <summary>
        /// Gets or Sets AverageTemperature
        /// </summary>
        [DataMember(Name="AverageTemperature", EmitDefaultValue=false)]
        public double? AverageTemperature { get; set; }

        /// <summary>
        /// Gets or Sets HighTemperature
        /// </summary>
        [DataMember(Name="HighTemperature", EmitDefaultValue=false)]
        public double? HighTemperature { get; set; }

        /// <summary>
        /// Gets or Sets NYMEX
        /// </summary>
        [DataMember(Name="NYMEX", EmitDefaultValue=false)]
        public double? NYMEX { get; set; }

        /// <summary>
        /// Gets or Sets LineItems
        /// </summary>
        [DataMember(Name="LineItems", EmitDefaultValue=false)]
        public List<UsageLineItem> LineItems { get; set; }

        /// <summary>
        /// Gets or Sets TooltipLineItems
        /// </summary>
        [DataMember(Name="TooltipLineItems", EmitDefaultValue=false)]
        public List<UsageLineItem> TooltipLineItems { get; set; }
    }
}
