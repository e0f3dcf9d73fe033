/*
 * One billing period's usage: whole kWh, charges, billing-cycle length, average outdoor
 * temperature and counts of high and low temperature days.
 */
using System;
namespace DRALEVIA.Mobile.Core.Models
{
    public class MonthConsumptionModel
    {
        public DateTime Period { get; set; }

        public int KWh { get; set; }

        public double Charges { get; set; }

        public int DaysInBillingCycle { get; set; }

        public double AverageOutdoorTemperature { get; set; }

        public int HighTemperaturesDays { get; set; }

        public int LowTemperaturesDays { get; set; }
    }
}
