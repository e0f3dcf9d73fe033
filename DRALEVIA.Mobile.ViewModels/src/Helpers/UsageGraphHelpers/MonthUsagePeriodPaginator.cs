/*
 * Moves a window of monthly usage between MinimumPeriod and MaximumPeriod, PageSize months long
 * and counted inclusively. Every operation sets one edge, clamps it to its bound, and derives the
 * other edge a page of months away, trimming one month unless it lands on a bound. The base class
 * supplies the bounds and the next/previous checks, and this class supplies the month arithmetic
 * and the label.
 */
using DRALEVIA.Services.Client.Models;
using System;

namespace DRALEVIA.Mobile.ViewModels.Helpers.UsageGraphHelpers
{
    public class MonthUsagePeriodPaginator : UsagePeriodPaginator
    {
        /// <summary>
        /// Shows both edges as abbreviated month and year, "Mon Year - Mon Year", using the current
        /// culture's month names.
        /// </summary>
        public override string PeriodAsText
        {
            get
            {
                return string.Format("{0} {1} - {2} {3}", new object[]{PeriodStart.ToString("MMM"), PeriodStart.Year, PeriodEnd.ToString("MMM"), PeriodEnd.Year});
            }
        }

        /// <summary>
        /// The comparisons use the constructor parameters, which the base constructor has just
        /// copied into the bound properties, so they match. Example with page size 12, ascending:
        /// the end is the start plus 12 months, trimmed back one, so 12 monthly points inclusive.
        /// </summary>
        public MonthUsagePeriodPaginator(DateTime minimumPeriod, DateTime maximumPeriod, GetUsageInfoRequest.SortDirectionEnum orderBy, int pageSize)
            : base(minimumPeriod, maximumPeriod, orderBy, pageSize)
        {
            Granularity = GetUsageInfoRequest.GranularityEnum.Monthly;
            if (orderBy == GetUsageInfoRequest.SortDirectionEnum.Ascending)
            {
                PeriodStart = MinimumPeriod;
                PeriodEnd = PeriodStart.AddMonths(pageSize) <= maximumPeriod ? PeriodStart.AddMonths(pageSize) : maximumPeriod;
                if (PeriodEnd != MaximumPeriod)
                {
                    PeriodEnd = PeriodEnd.AddMonths(-1);
                }
            }
            else if (orderBy == GetUsageInfoRequest.SortDirectionEnum.Descending)
            {
                PeriodEnd = MaximumPeriod;
                PeriodStart = PeriodEnd.AddMonths(-pageSize) >= minimumPeriod ? PeriodEnd.AddMonths(-pageSize) : minimumPeriod;
                if (PeriodStart != MinimumPeriod)
                {
                    PeriodStart = PeriodStart.AddMonths(1);
                };
            }
        }

        /// <summary>
        /// AddMonths keeps the day of the month where it can and otherwise clamps it to the month's
        /// last day. An edge on day 31 can therefore shift to an earlier day after a move, and it
        /// stays there on later moves.
        /// </summary>
        public override void MoveToNextPage()
        {
            this.PeriodEnd = PeriodEnd.AddMonths(PageSize) <= MaximumPeriod ? PeriodEnd.AddMonths(PageSize) : MaximumPeriod;
            this.PeriodStart = PeriodEnd.AddMonths(-PageSize) >= MinimumPeriod ? PeriodEnd.AddMonths(-PageSize) : MinimumPeriod;
            if (PeriodStart != MinimumPeriod)
            {
                this.PeriodStart = PeriodStart.AddMonths(1);
            }
        }

        /// <summary>
        /// Mirror of MoveToNextPage: the start moves back a page, clamped at the minimum, and the
        /// end is measured forward from it less one month.
        /// </summary>
        public override void MoveToPreviousPage()
        {
            this.PeriodStart = PeriodStart.AddMonths(-PageSize) >= MinimumPeriod ? PeriodStart.AddMonths(-PageSize) : MinimumPeriod;
            this.PeriodEnd = PeriodStart.AddMonths(PageSize) <= MaximumPeriod ? PeriodStart.AddMonths(PageSize) : MaximumPeriod;
            if (PeriodEnd != MaximumPeriod)
            {
                this.PeriodEnd = PeriodEnd.AddMonths(-1);
            }
        }

        /// <summary>
        /// Starts the window at the given month, not before the minimum. The end is PageSize months
        /// later less one, or the maximum if that comes first.
        /// </summary>
        public override void AdjustPeriodStart(DateTime periodStart)
        {
            this.PeriodStart = periodStart >= MinimumPeriod ? periodStart : MinimumPeriod;
            this.PeriodEnd = PeriodStart.AddMonths(PageSize) <= MaximumPeriod ? PeriodStart.AddMonths(PageSize) : MaximumPeriod;
            if (PeriodEnd != MaximumPeriod)
            {
                this.PeriodEnd = PeriodEnd.AddMonths(-1);
            }
        }

        public override void AdjustPeriodEnd(DateTime periodEnd)
        {
            this.PeriodEnd = periodEnd <= MaximumPeriod ? periodEnd : MaximumPeriod;
            this.PeriodStart = PeriodEnd.AddMonths(-PageSize) >= MinimumPeriod ? PeriodEnd.AddMonths(-PageSize) : MinimumPeriod;
            if (PeriodStart != MinimumPeriod)
            {
                this.PeriodStart = PeriodStart.AddMonths(1);
            }
        }

        /// <summary>
        /// The new minimum is stored first; the window is rebuilt only when its start now falls
        /// before it.
        /// </summary>
        public override void AdjustMinimumPeriod(DateTime minimumPeriod)
        {
            base.AdjustMinimumPeriod(minimumPeriod);
            if (PeriodStart < MinimumPeriod)
            {
                this.PeriodStart = MinimumPeriod;
                this.PeriodEnd = PeriodStart.AddMonths(PageSize) <= MaximumPeriod ? PeriodStart.AddMonths(PageSize) : MaximumPeriod;
                if (PeriodEnd != MaximumPeriod)
                {
                    this.PeriodEnd = PeriodEnd.AddMonths(-1);
                }
            }
        }

        public override void AdjustMaximumPeriod(DateTime maximumPeriod)
        {
            base.AdjustMaximumPeriod(maximumPeriod);
            if (PeriodEnd > MaximumPeriod)
            {
                this.PeriodEnd = MaximumPeriod;
                this.PeriodStart = PeriodEnd.AddMonths(-PageSize) >= MinimumPeriod ? PeriodEnd.AddMonths(-PageSize) : MinimumPeriod;
                if (PeriodStart != MinimumPeriod)
                {
                    this.PeriodStart = PeriodStart.AddMonths(1);
                }
            }
        }

        /// <summary>
        /// Like the hourly version, the copy treats periodStart as its minimum, and its OrderBy
        /// decides whether the window starts there or ends at the maximum.
        /// </summary>
        public override UsagePeriodPaginator CreateAdjustedCopy(DateTime periodStart)
        {
            return new MonthUsagePeriodPaginator(periodStart, MaximumPeriod, OrderBy, PageSize);
        }
    }
}
