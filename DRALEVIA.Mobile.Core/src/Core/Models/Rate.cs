/*
 * Pairs an average monthly use figure with an average price per kWh.
 */
namespace DRALEVIA.Mobile.Core.Models
{
    public class Rate
    {
        public int AverageMonthlyUse { get; set; }
        public double AveragePriceperkWh { get; set; }
    }
}
