/*
 * Drives a bill comparison screen: after the user profile loads it fetches the account's billing
 * periods, reduces them to one per calendar month, and preselects two of them. OnPeriodChange then
 * asks the consumption service to compare the two selected months. When the reply holds at least
 * two graph entries, it builds a BillComparisonModel and formats its changes into sentences from
 * CurrentItem templates. ShowBillComparison and NoChartMessage switch the screen between chart and
 * message; the profile load, the same-month check and the comparison fetch can each set them.
 * BillingPeriod wraps one month's date and its display label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.ViewModels
{
    public class BillingPeriod
    {
        public DateTime GraphPeriod { get; set; }
        /// <summary>
        /// Label is the abbreviated month name in the current culture followed by the year; the day
        /// and time of GraphPeriod play no part.
        /// </summary>
        public string Description => $"{GraphPeriod.ToString("MMM")} {GraphPeriod.Year}";
    }

    public class CompareYourBillsViewModel : BaseViewModel
    {
        private IConsumptionService consumptionService;
        #region Properties

        private List<BillingPeriod> billingPeriods;

        public List<BillingPeriod> BillingPeriods
        {
            get { return billingPeriods; }
            set { SetProperty(ref billingPeriods, value); }
        }

        /// <summary>
        /// Holds the whole comparison behind the BillComparisonModel property, both months and the
        /// computed changes.
        /// </summary>
        private BillComparisonModel initialMonthConsumption;

        public BillComparisonModel BillComparisonModel
        {
            get { return initialMonthConsumption; }
            set { SetProperty(ref initialMonthConsumption, value); }
        }

        private BillingPeriod selectedInitialPeriod;

        public BillingPeriod SelectedInitialPeriod
        {
            get { return selectedInitialPeriod; }
            // Null assignments are ignored, so a picker that clears its selection cannot leave a
            // period null.
            set { if (value != null) { SetProperty(ref selectedInitialPeriod, value); } }
        }



        private BillingPeriod selectedFinalPeriod;

        public BillingPeriod SelectedFinalPeriod
        {
            get { return selectedFinalPeriod; }
            set { if (value != null) { SetProperty(ref selectedFinalPeriod, value); } }
        }


        #region Binding properties for Bill Comparison

        private string periodAsText;
        public string PeriodAsText
        {
            get => periodAsText;
            set => SetProperty(ref periodAsText, value);
        }

        private string billingCycleFewerDays;

        public string BillingCycleFewerDays
        {
            get => billingCycleFewerDays;
            set => SetProperty(ref billingCycleFewerDays, value);
        }

        private string percentageUsed;

        public string PercentageUsed
        {
            get => percentageUsed;
            set => SetProperty(ref percentageUsed, value);
        }

        private string averageTemperatureComparison;

        public string AverageTemperatureComparison
        {
            get => averageTemperatureComparison;
            set => SetProperty(ref averageTemperatureComparison, value);
        }

        private string temperatureAboveFewerDays;

        public string TemperatureAboveFewerDays
        {
            get => temperatureAboveFewerDays;
            set => SetProperty(ref temperatureAboveFewerDays, value);
        }

        #endregion   

        private List<BillComparisonItemGraphEntry> graphEntries;

        public List<BillComparisonItemGraphEntry> GraphEntries
        {
            get { return graphEntries; }
            set { SetProperty(ref graphEntries, value); }
        }

        private bool hasBillingPeriods;

        public bool HasBillingPeriods
        {
            get { return hasBillingPeriods; }
            set { SetProperty(ref hasBillingPeriods, value); }
        }

        private bool showBillComparison;

        public bool ShowBillComparison
        {
            get => showBillComparison;
            set => SetProperty(ref showBillComparison, value);
        }

        private string noChartMessage;

        public string NoChartMessage
        {
            get => noChartMessage;
            set => SetProperty(ref noChartMessage, value);
        }


        #endregion

        #region Ctrs
        public CompareYourBillsViewModel(ISitecoreService sitecoreService, IConsumptionApi consumptionApi, IConsumptionService consumptionService) : base(sitecoreService)
        {
            this.consumptionService = consumptionService;
        }

        /// <summary>
        /// Needs both selections; with either still null it returns without changing the display.
        /// Dates are compared by day only, and two selections on the same day show the same-cycle
        /// message without calling the service. A null comparison leaves the sentence labels from
        /// any earlier comparison in place, while GetBillComparisonAsync has already set the chart
        /// switch and message.
        /// </summary>
        public async Task OnPeriodChange()
        {
            if (SelectedInitialPeriod == null || SelectedFinalPeriod == null)
            {
                return;
            }

            DateTime firstBillingDate = SelectedInitialPeriod.GraphPeriod;
            DateTime lastBillingDate = SelectedFinalPeriod.GraphPeriod;
            var profile = ProfileService.GetCurrentProfile();

            if (firstBillingDate.Date != lastBillingDate.Date)
            {
                
                BillComparisonModel = await GetBillComparisonAsync(profile.SelectedAccountNumber, profile.SelectedEsiId, firstBillingDate, lastBillingDate);

                if (BillComparisonModel != null)
                {
                    SetBindableProperties();
                }
            }
            else
            {
                NoChartMessage =this.ContentDictionary["COMPARYOURBILLS_SAMEBILLINGCYCLE"];
                ShowBillComparison = false;
            }

            
        }

        #endregion

        #region Intents

        public override async void OnViewLoaded()
        {
            if (this.CurrentItem == null)
            {
                await this.GetSitecoreContentByName(ViewModelName);
            }

            base.OnViewLoaded();
            

        }

        protected async override void OnUserProfileLoaded(UserProfile profile)
        {
            var billingPeriodItems = await GetBillingPeriods(profile.SelectedAccountNumber, profile.SelectedEsiId);

            if (billingPeriodItems == null || !billingPeriodItems.Any())
            {
                NoChartMessage = ContentDictionary["MESSAGECENTERVIEW_NO_HOMECOMARE"];
                ShowBillComparison = false;
            }

            HasBillingPeriods = billingPeriodItems.NotNullOrEmpty();

            if (!HasBillingPeriods)
                return;

            //Group the billingPeriodItems by the Month/Year and get the first item of the group to extract the GraphPeriod.
            var billingPeriodItemsGroups = billingPeriodItems.Where(bp => bp.GraphPeriod.HasValue).GroupBy(bp => new DateTime(bp.GraphPeriod.Value.Year, bp.GraphPeriod.Value.Month, 1));

            var uniqueBillingPeriodItems = new List<BillingPeriodItem>();

            foreach (var billingPeriodItemsGroup in billingPeriodItemsGroups)
            {
                // Keeps the latest-dated item of each month; groups come out in the order their
                // month first appears in the service's list.
                uniqueBillingPeriodItems.Add(billingPeriodItemsGroup.OrderByDescending(bp => bp.GraphPeriod).FirstOrDefault());
            }

            // The picker list is filled before the emptiness check below, so when every item
            // lacked a date it becomes an empty list rather than keeping an older one.
            BillingPeriods = uniqueBillingPeriodItems.ConvertAll(bp => new BillingPeriod
            {
                GraphPeriod = bp.GraphPeriod.GetValueOrDefault(DateTime.Today),
            });

            if (uniqueBillingPeriodItems == null || !uniqueBillingPeriodItems.Any())
            {
                NoChartMessage = ContentDictionary["MESSAGECENTERVIEW_NO_HOMECOMARE"];
                ShowBillComparison = false;
                return;
            }


            // The initial selection is the newest month. The final selection takes position 1 of
            // the unsorted list, so it is the second month in service order, which may differ from
            // the second newest; with only one month both selections get the same date, and
            // OnPeriodChange then shows the same-cycle message.
            var sortedList = uniqueBillingPeriodItems.OrderByDescending(x => x.GraphPeriod.GetValueOrDefault(DateTime.Today));

            var initialPeriod = sortedList.First();
            var finalPeriod = uniqueBillingPeriodItems.ElementAtOrDefault(1) ?? initialPeriod;

            // Only dated items reach this point, so the DateTime.Today fallbacks do not apply.
            SelectedInitialPeriod = new BillingPeriod
            {
                GraphPeriod = initialPeriod.GraphPeriod.GetValueOrDefault(DateTime.Today),
            };

            SelectedFinalPeriod = new BillingPeriod
            {
                GraphPeriod = finalPeriod.GraphPeriod.GetValueOrDefault(DateTime.Today),
            };
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Turns an empty or failed call into an empty list, so callers see no data rather than an
        /// error; otherwise the service's list is returned unchanged.
        /// </summary>
        private async Task<List<BillingPeriodItem>> GetBillingPeriods(string accountNumber, string esiId)
        {
            var result = await consumptionService.CallAsync(svc => svc.GetBillingPeriods(accountNumber, esiId));

            if (result.IsEmpty || result.HasError)
            {
                return Enumerable.Empty<BillingPeriodItem>().ToList();
            }

            return result.Response;
        }


        /// <summary>
        /// Sets ShowBillComparison and NoChartMessage before returning, so callers need not touch
        /// them. The comparison is shown only when the call has no error and returns at least two
        /// graph entries; otherwise the no-data message is set and null is returned. Only the first
        /// two entries are mapped: the first becomes InitialPeriod and the second FinalPeriod.
        /// </summary>
        private async Task<BillComparisonModel> GetBillComparisonAsync(string accountNumber, string esiId, DateTime firstBillingDate, DateTime finalBillingDate)
        {
            var apiResult = await consumptionService.CallAsync(api => api.GetBillingPeriodComparison(accountNumber, esiId, firstBillingDate, finalBillingDate));
            var response = apiResult?.Response;

            // Check for good response.
            ShowBillComparison = response?.GraphEntries != null && !apiResult.HasError && response?.GraphEntries.Count >= 2;
            NoChartMessage = ShowBillComparison ? string.Empty : ContentDictionary["MESSAGECENTERVIEW_NO_HOMECOMARE"];

            if (!ShowBillComparison)
            {
                return null;
            }

            // GraphEntries receives the full list, including any entries past the two mapped
            // below.
            GraphEntries = response.GraphEntries;

            // The data has been validated with the logic above.
            var first = response.GraphEntries.ElementAt(0);
            var final = response.GraphEntries.ElementAt(1);

            // GraphPeriod and TotalUsage are read with .Value, so an entry missing either throws
            // InvalidOperationException; the other fields fall back to zero.
            return new BillComparisonModel
            {
                InitialPeriod = new MonthConsumptionModel
                {
                    Period = first.GraphPeriod.Value,
                    KWh = first.TotalUsage.Value,
                    Charges = first.TotalCharges.GetValueOrDefault(),
                    DaysInBillingCycle = first.DaysInBillingCycle.GetValueOrDefault(),
                    AverageOutdoorTemperature = first.AvgOutdoorTemperature.GetValueOrDefault(),
                    HighTemperaturesDays = first.HighTemperatureDayCount.GetValueOrDefault(),
                    LowTemperaturesDays = first.LowTemperatureDayCount.GetValueOrDefault(),
                },

                FinalPeriod = new MonthConsumptionModel
                {
                    Period = final.GraphPeriod.Value,
                    KWh = final.TotalUsage.Value,
                    Charges = final.TotalCharges.GetValueOrDefault(),
                    DaysInBillingCycle = final.DaysInBillingCycle.GetValueOrDefault(),
                    AverageOutdoorTemperature = final.AvgOutdoorTemperature.GetValueOrDefault(),
                    HighTemperaturesDays = final.HighTemperatureDayCount.GetValueOrDefault(),
                    LowTemperaturesDays = final.LowTemperatureDayCount.GetValueOrDefault(),
                },

                BillingDaysChange = response.BillingDaysChange.GetValueOrDefault(),
                UsageChangePercent = response.UsageChangePercent.GetValueOrDefault(),
                AverageTemperatureChange = response.AverageTemperatureChange.GetValueOrDefault(),
                DisplayAverageTemperatureChange = response.DisplayAverageTemperatureChange.GetValueOrDefault(),
                HighTemperatureDaysChange = response.HighTemperatureDaysChange.GetValueOrDefault()
            };
        }


        /// <summary>
        /// Fills the four sentence properties from CurrentItem templates; each pair picks its
        /// template by sign, with zero going to the additional, more-used or hotter branch.
        /// Negative changes are negated so the templates receive a positive number. When a template
        /// key is missing, that property keeps the text from an earlier comparison.
        /// </summary>
        private void SetBindableProperties()
        {
            if (SelectedInitialPeriod == null)
            {
                return;
            }

            if (CurrentItem.ContainsKey("CompareYourBillsPeriod"))
            {
                PeriodAsText = string.Format(CurrentItem["CompareYourBillsPeriod"], SelectedInitialPeriod.Description, SelectedFinalPeriod.Description);
            }

            if (CurrentItem.ContainsKey("CompareYourBillsFewerCycle") && BillComparisonModel?.BillingDaysChange < 0)
            {
                // Example: a BillingDaysChange of -3 is negated to 3 and fills the fewer-days
                // template.
                BillingCycleFewerDays = string.Format(CurrentItem["CompareYourBillsFewerCycle"], -1 * BillComparisonModel.BillingDaysChange);
            }
            else if (CurrentItem.ContainsKey("CompareYourBillsAdditionalCycle") && BillComparisonModel.BillingDaysChange >= 0)
            {
                BillingCycleFewerDays = string.Format(CurrentItem["CompareYourBillsAdditionalCycle"], BillComparisonModel.BillingDaysChange);
            }

            // UsageChangePercent is scaled by 100 and rounded, so -0.125 gives 12.5, which
            // Math.Round takes to 12 under its default round-to-even rule, shown as "12%".
            if (CurrentItem.ContainsKey("CompareYourBillsLessPercentageUsed") && BillComparisonModel.UsageChangePercent < 0)
            {
                var percentageNumber = $"{Math.Round(-100 * BillComparisonModel.UsageChangePercent):0.##}";
                percentageNumber = $"{percentageNumber}%";
                PercentageUsed = string.Format(CurrentItem["CompareYourBillsLessPercentageUsed"], percentageNumber);
            }
            else if (CurrentItem.ContainsKey("CompareYourBillsMorePercentageUsed") && BillComparisonModel.UsageChangePercent >= 0)
            {
                // This branch hands over the number without a percent sign, unlike the branch
                // above.
                var percentageNumber = $"{Math.Round(100 * BillComparisonModel.UsageChangePercent):0.##}";
                PercentageUsed = string.Format(CurrentItem["CompareYourBillsMorePercentageUsed"], percentageNumber);
            }

            // Temperature changes are rounded first and only then negated: -2.6 rounds to -3 and
            // is shown as "3°". The "0.##" format has no decimals left to show after rounding.
            if (CurrentItem.ContainsKey("CompareYourBillsAvgTempCooler") && BillComparisonModel.AverageTemperatureChange < 0)
            {
                var percentageNumber = $"{-1 * Math.Round(BillComparisonModel.AverageTemperatureChange):0.##}";
                percentageNumber = $"{percentageNumber}°";
                AverageTemperatureComparison = string.Format(CurrentItem["CompareYourBillsAvgTempCooler"], percentageNumber);
            }
            else if (CurrentItem.ContainsKey("CompareYourBillsAvgTempHot") && BillComparisonModel.AverageTemperatureChange >= 0)
            {
                var percentageNumber = $"{Math.Round(BillComparisonModel.AverageTemperatureChange):0.##}";
                percentageNumber = $"{percentageNumber}°";
                AverageTemperatureComparison = string.Format(CurrentItem["CompareYourBillsAvgTempHot"], percentageNumber);
            }

            // High-temperature day changes follow the same sign rule as billing days, so -2 is
            // shown as 2 in the fewer-days template.
            if (CurrentItem.ContainsKey("CompareYourBillsFewerTemp") && BillComparisonModel.HighTemperatureDaysChange < 0)
            {
                TemperatureAboveFewerDays = string.Format(CurrentItem["CompareYourBillsFewerTemp"], -1 * BillComparisonModel.HighTemperatureDaysChange);
            }
            else if (CurrentItem.ContainsKey("CompareYourBillsAdditionalTemp") && BillComparisonModel.HighTemperatureDaysChange >= 0)
            {
                TemperatureAboveFewerDays = string.Format(CurrentItem["CompareYourBillsAdditionalTemp"], BillComparisonModel.HighTemperatureDaysChange);
            }


        }


        #endregion
    }


}
