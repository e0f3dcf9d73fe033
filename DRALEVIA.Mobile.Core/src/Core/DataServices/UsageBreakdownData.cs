/*
 * Holds a usage breakdown: a list of item models, created empty so callers can add to it directly,
 * plus total consumption and total cost.
 */
using System.Collections.Generic;
using DRALEVIA.Mobile.Core.Models;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public class UsageBreakdownData
    {
        public UsageBreakdownData()
        {
            this.BreakdownItems = new List<UsageBreakdownItemModel>();
        }

        public List<UsageBreakdownItemModel> BreakdownItems { get; set; }
        public double TotalConsumption { get; set; }
        public double TotalCost { get; set; }
    }
}
