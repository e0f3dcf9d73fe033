/*
 * Serves usage records for one partner, account and ESIID at a fixed granularity, caching padded
 * date ranges fetched from the consumption API. GetUsage clamps and aligns the window, and
 * GetCachedRange looks for a cached range that covers it. On a miss, FetchAndCacheUsageData widens
 * the window by recordsToBuffer periods, pages through the API and stores the result under a
 * from|to key. The cache lives as long as the instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public class UsageDataStore
    {
        private string partnerNumber;
        private string accountNumber;
        private string esiid;
        /// <summary>
        /// Keyed by GetCacheKey's from|to string of the widened bounds; each value maps a record's
        /// DisplayedPeriod to the record.
        /// </summary>
        private Dictionary<string, Dictionary<DateTime, UsageInfo>> cachedRanges;
        private GetUsageInfoRequest.GranularityEnum granularity;
        private bool isCost;
        /// <summary>
        /// Extra periods padded around a fetch; twice this is the API page size, 48 with the
        /// default 24.
        /// </summary>
        private int recordsToBuffer;
        private IConsumptionApi consumptionApi;
        /// <summary>
        /// Both bounds are replaced in the constructor; a window reaching either one drops padding
        /// on that side when fetching.
        /// </summary>
        private DateTime minDate = DateTime.MinValue;
        private DateTime maxDate = DateTime.MaxValue;
        public UsageDataStore(
          IConsumptionApi consumptionApi,
          string partnerNumber,
          string accountNumber,
          string esiid,
          DateTime minDate,
          DateTime maxDate,
          GetUsageInfoRequest.GranularityEnum granularity,
          bool isCost,
          int recordsToBuffer = 24)
        {
            this.consumptionApi = consumptionApi;
            this.partnerNumber = partnerNumber;
            this.accountNumber = accountNumber;
            this.esiid = esiid;
            this.minDate = minDate;
            this.maxDate = maxDate;
            this.granularity = granularity;
            this.isCost = isCost;
            this.recordsToBuffer = recordsToBuffer;
            this.cachedRanges = new Dictionary<string, Dictionary<DateTime, UsageInfo>>();
        }

        public async Task<List<UsageInfo>> GetUsage(
          DateTime from,
          DateTime to,
          int pageSize)
        {
            if (from < minDate)
                from = minDate;
            if (to > maxDate)
                to = maxDate;

            DateTime adjustedFrom;
            DateTime adjustedTo;
            switch (granularity)
            {
                case GetUsageInfoRequest.GranularityEnum.DAY:
                    // A from equal to minDate, or a to equal to maxDate, stays unaligned so it
                    // still equals the bound in FetchAndCacheUsageData; otherwise June 15 14:30
                    // becomes June 15 00:00:00 and the end becomes 23:59:59 of its day.
                    if (from != minDate)
                        adjustedFrom = new DateTime(from.Year, from.Month, from.Day, 0, 0, 0);
                    else
                        adjustedFrom = from;
                    if (to != maxDate)
                        adjustedTo = new DateTime(to.Year, to.Month, to.Day, 23, 59, 59);
                    else
                        adjustedTo = to;
                    break;
                case GetUsageInfoRequest.GranularityEnum.HOUR:
                    // Hourly windows start at midnight of the from day, not its hour; e.g.
                    // 09:40–17:10 becomes 00:00:00–17:59:59.
                    if (from != minDate)
                        adjustedFrom = new DateTime(from.Year, from.Month, from.Day, 0, 0, 0);
                    else
                        adjustedFrom = from;
                    if (to != maxDate)
                        adjustedTo = new DateTime(to.Year, to.Month, to.Day, to.Hour, 59, 59);
                    else
                        adjustedTo = to;
                    break;
                default:
                    adjustedFrom = from;
                    adjustedTo = to;
                    break;
            }
            Dictionary<DateTime, UsageInfo> dictUsages = await GetCachedRange(adjustedFrom, adjustedTo);
            // The cached range may be wider than the request because of padding, so records
            // outside the aligned window are dropped before taking at most pageSize.
            return dictUsages.Values.Where(x => x.DisplayedPeriod >= adjustedFrom && x.DisplayedPeriod <= adjustedTo)
.Take(pageSize)
.ToList();
        }

        private async Task<Dictionary<DateTime, UsageInfo>> GetCachedRange(DateTime from, DateTime to)
        {
            Dictionary<DateTime, UsageInfo> dictCachedRange = null;
            // The first range that fully contains the window wins; a range that only overlaps it
            // does not count, and the whole window is fetched again.
            foreach (string rangeKey in cachedRanges.Keys)
            {
                string[] bounds = rangeKey.Split('|');
                // Keys are written in DateTime's current-culture format, and parsing with a null
                // provider also uses the current culture.
                DateTime cachedFrom = DateTime.Parse(bounds[0], null, DateTimeStyles.RoundtripKind);
                DateTime cachedTo = DateTime.Parse(bounds[1], null, DateTimeStyles.RoundtripKind);
                if (from >= cachedFrom && to <= cachedTo)
                {
                    dictCachedRange = cachedRanges[rangeKey];
                    break;
                }
            }
            if (dictCachedRange == null)
            {
                dictCachedRange = await FetchAndCacheUsageData(from, to);
            }
            return dictCachedRange;
        }

        private async Task<Dictionary<DateTime, UsageInfo>> FetchAndCacheUsageData(
          DateTime from,
          DateTime to)
        {
            int periodsBefore;
            int periodsAfter;
            // With recordsToBuffer 24 and a window inside both bounds, 12 periods go before and 12
            // after; a window starting at minDate puts all 24 after.
            if (from > minDate)
            {
                periodsBefore = recordsToBuffer / 2;
                periodsAfter = to < maxDate ? recordsToBuffer / 2 : 0;
            }
            else
            {
                periodsBefore = 0;
                periodsAfter = to < maxDate ? recordsToBuffer : 0;
            }
            // If a cached key begins with the date one day after from, or the window reaches
            // maxDate, all padding goes before; else if a key ends with the date one day before
            // to, or from is at minDate, all padding goes after.
            if (cachedRanges.Keys.Any(x => x.StartsWith(from.AddDays(1).ToString(), StringComparison.Ordinal)) || to >= maxDate)
            {
                periodsBefore = recordsToBuffer;
                periodsAfter = 0;
            }
            else if (cachedRanges.Keys.Any(x => x.EndsWith(to.AddDays(-1).ToString(), StringComparison.Ordinal)) || from <= minDate)
            {
                periodsBefore = 0;
                periodsAfter = recordsToBuffer;
            }
            DateTime adjustedFrom = from;
            DateTime adjustedTo = to;
            // Padding counts days, hours, or months for other granularities; e.g. DAY with 12/12
            // turns June 15–20 into June 3–July 2.
            switch (granularity)
            {
                case GetUsageInfoRequest.GranularityEnum.DAY:
                    adjustedFrom = from.AddDays(periodsBefore * -1);
                    adjustedTo = to.AddDays(periodsAfter);
                    break;
                case GetUsageInfoRequest.GranularityEnum.HOUR:
                    adjustedFrom = from.AddHours(periodsBefore * -1);
                    adjustedTo = to.AddHours(periodsAfter);
                    break;
                default:
                    adjustedFrom = from.AddMonths(periodsBefore * -1);
                    adjustedTo = to.AddMonths(periodsAfter);
                    break;
            }
            if (adjustedFrom < minDate)
                adjustedFrom = minDate;
            if (adjustedTo > maxDate)
                adjustedTo = maxDate;

            // The page size is twice recordsToBuffer, starting at page 0 and sorted newest first.
            // Pages are requested until a page comes back shorter than the page size.
            List<UsageInfo> records = new List<UsageInfo>();
            int pageIndex = 0;
            GetUsageInfoResponse response;
            do
            {
                GetUsageInfoRequest usageRequest = new GetUsageInfoRequest(partnerNumber, accountNumber, esiid, adjustedFrom, adjustedTo, granularity, isCost, recordsToBuffer * 2, pageIndex, GetUsageInfoRequest.SortDirectionEnum.DESC);
                response = await consumptionApi.ConsumptionGetUsageAsync(usageRequest);
                if (response?.Records != null)
                    records.AddRange(response.Records);
                pageIndex++;
            } while (response?.Records != null && response.Records.Any() && response.Records.Count() >= recordsToBuffer * 2);
            Dictionary<DateTime, UsageInfo> result = new Dictionary<DateTime, UsageInfo>();
            // If no record has both nonzero cost and nonzero usage, an empty dictionary is still
            // cached, so later windows inside this range return nothing without calling the API.
            if (records.Any(ui => ui.Cost != 0.0 && ui.TotalUsage != 0.0))
            {
                foreach (UsageInfo record in records)
                    result[record.DisplayedPeriod.Value] = record;

            }
            string cacheKey = GetCacheKey(adjustedFrom, adjustedTo);
            // Stored under the widened bounds, so later windows inside the padding are served from
            // this entry.
            cachedRanges[cacheKey] = result;
            return result;
        }

        private string GetCacheKey(DateTime from, DateTime to)
        {
            return string.Format("{0}|{1}", from, to);
        }
    }
}
