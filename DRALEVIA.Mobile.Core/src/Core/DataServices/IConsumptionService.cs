/*
 * Declares usage and billing queries keyed by account number and esiId: the dates that bound
 * available usage data, usage series, billing periods, breakdowns, comparisons of two billing
 * periods, forecasts and savings figures. The service also exposes IApiAccessor.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface IConsumptionService : IApiAccessor
    {
        /// <summary>
        /// This pair takes no granularity argument; the ForMonthGranularity pair below gives the
        /// matching bounds for monthly data.
        /// </summary>
        Task<DateTime> GetMinDateWithUsageData(string accountNumber, string esiId);
        Task<DateTime> GetMaxDateWithUsageData(string accountNumber, string esiId);

        Task<DateTime> GetMinDateWithUsageDataForMonthGranularity(string accountNumber, string esiId);
        Task<DateTime> GetMaxDateWithUsageDataForMonthGranularity(string accountNumber, string esiId);

        /// <summary>
        /// Defaults are Day granularity, usage rather than cost, no range bounds (both null) and a
        /// page size of 6.
        /// </summary>
        Task<List<UsageInfo>> GetUsage(string partnerNumber, string accountNumber, string esiId, GetUsageInfoRequest.GranularityEnum granularity = GetUsageInfoRequest.GranularityEnum.Day, bool isCost = false, DateTime? minRange = null, DateTime? maxRange = null, int pageSize = 6);

        Task<List<BillingPeriodItem>> GetBillingPeriods(string accountNumber, string esiId);

        /// <summary>
        /// billingMonths defaults to 1.
        /// </summary>
        Task<UsageBreakdownData> GetUsageBreakdown(string partnerNumber, string accountNumber, string esiId, int billingMonths = 1);

        /// <summary>
        /// Compares the two billing periods identified by the given dates.
        /// </summary>
        Task<BillComparisonResult> GetBillingPeriodComparison(string accountNumber, string esiId, DateTime firstBillingDate, DateTime otherBillingDate);

        Task<UsageForecastInfo> GetForecastInfo(string accountNumber, string esiId, string partnerNumber);

        /// <summary>
        /// Granularity defaults to Day here, the same as in GetUsage.
        /// </summary>
        Task<SizzleSavingsBreakdownResponse> GetSizzleSavingsBreakdown(string partnerNumber, string accountNumber, string esiId, DateTime startDate, DateTime endDate, GetUsageInfoRequest.GranularityEnum granularity = GetUsageInfoRequest.GranularityEnum.Day);

        /// <summary>
        /// Unlike the breakdown above, this call takes no granularity.
        /// </summary>
        Task<ProductSavingsResponse> GetProductSavings(string partnerNumber, string accountNumber, string esiId, DateTime startDate, DateTime endDate);
    }
}
