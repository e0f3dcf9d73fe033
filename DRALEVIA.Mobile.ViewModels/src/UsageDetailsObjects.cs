/*
 * Holds plain data classes for usage periods and their grouped chart entries, plus
 * GranularityLookupDictionary. That class is a two-way lookup between GranularityEnum values and
 * display text. It is kept as a list, and Add lets each granularity and each text appear once,
 * with texts compared case-insensitively. Lookups in either direction throw
 * InvalidOperationException when nothing matches, instead of returning a default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Services.Client.Models;
using static DRALEVIA.Services.Client.Models.GetUsageInfoRequest;

namespace DRALEVIA.Mobile.ViewModels
{
    public class UsageDetails
    {
        public Guid Id { get; set; }
        public DateTime Period { get; set; }
        public string PeriodAsText { get; set; }
        public string DetailedPeriodAsText { get; set; }
        public DateTime PeriodStart { get; set; }
        public DateTime PeriodEnd { get; set; }
        public double TotalValue { get; set; }
        public double TotalCost { get; set; }
        public double TotalUsage { get; set; }
        public double LowTemperature { get; set; }
        public double AverageTemperature { get; set; }
        public double HighTemperature { get; set; }
        public bool IsEstimated { get; set; }
        /// <summary>
        /// Neither list is set here, so both stay null until a caller assigns them.
        /// </summary>
        public List<UsageLineItem> UsageLineItems { get; set; }
        public List<UsageLineItem> TooltipLineItems { get; set; }

        public double NYMEX { get; set; }
    }

    public class UsageDetailsGroupedLineItem
    {
        public string CategoryLabel { get; set; }
        public double ActualPortion { get; set; }
        public string Color { get; set; }
        public int? Index { get; set; }
        public UsageDetails UsageDetails { get; set; }
    }

    /// <summary>
    /// Texts are matched with OrdinalIgnoreCase, so "Daily" and "DAILY" count as the same key for
    /// both Add and lookup.
    /// </summary>
    public class GranularityLookupDictionary
    {
        public GranularityLookupDictionary()
        {
            Granularities = new List<GranularityInfo>();
        }

        public List<GranularityInfo> Granularities { get; set; }

        public bool IsEmpty => Granularities.NullOrEmpty();

        /// <summary>
        /// Both indexers only forward to the Get methods, so they throw on a missing entry just as
        /// those do.
        /// </summary>
        public GranularityEnum this[string text]
        {
            get { return GetGranularityByText(text); }
        }

        public string this[GranularityEnum granularity]
        {
            get { return GetTextByGranularity(granularity); }
        }

        public List<string> GetTextList()
        {
            return Granularities.Select(info => info.Text).ToList();
        }

        public void Add(GranularityEnum granularity, string text)
        {
            // A clash on either side rejects the pair. For example, after Add(A, "Daily"), both
            // Add(A, "Weekly") and Add(B, "daily") throw.
            if (Granularities.Exists(i => i.Granularity == granularity || i.Text.Equals(text, StringComparison.OrdinalIgnoreCase)))
            {
                throw new InvalidOperationException("The granularity or text already exists");
            }

            var newInfo = new GranularityInfo()
            {
                Granularity = granularity,
                Text = text
            };

            Granularities.Add(newInfo);
        }

        public GranularityEnum GetGranularityByText(string text)
        {
            // Find returns the first match in insertion order. A null text never equals a stored
            // text, so it ends in the exception below.
            GranularityInfo info = Granularities.Find(info => info.Text.Equals(text, StringComparison.OrdinalIgnoreCase));

            if (info == null)
            {
                throw new InvalidOperationException("The text does not exist in the dictionary");
            }

            return info.Granularity;
        }

        public string GetTextByGranularity(GranularityEnum granularity)
        {
            GranularityInfo info = Granularities.Find(info => info.Granularity == granularity);

            if (info == null)
            {
                throw new InvalidOperationException("The granularity does not exist in the dictionary");
            }

            // Add accepts a null text, and an entry added that way is returned here as an empty
            // string instead of null.
            return info.Text ?? string.Empty;
        }
    }
}
