/*
 * Describes one category in a usage breakdown: its name, percentage share, consumption, cost and a
 * color string.
 */
namespace DRALEVIA.Mobile.Core.Models
{
    public class UsageBreakdownItemModel
    {
        public string CategoryName { get; set; }

        public double Percentage
        {
            get; set;
        }

        public double Consumption { get; set; }

        public double Cost { get; set; }

        public string Color { get; set; }
    }
}
