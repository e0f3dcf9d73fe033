/*
 * Moves a window of hourly usage between MinimumPeriod and MaximumPeriod, PageSize hours long and
 * counted inclusively. Each move or adjustment shifts or sets one edge, clamps it to its bound,
 * and measures the other edge a page away, trimming one hour unless that edge sits on a bound.
 * Together with the inherited HasNextPage and HasPreviousPage this gives paging through hourly
 * data in either direction.
 */
using DRALEVIA.Services.Client.Models;
using System;

namespace DRALEVIA.Mobile.ViewModels.Helpers.UsageGraphHelpers
{
    public class HourUsagePeriodPaginator : UsagePeriodPaginator
    {
        /// <summary>
        /// Labels the window by its start day only, as "Mon Day, Year"; the end is not shown even
        /// when the window crosses midnight.
        /// </summary>
        public override string PeriodAsText
        {
            get
            {
                return string.Format("{0} {1}, {2}", new object[]{PeriodStart.ToString("MMM"), PeriodStart.Day, PeriodStart.Year});
            }
        }

        /// <summary>
        /// Example with page size 24, ascending, minimum at midnight: the end is 24 hours later,
        /// trimmed by one hour to 23:00, so the window holds 24 hourly points inclusive. Descending
        /// order mirrors this from the maximum.
        /// </summary>
        public HourUsagePeriodPaginator(DateTime minimumPeriod, DateTime maximumPeriod, GetUsageInfoRequest.SortDirectionEnum orderBy, int pageSize)
            : base(minimumPeriod, maximumPeriod, orderBy, pageSize)
        {
            Granularity = GetUsageInfoRequest.GranularityEnum.Hourly;
            if (orderBy == GetUsageInfoRequest.SortDirectionEnum.Ascending)
            {
                PeriodStart = MinimumPeriod;
                PeriodEnd = PeriodStart.AddHours(pageSize) <= MaximumPeriod ? PeriodStart.AddHours(pageSize) : MaximumPeriod;
                if (PeriodEnd != MaximumPeriod)
                {
                    PeriodEnd = PeriodEnd.AddHours(-1);
                }
            }
            else if (orderBy == GetUsageInfoRequest.SortDirectionEnum.Descending)
            {
                PeriodEnd = MaximumPeriod;
                PeriodStart = PeriodEnd.AddHours(-pageSize) >= MinimumPeriod ? PeriodEnd.AddHours(-pageSize) : MinimumPeriod;
                if (PeriodStart != MinimumPeriod)
                {
                    PeriodStart = PeriodStart.AddHours(1);
                };
            }
        }

        /// <summary>
        /// Shifts the end forward by PageSize hours, clamped at the maximum. The start is then
        /// measured back from that end and moved forward one hour unless it sits on the minimum.
        /// </summary>
        public override void MoveToNextPage()
        {
            this.PeriodEnd = PeriodEnd.AddHours(PageSize) <= MaximumPeriod ? PeriodEnd.AddHours(PageSize) : MaximumPeriod;
            this.PeriodStart = PeriodEnd.AddHours(-PageSize) >= MinimumPeriod ? PeriodEnd.AddHours(-PageSize) : MinimumPeriod;
            if (PeriodStart != MinimumPeriod)
            {
                this.PeriodStart = PeriodStart.AddHours(1);
            }
        }

        /// <summary>
        /// Shifts the start back by PageSize hours, clamped at the minimum. The end is then
        /// measured forward from that start and moved back one hour unless it sits on the maximum.
        /// </summary>
        public override void MoveToPreviousPage()
        {
            this.PeriodStart = PeriodStart.AddHours(-PageSize) >= MinimumPeriod ? PeriodStart.AddHours(-PageSize) : MinimumPeriod;
            this.PeriodEnd = PeriodStart.AddHours(PageSize) <= MaximumPeriod ? PeriodStart.AddHours(PageSize) : MaximumPeriod;
            if (PeriodEnd != MaximumPeriod)
            {
                this.PeriodEnd = PeriodEnd.AddHours(-1);
            }
        }

        public override void AdjustPeriodStart(DateTime periodStart)
        {
            this.PeriodStart = periodStart >= MinimumPeriod ? periodStart : MinimumPeriod;
            this.PeriodEnd = PeriodStart.AddHours(PageSize) <= MaximumPeriod ? PeriodStart.AddHours(PageSize) : MaximumPeriod;
            if (PeriodEnd != MaximumPeriod)
            {
                this.PeriodEnd = PeriodEnd.AddHours(-1);
            }
        }

        /// <summary>
        /// Ends the window at the given hour, but not after the maximum. The start is PageSize
        /// hours earlier plus one hour, or the minimum if that comes first.
        /// </summary>
        public override void AdjustPeriodEnd(DateTime periodEnd)
        {
            this.PeriodEnd = periodEnd <= MaximumPeriod ? periodEnd : MaximumPeriod;
            this.PeriodStart = PeriodEnd.AddHours(-PageSize) >= MinimumPeriod ? PeriodEnd.AddHours(-PageSize) : MinimumPeriod;
            if (PeriodStart != MinimumPeriod)
            {
                this.PeriodStart = PeriodStart.AddHours(1);
            }
        }

        public override void AdjustMinimumPeriod(DateTime minimumPeriod)
        {
            base.AdjustMinimumPeriod(minimumPeriod);
            if (PeriodStart < MinimumPeriod)
            {
                this.PeriodStart = MinimumPeriod;
                this.PeriodEnd = PeriodStart.AddHours(PageSize) <= MaximumPeriod ? PeriodStart.AddHours(PageSize) : MaximumPeriod;
                if (PeriodEnd != MaximumPeriod)
                {
                    this.PeriodEnd = PeriodEnd.AddHours(-1);
                }
            }
        }

        /// <summary>
        /// The base call stores the new maximum first. The window is rebuilt back from it only when
        /// the current end lies past it.
        /// </summary>
        public override void AdjustMaximumPeriod(DateTime maximumPeriod)
        {
            base.AdjustMaximumPeriod(maximumPeriod);
            if (PeriodEnd > MaximumPeriod)
            {
                this.PeriodEnd = MaximumPeriod;
                this.PeriodStart = PeriodEnd.AddHours(-PageSize) >= MinimumPeriod ? PeriodEnd.AddHours(-PageSize) : MinimumPeriod;
                if (PeriodStart != MinimumPeriod)
                {
                    this.PeriodStart = PeriodStart.AddHours(1);
                }
            }
        }

        /// <summary>
        /// The copy uses periodStart as its new minimum, so its constructor places the window by
        /// OrderBy. Ascending starts the window at periodStart; descending still ends it at the
        /// maximum.
        /// </summary>
        public override UsagePeriodPaginator CreateAdjustedCopy(DateTime periodStart)
        {
            return new HourUsagePeriodPaginator(periodStart, MaximumPeriod, OrderBy, PageSize);
        }
    }
}
