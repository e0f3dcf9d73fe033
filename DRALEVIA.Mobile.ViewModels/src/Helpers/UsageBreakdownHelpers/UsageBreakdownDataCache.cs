/*
 * Fetches one account's usage breakdown from the consumption API and keeps the converted result in
 * memory. The request parameters are fixed in the constructor. The first call to
 * GetUsageBreakdownDataAsync that succeeds runs the request through the view model's busy wrapper,
 * maps each category into a UsageBreakdownItemModel and stores the result. Later calls return that
 * stored object. An empty or failed response is not stored, so the next call asks the API again.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.ViewModels.Helpers.UsageBreakdownHelpers
{
    /// <summary>
    /// Helper class to asynchronously preload data (power usage breakdown).
    /// </summary>
    public class UsageBreakdownDataCache
    {
        /// <summary>
        /// Stays null until a response with a category list arrives; after that every call returns
        /// it without contacting the API.
        /// </summary>
        private UsageBreakdownData usageBreakdownData;

        private BaseViewModel viewModel;

        private IConsumptionApi consumptionApi;

        private string esiId;

        private string partnerNumber;

        private string selectedAccountNumber;

        private int numberOfBillingMonths;

        public UsageBreakdownDataCache(
            IConsumptionApi consumptionApi,
            BaseViewModel viewModel,
            string esiId,
            string partnerNumber,
            string selectedAccountNumber,
            int numberOfBillingMonths)
        {
            this.viewModel = viewModel;
            this.consumptionApi = consumptionApi;
            this.esiId = esiId;
            this.partnerNumber = partnerNumber;
            this.selectedAccountNumber = selectedAccountNumber;
            this.numberOfBillingMonths = numberOfBillingMonths;
        }

        public async Task<UsageBreakdownData> GetUsageBreakdownDataAsync()
        {
            if (this.usageBreakdownData != null)
            {
                return this.usageBreakdownData;
            }

            var usageBreakdownResult = await InvokeConsumptionApiAsync();
            // A null service result, a null response or a missing category list returns null and
            // stores nothing.
            if (usageBreakdownResult?.CategoriesBreakdown == null)
            {
                return null;
            }

            // The field is assigned before the loop fills BreakdownItems, so the cached object is
            // filled in place.
            this.usageBreakdownData = new UsageBreakdownData
            {
                BreakdownItems = new List<UsageBreakdownItemModel>()
            };

            foreach (var item in usageBreakdownResult.CategoriesBreakdown)
            {
                // Missing values become 0. Percentages are rounded to whole numbers with
                // Math.Round's default to-even midpoint rule, so 33.5 becomes 34 and 32.5 becomes
                // 32.
                usageBreakdownData.BreakdownItems.Add(new UsageBreakdownItemModel
                {
                    CategoryName = item.CategoryName,
                    Percentage = (item.Percentage == null) ? 0 : System.Math.Round(item.Percentage.Value),
                    Consumption = item.Consumption ?? 0,
                    Cost = item.Cost ?? 0,
                    Color = item.Color
                });
            }

            this.usageBreakdownData.TotalConsumption = usageBreakdownResult.TotalConsumption ?? 0;
            this.usageBreakdownData.TotalCost = usageBreakdownResult.TotalCost ?? 0;

            return this.usageBreakdownData;
        }

        private async Task<UsageBreakdownResult> InvokeConsumptionApiAsync()
        {
            // The API call runs inside the view model's PerformBusyActionAsync. Only its Response
            // is kept, and a null result from the wrapper passes through as null.
            var serviceResult = await this.viewModel.PerformBusyActionAsync(async () =>
                await this.consumptionApi.ConsumptionGetUsageBreakdownAsync(this.esiId, this.partnerNumber,
                    this.selectedAccountNumber, this.numberOfBillingMonths)
            );

            return serviceResult?.Response;
        }
    }
}
