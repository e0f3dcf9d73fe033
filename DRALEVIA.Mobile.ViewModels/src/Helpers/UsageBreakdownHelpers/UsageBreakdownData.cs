/*
 * Holder for a usage breakdown: per-category items plus total consumption and total cost.
 */
using System.Collections.Generic;
using DRALEVIA.Mobile.Core.Models;

namespace DRALEVIA.Mobile.ViewModels.Helpers.UsageBreakdownHelpers
{
    public class UsageBreakdownData
    {
        public List<UsageBreakdownItemModel> BreakdownItems;

        public double TotalConsumption;

        public double TotalCost;
    }
}
