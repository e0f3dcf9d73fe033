/*
 * Abstract base for windowed paging over usage data. It holds the allowed bounds, sort order, page
 * size and the current inclusive window from PeriodStart to PeriodEnd, while subclasses move the
 * window in their own time unit. HasNextPage and HasPreviousPage compare the window edges with the
 * bounds, and AdjustPageSize re-anchors the window through the subclass adjusters, using the edge
 * its order starts from.
 */
using DRALEVIA.Services.Client.Models;
using System;

namespace DRALEVIA.Mobile.ViewModels.Helpers.UsageGraphHelpers
{
    public abstract class UsagePeriodPaginator
    {
        public abstract string PeriodAsText
        {
            get;
        }

        public DateTime MinimumPeriod
        {
            get;
            protected set;
        }

        public DateTime MaximumPeriod
        {
            get;
            protected set;
        }

        public GetUsageInfoRequest.GranularityEnum Granularity
        {
            get;
            protected set;
        }

        public GetUsageInfoRequest.SortDirectionEnum OrderBy
        {
            get;
            private set;
        }

        public int PageSize
        {
            get;
            private set;
        }

        /// <summary>
        /// Inclusive edges of the current window; only subclasses set them.
        /// </summary>
        public System.DateTime PeriodStart
        {
            get;
            protected set;
        }

        public System.DateTime PeriodEnd
        {
            get;
            protected set;
        }

        /// <summary>
        /// True while the window's end lies before the maximum. A page clamped to the maximum makes
        /// it false.
        /// </summary>
        public bool HasNextPage
        {
            get
            {
                return PeriodEnd < MaximumPeriod;
            }
        }

        /// <summary>
        /// True while the window's start lies after the minimum.
        /// </summary>
        public bool HasPreviousPage
        {
            get
            {
                return PeriodStart > MinimumPeriod;
            }
        }

        /// <summary>
        /// Stores only the fixed settings. Granularity and the window keep default values until a
        /// subclass constructor sets them, and the subclass constructors shown place the window
        /// only for ascending or descending order.
        /// </summary>
        public UsagePeriodPaginator(DateTime minimumPeriod, DateTime maximumPeriod, GetUsageInfoRequest.SortDirectionEnum orderBy, int pageSize)
        {
            OrderBy = orderBy;
            PageSize = pageSize;
            MinimumPeriod = minimumPeriod;
            MaximumPeriod = maximumPeriod;
        }

        public abstract void MoveToNextPage();

        public abstract void MoveToPreviousPage();

        /// <summary>
        /// Subclass overrides call this first, then pull the window inside the new bound.
        /// </summary>
        public virtual void AdjustMinimumPeriod(DateTime minimumPeriod)
        {
            MinimumPeriod = minimumPeriod;
        }

        public virtual void AdjustMaximumPeriod(DateTime maximumPeriod)
        {
            MaximumPeriod = maximumPeriod;
        }

        /// <summary>
        /// Ascending order keeps PeriodStart and recomputes the end; descending order keeps
        /// PeriodEnd and recomputes the start. Example: a day paginator showing days 1–7 in
        /// ascending order and given page size 14 shows days 1–14.
        /// </summary>
        public void AdjustPageSize(int pageSize)
        {
            this.PageSize = pageSize;
            if (OrderBy == GetUsageInfoRequest.SortDirectionEnum.Ascending)
            {
                AdjustPeriodStart(PeriodStart);
                return;
            }
            if (OrderBy == GetUsageInfoRequest.SortDirectionEnum.Descending)
            {
                AdjustPeriodEnd(PeriodEnd);
            }
        }

        /// <summary>
        /// Returns a new paginator of the same kind positioned at periodStart; each subclass
        /// decides whether that date also becomes the new minimum.
        /// </summary>
        public abstract UsagePeriodPaginator CreateAdjustedCopy(DateTime periodStart);

        public abstract void AdjustPeriodStart(DateTime periodStart);

        public abstract void AdjustPeriodEnd(DateTime periodEnd);
    }
}
