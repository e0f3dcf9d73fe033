/*
 * Loads a usage forecast for the selected account and exposes it as formatted, bindable text for a
 * dashboard usage graph. When the view loads, the content item that supplies the label format
 * strings is fetched, unless it is already present. When a user profile arrives, the forecast is
 * requested through the consumption service. A null forecast only raises the no-data flag.
 * Otherwise the billing-cycle text, the progress percentage, the week-over-week comparison and the
 * projected cost and usage values are all derived from the one response.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Core.SitecoreItemViewModels;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Mobile.ViewModels.Helpers;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Every property setter goes through SetProperty so that bound views refresh; the values are
    /// filled only by OnUserProfileLoaded.
    /// </summary>
    public class AccountDashboardUsageGraphViewModel : BaseViewModel
    {
        #region Properties

        private string _weeklyTotalCost;

        public string WeeklyTotalCost
        {
            get { return _weeklyTotalCost; }
            set { SetProperty(ref _weeklyTotalCost, value); }
        }

        private string _weekOverWeekDifference;

        public string WeekOverWeekDifference
        {
            get { return _weekOverWeekDifference; }
            set { SetProperty(ref _weekOverWeekDifference, value); }
        }

        private bool _isWeekOverWeekDifferenceHigh;

        public bool IsWeekOverWeekDifferenceHigh
        {
            get { return _isWeekOverWeekDifferenceHigh; }
            set { SetProperty(ref _isWeekOverWeekDifferenceHigh, value); }
        }

        private string _previousWeekTotalCost;

        public string PreviousWeekTotalCost
        {
            get { return _previousWeekTotalCost; }
            set { SetProperty(ref _previousWeekTotalCost, value); }
        }

        private string _weeklyTotalUsage;

        public string WeeklyTotalUsage
        {
            get { return _weeklyTotalUsage; }
            set { SetProperty(ref _weeklyTotalUsage, value); }
        }

        private string _previousWeekTotalUsage;

        public string PreviousWeekTotalUsage
        {
            get { return _previousWeekTotalUsage; }
            set { SetProperty(ref _previousWeekTotalUsage, value); }
        }

        private string _currentCost;

        public string CurrentCost
        {
            get { return _currentCost; }
            set { SetProperty(ref _currentCost, value); }
        }

        private string _currentUsage;

        public string CurrentUsage
        {
            get { return _currentUsage; }
            set { SetProperty(ref _currentUsage, value); }
        }

        private string _projectedLowUsage;

        public string ProjectedLowUsage
        {
            get { return _projectedLowUsage; }
            set { SetProperty(ref _projectedLowUsage, value); }
        }

        private string _projectedHighUsage;

        public string ProjectedHighUsage
        {
            get { return _projectedHighUsage; }
            set { SetProperty(ref _projectedHighUsage, value); }
        }

        private string _projectedLowCost;

        public string ProjectedLowCost
        {
            get { return _projectedLowCost; }
            set { SetProperty(ref _projectedLowCost, value); }
        }

        private string _projectedHighCost;

        public string ProjectedHighCost
        {
            get { return _projectedHighCost; }
            set { SetProperty(ref _projectedHighCost, value); }
        }

        private string _billTotalIntegerPart;

        public string BillTotalIntegerPart
        {
            get { return _billTotalIntegerPart; }
            set { SetProperty(ref _billTotalIntegerPart, value); }
        }

        /// <summary>
        /// Share of the billing period already elapsed, as a whole number from the elapsed and
        /// remaining day counts; it keeps its previous value when the period spans zero whole days.
        /// </summary>
        private int _billingPeriodPercent;

        public int BillingPeriodPercent
        {
            get { return _billingPeriodPercent; }
            set { SetProperty(ref _billingPeriodPercent, value); }
        }

        private ObservableCollection<string> _dateRange;

        public ObservableCollection<string> DateRange
        {
            get { return _dateRange; }
            set { SetProperty(ref _dateRange, value); }
        }

        private string _billTotalDecimalPart;

        public string BillTotalDecimalPart
        {
            get { return _billTotalDecimalPart; }
            set { SetProperty(ref _billTotalDecimalPart, value); }
        }

        /// <summary>
        /// Raw total forecast usage as a number, unlike the other usage values, which are stored as
        /// formatted label text.
        /// </summary>
        private double _kWh;

        public double KWh
        {
            get
            {
                return _kWh;
            }
            set
            {
                SetProperty(ref _kWh, value);
            }
        }

        private string _currentBillingCycle;

        public string CurrentBillingCycle
        {
            get { return _currentBillingCycle; }
            set { SetProperty(ref _currentBillingCycle, value); }
        }

        private string _periodName;

        public string PeriodName
        {
            get { return _periodName; }
            set { SetProperty(ref _periodName, value); }
        }

        private string _forecastperiodName;

        public string ForecastPeriodName
        {
            get { return _forecastperiodName; }
            set { SetProperty(ref _forecastperiodName, value); }
        }

        private bool _displayUsageGraph;

        public bool DisplayUsageGraph
        {
            get { return _displayUsageGraph; }
            set { SetProperty(ref _displayUsageGraph, value); }
        }

        private string _billingCycleDate;

        public string BillingCycleDate
        {
            get { return _billingCycleDate; }
            set { SetProperty(ref _billingCycleDate, value); }
        }

        private string _billingStartDate;

        public string BillingStartDate
        {
            get { return _billingStartDate; }
            set { SetProperty(ref _billingStartDate, value); }
        }

        private string _previousWeekDates;

        public string PreviousWeekDates
        {
            get { return _previousWeekDates; }
            set { SetProperty(ref _previousWeekDates, value); }
        }

        private string _currentWeekDates;

        public string CurrentWeekDates
        {
            get { return _currentWeekDates; }
            set { SetProperty(ref _currentWeekDates, value); }
        }

        private string _sliderToolTipDate;

        public string SliderToolTipDate
        {
            get { return _sliderToolTipDate; }
            set { SetProperty(ref _sliderToolTipDate, value); }
        }

        private string _billingEndDate;

        public string BillingEndDate
        {
            get { return _billingEndDate; }
            set { SetProperty(ref _billingEndDate, value); }
        }

        private bool _showProgress;

        public bool ShowProgress
        {
            get { return _showProgress; }
            set { SetProperty(ref _showProgress, value); }
        }

        private bool _showNoUsageForecastData;

        public bool ShowNoUsageForecastData
        {
            get { return _showNoUsageForecastData; }
            set { SetProperty(ref _showNoUsageForecastData, value); }
        }

        public CustomDelegateCommand ViewMoreDetailsCommand { get; set; }

        private IConsumptionService ConsumptionService { get; set; }

        #endregion Properties

        /// <summary>
        /// Error display is switched off here; forecast failures are logged through
        /// ExceptionsManager rather than shown to the user.
        /// </summary>
        public AccountDashboardUsageGraphViewModel(IConsumptionService consumptionService, ISitecoreService sitecoreService) : base(sitecoreService)
        {
            DisplayErrors = false;
            ConsumptionService = consumptionService;
            ViewMoreDetailsCommand = new CustomDelegateCommand(OnViewMoreDetailsCommand);
        }

        private async void OnViewMoreDetailsCommand()
        {
            await NavigateAsync("MyEnergyDashboardPage");
        }

        /// <summary>
        /// Fills every forecast property from one service call inside PerformBusyActionAsync; being
        /// async void, all failures must be caught here, since none can reach the caller.
        /// </summary>
        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            try
            {
                // The flag is reset before each load so that a previous empty result does not hide
                // new data.
                ShowNoUsageForecastData = false;
                await PerformBusyActionAsync(async () =>
                {
                    var forecastResponse = await GetForecastInfo(profile.SelectedAccountNumber, profile.SelectedEsiId, profile.PartnerNumber);
                    if (forecastResponse != null)
                    {
                        var totalForecastCost = Convert.ToDecimal(forecastResponse.TotalForecastCost);
                        // A missing or negative DaysLeft is treated as 0, so the cycle label and
                        // the percent never count negative remaining days.
                        var daysLeft = (forecastResponse.DaysLeft == null || forecastResponse.DaysLeft < 0) ? 0 : forecastResponse.DaysLeft;

                        if (forecastResponse.PeriodEnd != null)
                        {
                            if (forecastResponse.PeriodEnd > DateTime.Now)
                            {
                                var daysDiff = forecastResponse.PeriodEnd.Value.Subtract(DateTime.Now);
                                // TimeSpan.Days drops the partial day, so one is added back
                                // whenever at least a whole day remains; an end 3 days 5 hours
                                // away shows 4, and one 10 hours away shows 0.
                                BillingCycleDate = string.Format(CurrentItem["LabelBillingCycleEnding"], (daysDiff.Days > 0 ? daysDiff.Days + 1 : daysDiff.Days), string.Format("{0:MM/dd/yy}", forecastResponse.PeriodEnd.Value));
                            }
                            else
                            {
                                // Once the period end has passed, a different label is used that
                                // takes only the end date.
                                BillingCycleDate = string.Format(CurrentItem["LabelBillingCycleExceedMsg"], string.Format("{0:MM/dd/yy}", forecastResponse.PeriodEnd.Value));
                            }
                        }

                        // The progress bar and its start and end dates need both period bounds, so
                        // ShowProgress is false if either bound is missing.
                        ShowProgress = (forecastResponse.PeriodStart != null && forecastResponse.PeriodEnd != null);
                        if (ShowProgress)
                        {
                            var daysDiff = forecastResponse.PeriodEnd.Value.Subtract(forecastResponse.PeriodStart.Value);

                            if (daysDiff.Days > 0)
                            {
                                // Example: a 30-day period with 12 days left gives (30 - 12) / 30
                                // * 100 = 60; the Days > 0 guard prevents division by zero on a
                                // same-day period.
                                BillingPeriodPercent = Convert.ToInt32((double)(daysDiff.Days - daysLeft.GetValueOrDefault(0)) / daysDiff.Days * 100);
                            }

                            BillingStartDate = forecastResponse.PeriodStart.Value.ToString("MM/dd/y");
                            BillingEndDate = forecastResponse.PeriodEnd.Value.ToString("MM/dd/y");
                        }

                        // Equal weekly costs count as not higher, so they select the "less" label
                        // with a difference of 0.00.
                        IsWeekOverWeekDifferenceHigh = forecastResponse.WeeklyTotalCost > forecastResponse.PreviousWeekTotalCost;

                        // The larger cost is always subtracted from the smaller, so the difference
                        // is never negative and the direction comes only from the More/Less label;
                        // for 45.50 this week against 40.25 the result is 5.25.
                        var weekDifference = Convert.ToDecimal(IsWeekOverWeekDifferenceHigh ? forecastResponse.WeeklyTotalCost - forecastResponse.PreviousWeekTotalCost : forecastResponse.PreviousWeekTotalCost - forecastResponse.WeeklyTotalCost);

                        // "N" formats with group separators and the current culture's default of
                        // two decimals.
                        var weekDifferenceText = Math.Round(weekDifference, 2).ToString("N");
                        var labelHighLow = IsWeekOverWeekDifferenceHigh ? CurrentItem["LabelMoreText"] : CurrentItem["LabelLessText"];

                        // Both ranges are seven days ending two days before today: the current
                        // week runs from 8 to 2 days back, and the previous week from 15 to 9 days
                        // back.
                        PreviousWeekDates = string.Format(CurrentItem["LabelPreviousWeekDates"], DateTime.Today.AddDays(-15).ToString("MM/dd/y"), DateTime.Today.AddDays(-9).ToString("MM/dd/y"));
                        CurrentWeekDates = string.Format(CurrentItem["LabelCurrentWeekDates"], DateTime.Today.AddDays(-8).ToString("MM/dd/y"), DateTime.Today.AddDays(-2).ToString("MM/dd/y"));
                        // Both period names use the full name of the current month, not a month
                        // taken from the forecast period.
                        ForecastPeriodName = string.Format(CurrentItem["LabelForecastPeriodName"], DateTime.Now.ToString("MMMM"));
                        PeriodName = string.Format(CurrentItem["LabelPeriod"], DateTime.Now.ToString("MMMM"));
                        WeeklyTotalCost = Convert.ToDecimal(forecastResponse.WeeklyTotalCost).ToString("N");
                        // The weekly usage values are passed through the
                        // LabelPreviousWeekTotalUsage format, so both share one template; missing
                        // usage is shown as 0.
                        WeeklyTotalUsage = string.Format(CurrentItem["LabelPreviousWeekTotalUsage"], forecastResponse.WeeklyTotalUsage.GetValueOrDefault(0).ToString("N0"));
                        PreviousWeekTotalCost = Convert.ToDecimal(forecastResponse.PreviousWeekTotalCost).ToString("N");
                        PreviousWeekTotalUsage = string.Format(CurrentItem["LabelPreviousWeekTotalUsage"], forecastResponse.PreviousWeekTotalUsage.GetValueOrDefault(0).ToString("N0"));
                        WeekOverWeekDifference = string.Format(CurrentItem["LabelWeekOverWeekDifference"], weekDifferenceText, labelHighLow);
                        CurrentCost = Convert.ToDecimal(forecastResponse.CurrentForecastCost).ToString("N");
                        // Unlike the other usage values, the current usage is passed to the format
                        // string without a null default or "N0" formatting.
                        CurrentUsage = string.Format(CurrentItem["LabelCurrentUsage"], forecastResponse.CurrentForecastUsage);
                        ProjectedLowUsage = string.Format(CurrentItem["LabelProjectedLowUsage"], forecastResponse.UsageForecastLow.GetValueOrDefault(0).ToString("N0"));
                        ProjectedHighUsage = string.Format(CurrentItem["LabelProjectedHighUsage"], forecastResponse.UsageForecastHigh.GetValueOrDefault(0).ToString("N0"));
                        // Projected costs are rounded to whole units with "N0", while the weekly
                        // and current costs keep decimals.
                        ProjectedLowCost = forecastResponse.CostForecastLow.GetValueOrDefault(0).ToString("N0");
                        ProjectedHighCost = forecastResponse.CostForecastHigh.GetValueOrDefault(0).ToString("N0");
                        KWh = forecastResponse.TotalForecastUsage.GetValueOrDefault(0);
                        // The total forecast cost is split into two strings for separate display;
                        // the decimal point is added here and not by the helper.
                        BillTotalIntegerPart = BillAndPaymentsHelper.GetAmountIntegerPartAsText(totalForecastCost);
                        BillTotalDecimalPart = "." + BillAndPaymentsHelper.GetAmountDecimalPartAsText(totalForecastCost);
                        CurrentBillingCycle = string.Format(CurrentItem["LabelUsageGraphCurrentCycle"], daysLeft);
                        // ContainsKey is checked first so that the indexer is not read for a
                        // content item that lacks the checkbox; the graph shows only when the
                        // checkbox value is "1".
                        DisplayUsageGraph = CurrentItem.ContainsKey("CheckboxDisplayUsageGraph") &&
                            CurrentItem["CheckboxDisplayUsageGraph"] == "1" && !ShowNoUsageForecastData;
                    }
                    else
                    {
                        // A null response can come from a failed or empty service call; in that
                        // case no other property is updated and earlier values remain.
                        ShowNoUsageForecastData = true;
                    }
                    // This success event is recorded whether or not forecast data came back; only
                    // an exception reaches the failure event below.
                    ExceptionsManager.RecordEvent("GetForecast_Successfully_Loaded", this);

                    return;
                });
            }
            catch (Exception e)
            {
                // Exceptions from the busy action or from label formatting, such as a missing
                // content key, end here and are not rethrown.
                ExceptionsManager.Manage(this, e);
                ExceptionsManager.RecordEvent("GetForecastFailure", this);
            }
        }

        public override async void OnViewLoaded()
        {
            // The content is loaded only once and is awaited before the base call, so the label
            // lookups in CurrentItem have data.
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }
            base.OnViewLoaded();
        }

        /// <summary>
        /// Returns the service payload, which may be null; errors are logged here and not thrown to
        /// OnUserProfileLoaded.
        /// </summary>
        private async Task<UsageForecastInfo> GetForecastInfo(string accountNumber, string esiId, string partnerNumber)
        {
            // The service call runs through Task.Run, so it starts on a thread-pool thread rather
            // than the caller's context.
            var response = await Task.Run(async () => await ConsumptionService.CallAsync(svc => svc.GetForecastInfo(accountNumber, esiId, partnerNumber)));

            // An exception is recorded only when the response is both empty and in error; the
            // payload is returned in every case.
            if (response.IsEmpty && response.HasError)
            {
                ExceptionsManager.RecordException(this, response.Exception);
            }

            return response.Response;
        }

    }
}
