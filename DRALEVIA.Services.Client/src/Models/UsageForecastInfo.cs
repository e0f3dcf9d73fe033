using System;
using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Forecast of usage and cost for the current billing period.
    /// </summary>
    [DataContract]
    public class UsageForecastInfo
    {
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
        /// Gets or Sets DaysLeft
        /// </summary>
        [DataMember(Name="DaysLeft", EmitDefaultValue=false)]
        public int? DaysLeft { get; set; }

        /// <summary>
        /// Gets or Sets CurrentForecastUsage
        /// </summary>
        [DataMember(Name="CurrentForecastUsage", EmitDefaultValue=false)]
        public double? CurrentForecastUsage { get; set; }

        /// <summary>
        /// Gets or Sets CurrentForecastCost
        /// </summary>
        [DataMember(Name="CurrentForecastCost", EmitDefaultValue=false)]
        public double? CurrentForecastCost { get; set; }

        /// <summary>
        /// Gets or Sets TotalForecastUsage
        /// </summary>
        [DataMember(Name="TotalForecastUsage", EmitDefaultValue=false)]
        public double? TotalForecastUsage { get; set; }

        /// <summary>
        /// Gets or Sets TotalForecastCost
        /// </summary>
        [DataMember(Name="TotalForecastCost", EmitDefaultValue=false)]
        public double? TotalForecastCost { get; set; }

        /// <summary>
        /// Gets or Sets UsageForecastLow
        /// </summary>
        [DataMember(Name="UsageForecastLow", EmitDefaultValue=false)]
        public double? UsageForecastLow { get; set; }

        /// <summary>
        /// Gets or Sets UsageForecastHigh
        /// </summary>
        [DataMember(Name="UsageForecastHigh", EmitDefaultValue=false)]
        public double? UsageForecastHigh { get; set; }

        /// <summary>
        /// Gets or Sets CostForecastLow
        /// </summary>
        [DataMember(Name="CostForecastLow", EmitDefaultValue=false)]
        public double? CostForecastLow { get; set; }

        /// <summary>
        /// Gets or Sets CostForecastHigh
        /// </summary>
        [DataMember(Name="CostForecastHigh", EmitDefaultValue=false)]
        public double? CostForecastHigh { get; set; }

        /// <summary>
        /// Gets or Sets WeeklyTotalUsage
        /// </summary>
        [DataMember(Name="WeeklyTotalUsage", EmitDefaultValue=false)]
        public double? WeeklyTotalUsage { get; set; }

        /// <summary>
        /// Gets or Sets WeeklyTotalCost
        /// </summary>
        [DataMember(Name="WeeklyTotalCost", EmitDefaultValue=false)]
        public double? WeeklyTotalCost { get; set; }

        /// <summary>
        /// Gets or Sets PreviousWeekTotalUsage
        /// </summary>
        [DataMember(Name="PreviousWeekTotalUsage", EmitDefaultValue=false)]
        public double? PreviousWeekTotalUsage { get; set; }

        /// <summary>
        /// Gets or Sets PreviousWeekTotalCost
        /// </summary>
        [DataMember(Name="PreviousWeekTotalCost", EmitDefaultValue=false)]
        public double? PreviousWeekTotalCost { get; set; }
    }
}
