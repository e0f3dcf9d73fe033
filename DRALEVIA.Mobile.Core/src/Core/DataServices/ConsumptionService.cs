/*
 * Answers consumption queries for an account and ESI id by calling the consumption API. Most
 * results are wrapped in the task cache service, keyed by operation name plus arguments. The four
 * date-bound methods derive their dates from the shared billing-period lookup, and the daily
 * maximum first asks the API for its latest usage date. GetUsage uses those bounds to create one
 * UsageDataStore per key, which the service keeps in a dictionary for its lifetime. Configuration
 * and ExceptionFactory forward to the API client cast to IApiAccessor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.Models;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Core.DataServices
{
	public class ConsumptionService : IConsumptionService, IApiAccessor
	{

		#region Constants and Readonly Fields
		/// <summary>
		/// Passed as the last constructor argument of every UsageDataStore that GetUsage creates.
		/// </summary>
		private const int RecordsToBuffer = 36;

		public ConsumptionService(IUserProfileService userProfileService, ITaskCacheService taskCacheService, IConsumptionApi consumptionApi)
		{
			// Keyed by the GetUsage buffer id; the shown code only adds entries and never removes
			// them.
			UsageDataStore = new Dictionary<string, UsageDataStore>();
			ProfileService = userProfileService;
			ConsumptionClient = consumptionApi;
			CacheService = taskCacheService;
		}
		#endregion

		#region Methods and Private DataContracts
		private ITaskCacheService CacheService { get; }
		private Dictionary<string, UsageDataStore> UsageDataStore { get; }
		private IUserProfileService ProfileService { get; }
		private IConsumptionApi ConsumptionClient{ get; }

		/// <summary>
		/// When there is no current profile, this cancels the cache's default token source before
		/// returning null.
		/// </summary>
		private UserProfile UserProfile
		{
			get
			{
				var profile = ProfileService.GetCurrentProfile();

				if (profile == null)
					CacheService.DefaultTokenSource.Cancel();

				return profile;
			}
		}
		
		#endregion

		public Configuration Configuration
		{
			// The cast needs the injected consumption API to also implement IApiAccessor, or it
			// throws InvalidCastException.
			get => ((IApiAccessor)ConsumptionClient).Configuration;
			set => ((IApiAccessor)ConsumptionClient).Configuration = value;
		}

		public ExceptionFactory ExceptionFactory
		{
			get => ((IApiAccessor)ConsumptionClient).ExceptionFactory;
			set => ((IApiAccessor)ConsumptionClient).ExceptionFactory = value;
		}

		public async Task<DateTime> GetMinDateWithUsageData(string accountNumber, string esiId)
		{
			// Earliest BillingStart across all billing periods, or now when there are none; if
			// every BillingStart is null, Min yields null and the result becomes
			// DateTime.MinValue.
			return await CacheService.ExecuteOrGetFromCache($"GetMinDateWithUsageData-{accountNumber}-{esiId}", async () =>
				{
					var billingPeriods = await GetBillingPeriods(accountNumber, esiId);
					var result = DateTime.Now;

					if (billingPeriods != null && billingPeriods.Any())
						result = billingPeriods.Min(x => x.BillingStart) ?? DateTime.MinValue;

					return result;
				}, false);
		}

		public async Task<DateTime> GetMaxDateWithUsageData(string accountNumber, string esiId)
		{
			return await CacheService.ExecuteOrGetFromCache($"GetMaxDateWithUsageData-{accountNumber}-{esiId}", async () =>
				{
					var maxDate = DateTime.Now;

					// A non-null value from the API is returned unchanged; the billing-period
					// branch below runs only when it is null.
					var maxUsageDate = await ConsumptionClient.ConsumptionGetMaxDateWithUsageDataAsync(esiId, accountNumber);

					//when usage data is not available we need to get max date from billing periods
					if (maxUsageDate == null)
					{
						//get it from billing periods - max bp end date
						var billingPeriods = await GetBillingPeriods(accountNumber, esiId);
						if (billingPeriods.NotNullOrEmpty())
						{
							// Caps the fallback at one month after the latest BillingEnd. If that
							// ended three months ago, the adjusted date is still before now and is
							// returned. If it ended last week, the adjusted date is later than
							// now, so now is returned. If every BillingEnd is null, this becomes
							// now plus a month, so now is returned.
							var maxBillingPeriodDate = billingPeriods.Max(x => x.BillingEnd) ?? maxDate;
							var largestDate = maxBillingPeriodDate.AddMonths(1);
							if (maxDate > largestDate)
								return largestDate;
						}
					}

					return maxUsageDate ?? maxDate;
				}, false);
		}

		public async Task<DateTime> GetMinDateWithUsageDataForMonthGranularity(string accountNumber, string esiId)
		{
			return await CacheService.ExecuteOrGetFromCache($"GetMinDateWithUsageDataForMonthGranularity-{accountNumber}-{esiId}", async () =>
				{
					var minDate = DateTime.Today;
					var billingPeriods = await GetBillingPeriods(accountNumber, esiId);
					if (billingPeriods.NotNullOrEmpty())
					{
						// Uses Today (midnight) rather than Now, and the earliest GraphPeriod
						// instead of BillingStart.
						minDate = billingPeriods.Min(bp => bp.GraphPeriod) ?? minDate;
					}
					return minDate;
				}, false);
		}

		public async Task<DateTime> GetMaxDateWithUsageDataForMonthGranularity(string accountNumber, string esiId)
		{
			return await CacheService.ExecuteOrGetFromCache($"GetMaxDateWithUsageDataForMonthGranularity-{accountNumber}-{esiId}", async () =>
				{
					var maxDate = DateTime.Today;
					var billingPeriods = await GetBillingPeriods(accountNumber, esiId);
					if (billingPeriods.Count > 0)
					{
						var dueDate = billingPeriods.Max(bp => bp.GraphPeriod) ?? maxDate;
						// Extends the upper bound one month past the latest GraphPeriod; when
						// every GraphPeriod is null, this becomes today plus one month.
						maxDate = dueDate.AddMonths(1);
					}
					return maxDate;
				}, false);
		}

		public async Task<List<UsageInfo>> GetUsage(string partnerNumber, string accountNumber, string esiId, GetUsageInfoRequest.GranularityEnum granularity = GetUsageInfoRequest.GranularityEnum.Monthly, bool isCost = false, DateTime? minRange = null, DateTime? maxRange = null, int pageSize = 6)
		{
			// Monthly granularity takes GraphPeriod-based bounds; any other granularity takes
			// BillingStart and max-usage-date bounds.
			var minUsageRange = granularity == GetUsageInfoRequest.GranularityEnum.Monthly ? await GetMinDateWithUsageDataForMonthGranularity(accountNumber, esiId) : await GetMinDateWithUsageData(accountNumber, esiId);

			var maxRangeDate = granularity == GetUsageInfoRequest.GranularityEnum.Monthly ? await GetMaxDateWithUsageDataForMonthGranularity(accountNumber, esiId) : await GetMaxDateWithUsageData(accountNumber, esiId);

			// The id leaves out partnerNumber and the derived bounds. A store created by the first
			// call keeps that call's partner and range; later calls with the same id reuse it and
			// can only pass minRange and maxRange.
			var buffId = $"GetUsage-{accountNumber}-{esiId}-{granularity}-{isCost}";

			if (!UsageDataStore.ContainsKey(buffId))
				UsageDataStore.Add(buffId, new UsageDataStore(ConsumptionClient, partnerNumber, accountNumber, esiId, minUsageRange, maxRangeDate, granularity, isCost, RecordsToBuffer));

			// Caller-supplied bounds win; missing ones fall back to the derived bounds.
			return await UsageDataStore[buffId].GetUsage(minRange ?? minUsageRange, maxRange ?? maxRangeDate, pageSize);
		}

		public async Task<List<BillingPeriodItem>> GetBillingPeriods(string accountNumber, string esiId)
		{
			// All four date-bound methods go through this call and share its cache key.
			return await CacheService.ExecuteOrGetFromCache($"GetBillingPeriods-{accountNumber}-{esiId}", async () => {
				var billingPeriods = new List<BillingPeriodItem>();

				// A null result leaves the empty list, so callers get an empty list rather than
				// null in that case.
				var result = await ConsumptionClient.CallAsync(api => api.ConsumptionGetBillingPeriodsAsync(accountNumber, esiId));

				if (result != null)
					billingPeriods = result.Response;

				return billingPeriods;
			});
		}

		public async Task<UsageBreakdownData> GetUsageBreakdown(string partnerNumber, string accountNumber, string esiId, int billingMonths = 1)
		{
			return await CacheService.ExecuteOrGetFromCache($"GetUsageBreakdown-{accountNumber}-{esiId}-{billingMonths}", async () =>
			{
				var result = await ConsumptionClient.CallAsync(api => api.ConsumptionGetUsageBreakdownAsync(esiId, partnerNumber, accountNumber, billingMonths));
				// No response, or no categories, yields null instead of a breakdown.
				if (result.Response == null || result.Response.CategoriesBreakdown.NullOrEmpty())
					return null;

				var breakdownItems = new List<UsageBreakdownItemModel>();
				// Missing totals become 0.
				var currentUsageData = new UsageBreakdownData()
				{
					TotalCost = result.Response.TotalCost ?? 0.0,
					TotalConsumption = result.Response.TotalConsumption ?? 0.0
				};

				foreach (var item in result.Response.CategoriesBreakdown)
				{
					var newItem = new UsageBreakdownItemModel()
					{
						Color = item.Color,
						CategoryName = item.CategoryName,
						Cost = item.Cost ?? 0.0,
						Consumption = item.Consumption ?? 0.0,
						Percentage = Math.Round(item.Percentage ?? 0.0)
					};
					breakdownItems.Add(newItem);
				}
				if (breakdownItems != null)
					currentUsageData.BreakdownItems = breakdownItems;
				return currentUsageData;
			});
		}

		public async Task<BillComparisonResult> GetBillingPeriodComparison(string accountNumber, string esiId, DateTime firstBillingDate, DateTime otherBillingDate)
		{
			// The dates are formatted with default DateTime string conversion, so the key text
			// follows the current culture.
			return await CacheService.ExecuteOrGetFromCache($"GetComparison-{accountNumber}-{esiId}-{firstBillingDate}-{otherBillingDate}", async () =>
			{
				var result = await ConsumptionClient.CallAsync(api => api.ConsumptionGetBillingPeriodComparisonAsync(accountNumber, esiId, firstBillingDate, otherBillingDate));

				// Both an empty result and an error result become null.
				if (result.IsEmpty || result.HasError)
					return null;

				return result.Response;
			});
		}

		public async Task<UsageForecastInfo> GetForecastInfo(string accountNumber, string esiId, string partnerNumber)
		{
			// The first API argument is passed as null.
			return await CacheService.ExecuteOrGetFromCache($"GetForecastInfo-{accountNumber}-{esiId}-{partnerNumber}", async () => await ConsumptionClient.ConsumptionGetForecastUsageAsync(null, partnerNumber, accountNumber, esiId));
		}

		public string GetBasePath()
		{
			return ConsumptionClient.GetBasePath();
		}

		public async Task<SizzleSavingsBreakdownResponse> GetSizzleSavingsBreakdown(string partnerNumber, string accountNumber, string esiId, DateTime startDate, DateTime endDate
			, GetUsageInfoRequest.GranularityEnum granularity = GetUsageInfoRequest.GranularityEnum.Monthly)
		{
			// The dates use the "f" format (long date, short time), so start or end values that
			// differ only in seconds share one cache entry.
			return await CacheService.ExecuteOrGetFromCache($"GetSizzleSavings-{partnerNumber}-{accountNumber}-{esiId}-{startDate:f}-{endDate:f}-{granularity}", async () => await ConsumptionClient.ConsumptionGetSizzleSavingsBreakdownAsync(partnerNumber, accountNumber, esiId, startDate, endDate, granularity));
		}

		public async Task<ProductSavingsResponse> GetProductSavings(string partnerNumber, string accountNumber, string esiId, DateTime startDate, DateTime endDate)
		{
			// Cached the same way as the savings breakdown above, minus granularity in the key.
			return await CacheService.ExecuteOrGetFromCache($"GetProductSavings-{partnerNumber}-{accountNumber}-{esiId}-{startDate:f}-{endDate:f}", async () => await ConsumptionClient.ConsumptionGetProductSavingsAsync(partnerNumber, accountNumber, esiId, startDate, endDate));
		}
	}
}
