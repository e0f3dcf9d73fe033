/*
 * Moves a window of daily usage, PageSize days long and counted inclusively, between MinimumPeriod
 * and MaximumPeriod. Each move or adjustment sets one edge, clamps it to its bound, and derives
 * the other edge a page away, trimming one day so both ends count. When the derived edge would
 * pass a bound it stops on that bound and is not trimmed. The inherited HasNextPage and
 * HasPreviousPage then show whether the window can move further.
 */
using DRALEVIA.Services.Client.Models;
using System;

namespace DRALEVIA.Mobile.ViewModels.Helpers.UsageGraphHelpers
{
    public class DayUsagePeriodPaginator : UsagePeriodPaginator
    {
        /// <summary>
        /// Picks a label by how far the window spans. Different months and years give "Day Mon Year
        /// - Day Mon Year", different months in one year give "Day Mon - Day Mon, Year", and a
        /// single month gives "Mon StartDay - EndDay, Year". Month names come from the current
        /// culture's "MMM" abbreviation.
        /// </summary>
        public override string PeriodAsText
        {
            get
            {
                if (PeriodStart.Month != PeriodEnd.Month)
                {
                    if (PeriodStart.Year != PeriodEnd.Year)
                    {
                        return string.Format("{0} {1} {2} - {3} {4} {5}", new object[]{PeriodStart.Day, PeriodStart.ToString("MMM"), PeriodStart.Year, PeriodEnd.Day, PeriodEnd.ToString("MMM"), PeriodEnd.Year});
                    }
                }

                // Months can still differ here only when the years are equal, so the start year
                // stands for both.
                if (PeriodStart.Month != PeriodEnd.Month)
                {
                    return string.Format("{0} {1} - {2} {3}, {4}", new object[]{PeriodStart.Day, PeriodStart.ToString("MMM"), PeriodEnd.Day, PeriodEnd.ToString("MMM"), PeriodStart.Year});
                }

                return string.Format("{0} {1} - {2}, {3}", new object[]{PeriodStart.ToString("MMM"), PeriodStart.Day, PeriodEnd.Day, PeriodStart.Year});
            }
        }

        /// <summary>
        /// Ascending order places the window at the minimum and descending order at the maximum.
        /// Example: bounds at day 1 and day 31 with page size 7. Ascending gives end day 8, trimmed
        /// to day 7, so days 1–7. Descending gives start day 24, moved to day 25, so days 25–31.
        /// </summary>
        public DayUsagePeriodPaginator(DateTime minimumPeriod, DateTime maximumPeriod, GetUsageInfoRequest.SortDirectionEnum orderBy, int pageSize)
            : base(minimumPeriod, maximumPeriod, orderBy, pageSize)
        {
            Granularity = GetUsageInfoRequest.GranularityEnum.Daily;
            if (orderBy == GetUsageInfoRequest.SortDirectionEnum.Ascending)
            {
                PeriodStart = MinimumPeriod;
                PeriodEnd = PeriodStart.AddDays(pageSize) <= MaximumPeriod ? PeriodStart.AddDays(pageSize) : MaximumPeriod;
                if (PeriodEnd != MaximumPeriod)
                {
                    PeriodEnd = PeriodEnd.AddDays(-1);
                }
            }
            else if (orderBy == GetUsageInfoRequest.SortDirectionEnum.Descending)
            {
                PeriodEnd = MaximumPeriod;
                PeriodStart = PeriodEnd.AddDays(-pageSize) >= MinimumPeriod ? PeriodEnd.AddDays(-pageSize) : MinimumPeriod;
                if (PeriodStart != MinimumPeriod)
                {
                    PeriodStart = PeriodStart.AddDays(1);
                };
            }
        }

