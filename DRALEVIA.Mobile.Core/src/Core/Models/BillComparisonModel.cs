/*
 * Pairs two monthly consumption records, an initial and a final period, with the change figures
 * between them; nothing here computes those changes, so whoever fills this object supplies them.
 */
namespace DRALEVIA.Mobile.Core.Models
{
    public class BillComparisonModel
    {
        public MonthConsumptionModel InitialPeriod { get; set; }

        public MonthConsumptionModel FinalPeriod { get; set; }

        public double UsageChangePercent { get; set; }

        public int BillingDaysChange { get; set; }

        public bool DisplayAverageTemperatureChange { get; set; }

        public double AverageTemperatureChange { get; set; }

        public int HighTemperatureDaysChange { get; set; }
    }
}