        /// <summary>
        /// Advances the end by one page, then derives the start back from it: days 1–7 with page
        /// size 7 become 8–14. Near the maximum the end clamps to it and the start is still
        /// measured back a full page. The last page therefore keeps its full length and may overlap
        /// the one before: with maximum day 31, days 22–28 move to 25–31.
        /// </summary>
        public override void MoveToNextPage()
        {
            this.PeriodEnd = PeriodEnd.AddDays(PageSize) <= MaximumPeriod ? PeriodEnd.AddDays(PageSize) : MaximumPeriod;
            this.PeriodStart = PeriodEnd.AddDays(-PageSize) >= MinimumPeriod ? PeriodEnd.AddDays(-PageSize) : MinimumPeriod;
            if (PeriodStart != MinimumPeriod)
            {
                this.PeriodStart = PeriodStart.AddDays(1);
            }
        }

        /// <summary>
        /// Mirror of MoveToNextPage: the start moves back a page and the end is measured forward
        /// from it, so days 8–14 become 1–7.
        /// </summary>
        public override void MoveToPreviousPage()
        {
            this.PeriodStart = PeriodStart.AddDays(-PageSize) >= MinimumPeriod ? PeriodStart.AddDays(-PageSize) : MinimumPeriod;
            this.PeriodEnd = PeriodStart.AddDays(PageSize) <= MaximumPeriod ? PeriodStart.AddDays(PageSize) : MaximumPeriod;
            if (PeriodEnd != MaximumPeriod)
            {
                this.PeriodEnd = PeriodEnd.AddDays(-1);
            }
        }

        /// <summary>
        /// Starts the window at the given day, but not before the minimum. The end is a page later
        /// less one day, or the maximum if that comes first.
        /// </summary>
        public override void AdjustPeriodStart(DateTime periodStart)
        {
            this.PeriodStart = periodStart >= MinimumPeriod ? periodStart : MinimumPeriod;
            this.PeriodEnd = PeriodStart.AddDays(PageSize) <= MaximumPeriod ? PeriodStart.AddDays(PageSize) : MaximumPeriod;
            if (PeriodEnd != MaximumPeriod)
            {
                this.PeriodEnd = PeriodEnd.AddDays(-1);
            }
        }

        public override void AdjustPeriodEnd(DateTime periodEnd)
        {
            this.PeriodEnd = periodEnd <= MaximumPeriod ? periodEnd : MaximumPeriod;
            this.PeriodStart = PeriodEnd.AddDays(-PageSize) >= MinimumPeriod ? PeriodEnd.AddDays(-PageSize) : MinimumPeriod;
            if (PeriodStart != MinimumPeriod)
            {
                this.PeriodStart = PeriodStart.AddDays(1);
            }
        }

        /// <summary>
        /// The base call stores the new minimum first, so the comparison below uses it. The window
        /// is rebuilt from the minimum only when its start now lies before it.
        /// </summary>
        public override void AdjustMinimumPeriod(DateTime minimumPeriod)
        {
            base.AdjustMinimumPeriod(minimumPeriod);
            if (PeriodStart < MinimumPeriod)
            {
                this.PeriodStart = MinimumPeriod;
                this.PeriodEnd = PeriodStart.AddDays(PageSize) <= MaximumPeriod ? PeriodStart.AddDays(PageSize) : MaximumPeriod;
                if (PeriodEnd != MaximumPeriod)
                {
                    this.PeriodEnd = PeriodEnd.AddDays(-1);
                }
            }
        }

        public override void AdjustMaximumPeriod(DateTime maximumPeriod)
        {
            base.AdjustMaximumPeriod(maximumPeriod);
            if (PeriodEnd > MaximumPeriod)
            {
                this.PeriodEnd = MaximumPeriod;
                this.PeriodStart = PeriodEnd.AddDays(-PageSize) >= MinimumPeriod ? PeriodEnd.AddDays(-PageSize) : MinimumPeriod;
                if (PeriodStart != MinimumPeriod)
                {
                    this.PeriodStart = PeriodStart.AddDays(1);
                }
            }
        }

        /// <summary>
        /// Keeps the same bounds, order and page size, then moves the copy's window to start at
        /// periodStart, replacing the placement its constructor made.
        /// </summary>
        public override UsagePeriodPaginator CreateAdjustedCopy(DateTime periodStart)
        {
            var copy = new DayUsagePeriodPaginator(MinimumPeriod, MaximumPeriod, OrderBy, PageSize);
            copy.AdjustPeriodStart(periodStart);
            return copy;
        }
    }
}
