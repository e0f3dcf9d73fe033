/*
 * Drives a usage or cost chart screen. When the view loads it reads labels from the content item
 * to build the chart-type and granularity tabs. When the user profile loads it asks the
 * consumption service for the date bounds that have usage data and builds one paginator per
 * granularity. LoadUsageGraph checks billing periods, fetches one page of usage for the selected
 * paginator's range, and SetBindableProperties turns the response into bound collections.
 * Granularity, chart-type text and the paginator dictionary are shared state read by every load,
 * and drilling into a selected bar moves from Month to Day or from Day to Hour before reloading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Mobile.ViewModels.Helpers.UsageGraphHelpers;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Relies on CurrentItem, ProfileService, PerformBusyActionAsync and ExceptionsManager from
    /// BaseViewModel for content labels, the current profile, busy handling and error reporting.
    /// </summary>
    public class UsageGraphViewModel : BaseViewModel
    {
        #region Constructor

        public UsageGraphViewModel(ISitecoreService sitecoreService, IConsumptionService consumptionService) : base(sitecoreService)
        {
            ConsumptionService = consumptionService;
            // The lookup starts empty and is filled once in OnViewLoaded, which checks IsEmpty
            // before adding entries.
            GranularityLookup = new GranularityLookupDictionary();
        }

        #endregion

        #region Private Properties

        private IConsumptionService ConsumptionService { get; set; }
        /// <summary>
        /// UsageGraphHelpers.UsagePeriodPaginator is a helper class used to navigate forward and backward 
        /// through a time range of usage data
        /// </summary>
        private Dictionary<GetUsageInfoRequest.GranularityEnum, UsagePeriodPaginator> GranularityPaginators { get; set; }
        /// <summary>
        /// Recomputed on each read from SelectedGranularity. It is null until OnUserProfileLoaded
        /// has built GranularityPaginators, or when the granularity has no entry.
        /// </summary>
        private UsagePeriodPaginator SelectedPaginator => GetSelectedPaginator(SelectedGranularity);

        /// <summary>
        /// Hold the tab labels read from the content item. Cost versus usage is decided by
        /// comparing the selected tab text with CostType.
        /// </summary>
        private string CostType { get; set; }
        private string ConsumptionType { get; set; }

        #endregion

        #region Properties

        public bool IsCostGraph { get; private set; }
        private GranularityLookupDictionary GranularityLookup { get; set; }
        public ObservableCollection<string> GranularityTabItems
        {
            get { return granularityTabItems; }
            set { SetProperty(ref granularityTabItems, value); }
        }

        public string SelectedGranularityTabItem
        {
            get { return selectedGranularityTabItem; }
            set
            {
                SetProperty(ref selectedGranularityTabItem, value);
                // Changing the tab also sets SelectedGranularity through the lookup, but nothing
                // reloads here; reloading is left to OnFiltersChangeCommand.
                SelectedGranularity = GranularityLookup.GetGranularityByText(value);
            }
        }

        private GetUsageInfoRequest.GranularityEnum selectedGranularity;

        public GetUsageInfoRequest.GranularityEnum SelectedGranularity
        {
            get { return selectedGranularity; }
            set
            {
                SetProperty(ref selectedGranularity, value);
            }
        }
        public ObservableCollection<string> ChartTypeTabItems
        {
            get { return chartTypeTabItems; }
            set { SetProperty(ref chartTypeTabItems, value); }
        }

        public string SelectedChartTypeTabItem
        {
            get { return selectedChartTypeTabItem; }
            set
            {
                SetProperty(ref selectedChartTypeTabItem, value);
                // Only the cost label switches the axis title to "$". Any other text, including
                // null before the labels load, shows "kWh".
                ChartTypeTitle = selectedChartTypeTabItem == CostType ? "$" : "kWh";
            }
        }

        public string ChartTypeTitle
        {
            get { return chartTypeTitle; }
            set { SetProperty(ref chartTypeTitle, value); }
        }

        public string SelectedPeriodIntervalText
        {
            get { return selectedPeriodIntervalText; }
            set { SetProperty(ref selectedPeriodIntervalText, value); }
        }

        public ObservableCollection<UsageDetails> UsageHistory
        {
            get { return usageHistory; }
            set { SetProperty(ref usageHistory, value); }
        }

        /// <summary>
        /// Holds one group per line-item category label, ordered by category Index, with one entry
        /// per period. It is rebuilt only for Month and Day.
        /// </summary>
        public List<IGrouping<string, UsageDetailsGroupedLineItem>> UsageHistoryGroupedLineItems
        {
            get { return usageHistoryGroupedLineItems;  }
            set { SetProperty(ref usageHistoryGroupedLineItems, value); }
        }

        public ObservableCollection<object> Temperatures
        {
            get { return temperatures; }
            set { SetProperty(ref temperatures, value); }
        }

        public bool ShowTemperatureData
        {
            get { return showTemperatureData; }
            set { SetProperty(ref showTemperatureData, value); }
        }

        public bool IsUsageDetailItemSelected => SelectedUsageDetailItem != null;

        public UsageDetails SelectedUsageDetailItem
        {
            get { return selectedUsageDetailItem; }
            set
            {
                SetProperty(ref selectedUsageDetailItem, value);
                // The drill-down link appears only for a selected bar at Month or Day, because
                // Hour has no finer level and ViewDetailedUsageTapped returns at Hour.
                ShowViewDetailedUsageLink = value != null && SelectedGranularity != GetUsageInfoRequest.GranularityEnum.Hour;
            }
        }

        public bool ShowUsageGraph
        {
            get { return showUsageGraph; }
            set { SetProperty(ref showUsageGraph, value); }
        }

        public bool HasBillingPeriods
        {
            get { return hasBillingPeriods; }
            set { SetProperty(ref hasBillingPeriods, value); }
        }

        public bool ShowViewDetailedUsageLink
        {
            get { return showViewDetailedUsageLink; }
            set { SetProperty(ref showViewDetailedUsageLink, value); }
        }

        public string NoUsageGraphMessage
        {
            get { return noUsageGraphMessage; }
            set { SetProperty(ref noUsageGraphMessage, value); }
        }

        public CustomDelegateCommand OnFiltersChangeCommand
        {
            get {
                // The command is created once and cached. It reloads with the paginator for the
                // current granularity, and it does nothing while the paginators are not yet built.
                return onFiltersChangeCommand ?? (onFiltersChangeCommand = new CustomDelegateCommand(() =>
                    {
                        var paginator = GetSelectedPaginator(SelectedGranularity);
                        if (paginator != null)
                        {
                            LoadUsageGraph(paginator); 
                        }
                    })); 
            }
        }
        public CustomDelegateCommand OnViewDetailedUsageTappedCommand
        {
            get {
                return onViewDetailedUsageTappedCommand ?? (onViewDetailedUsageTappedCommand = new CustomDelegateCommand(() =>
                    {
                        ViewDetailedUsageTapped(SelectedGranularity);
                    }));
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Async void entry point for commands and drill-down. It runs inside the busy wrapper,
        /// reads the current profile, and skips loading when there is none.
        /// </summary>
        public async void LoadUsageGraph(UsagePeriodPaginator paginator)
        {
            await PerformBusyActionAsync(async () =>
            {
                var profile = ProfileService.GetCurrentProfile();
                 if (profile != null)
                    await LoadUsageGraph(profile, paginator);
            });
        }

        /// <summary>
        /// Works in two service calls: it checks billing periods first, and only when some exist
        /// does it request one page of usage for the paginator's range.
        /// </summary>
        public async Task LoadUsageGraph(UserProfile profile, UsagePeriodPaginator paginator)
        {
            ShowTemperatureData = false;
            // Temperature display is reset first so an earlier overlay does not linger. A null
            // profile or paginator hides the graph before any service call.
            ShowUsageGraph = profile != null && paginator != null;
            if (!ShowUsageGraph)
                return;

            // The billing-period call runs on a thread-pool task, and errors go to
            // ExceptionsManager. A null result or an empty response counts as no billing periods.
            var billingPeriodRequestResult = await Task.Run(async () =>
                await ConsumptionService
                .CallAsync((svc) => svc.GetBillingPeriods(profile.SelectedAccountNumber, profile.SelectedEsiId),
                    (error) => ExceptionsManager.Manage(this, error)));

            HasBillingPeriods = billingPeriodRequestResult != null && billingPeriodRequestResult.Response != null && billingPeriodRequestResult.Response.NotNullOrEmpty();

            // Without billing periods the graph is hidden, the "NoUsageGraph" message is shown,
            // and the usage request below is skipped.
            if (!HasBillingPeriods)
            {
                ShowUsageGraph = false;
                NoUsageGraphMessage = CurrentItem.GetValue("NoUsageGraph");
            }

            ShowUsageGraph = HasBillingPeriods;

            // The null check keeps a missing tab from matching a CostType that has not been loaded
            // yet.
            IsCostGraph = (SelectedChartTypeTabItem != null && SelectedChartTypeTabItem == CostType);

            if (ShowUsageGraph)
            {
                // Requests the paginator's PeriodStart to PeriodEnd at its granularity with a page
                // size of 6. No error handler is passed.
                var retrievedUsageResult = await ConsumptionService.CallAsync((svc) =>
                    svc.GetUsage(profile.PartnerNumber,
                        profile.SelectedAccountNumber,
                        profile.SelectedEsiId,
                        paginator.Granularity,
                        isCost: (SelectedChartTypeTabItem != null && SelectedChartTypeTabItem == CostType),
                        minRange: paginator.PeriodStart,
                        maxRange: paginator.PeriodEnd,
                        pageSize: pageSize), null);

                // The graph shows only if some item has a DisplayedPeriod and some item has a
                // non-zero cost or usage. For example, six months that all have Cost 0 and
                // TotalUsage 0 fall through to the "UsageGraphError" message.
                ShowUsageGraph = retrievedUsageResult != null && retrievedUsageResult.Response != null && retrievedUsageResult.Response.Any(ui => ui.DisplayedPeriod.HasValue)
                    && retrievedUsageResult.Response.Any(ui =>
                    {
                        return ui.Cost != 0 || ui.TotalUsage != 0;
                    });
                NoUsageGraphMessage = ShowUsageGraph ? string.Empty : CurrentItem.GetValue("UsageGraphError");

                if (ShowUsageGraph)
                {
                    SelectedPeriodIntervalText = paginator.PeriodAsText;
                    // Items are sorted ascending by DisplayedPeriod before binding, and items
                    // without a period sort first. The paginators' descending order therefore does
                    // not set the bar order.
                    SetBindableProperties(retrievedUsageResult.Response.OrderBy(i => i.DisplayedPeriod).ToList());
                }
            }
        }

        /// <summary>
        /// Loads the content item first if it is missing, so the base handling runs with labels
        /// available.
        /// </summary>
        protected async override void OnSelectedAccountChanged(UserProfile profile)
        {
            if (CurrentItem == null)
                await GetSitecoreContentByName(ViewModelName);
            
            base.OnSelectedAccountChanged(profile);
        }

        /// <summary>
        /// Labels come from the content item, so it is fetched before any tab text is built.
        /// </summary>
        public async override void OnViewLoaded()
        {
            if (CurrentItem == null)
                await GetSitecoreContentByName(ViewModelName);
            
            CostType = CurrentItem.GetValue("LabelCostGraph");
            ConsumptionType = CurrentItem.GetValue("LabelUsageKWHGraph");

            ChartTypeTabItems = new ObservableCollection<string>(new List<string>
            {
                ConsumptionType,
                CostType
            });

            // Filled only once, so later view loads do not add the same granularities again.
            if (GranularityLookup.IsEmpty)
            {
                GranularityLookup.Add(GetUsageInfoRequest.GranularityEnum.Month, CurrentItem.GetValue("LabelMonthMED"));
                GranularityLookup.Add(GetUsageInfoRequest.GranularityEnum.Day, CurrentItem.GetValue("LabelDayMED"));
                GranularityLookup.Add(GetUsageInfoRequest.GranularityEnum.Hour, CurrentItem.GetValue("LabelHourMED"));
            }

            // Each view load resets the granularity to Month without changing
            // SelectedGranularityTabItem.
            SelectedGranularity = GetUsageInfoRequest.GranularityEnum.Month;
            GranularityTabItems = new ObservableCollection<string>(GranularityLookup.GetTextList());
            
            base.OnViewLoaded();
        }

        /// <summary>
        /// Builds the paginators from the service's date bounds. Month uses the month-specific
        /// minimum and maximum, Day and Hour share the general bounds, and all three sort
        /// descending with pageSize.
        /// </summary>
        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            await PerformBusyActionAsync(async () =>
           {
               try
               {
                   var minDate = await ConsumptionService.GetMinDateWithUsageData(profile.SelectedAccountNumber, profile.SelectedEsiId);
                   var minMonthlyDate = await ConsumptionService.GetMinDateWithUsageDataForMonthGranularity(profile.SelectedAccountNumber, profile.SelectedEsiId);

                   var maxDate = await ConsumptionService.GetMaxDateWithUsageData(profile.SelectedAccountNumber, profile.SelectedEsiId);
                   var adjustedMaxDate = await ConsumptionService.GetMaxDateWithUsageDataForMonthGranularity(profile.SelectedAccountNumber, profile.SelectedEsiId);

                   var monthPaginator = new MonthUsagePeriodPaginator(minMonthlyDate, adjustedMaxDate, GetUsageInfoRequest.SortDirectionEnum.Descending, pageSize);
                   var hourPaginator = new HourUsagePeriodPaginator(minDate, maxDate, GetUsageInfoRequest.SortDirectionEnum.Descending , pageSize);
                   var dayPaginator = new DayUsagePeriodPaginator(minDate, maxDate, GetUsageInfoRequest.SortDirectionEnum.Descending, pageSize);
                   
                   // The dictionary is replaced as a whole, so SelectedPaginator then resolves
                   // against the newly fetched bounds.
                   GranularityPaginators = new Dictionary<GetUsageInfoRequest.GranularityEnum, UsagePeriodPaginator>
                   {
                       {GetUsageInfoRequest.GranularityEnum.Hourly, monthPaginator },
                       {GetUsageInfoRequest.GranularityEnum.Month, monthPaginator},
                       {GetUsageInfoRequest.GranularityEnum.Day, dayPaginator },
                       {GetUsageInfoRequest.GranularityEnum.Hour, hourPaginator }
                   };
                }
                catch (Exception ex)
                {
                    // If a bound lookup throws, the dictionary keeps its previous value (null on
                    // first load) and the graph is hidden with "NoUsageDataAvailable". The redraw
                    // below still runs if an older dictionary exists.
                    ExceptionsManager.RecordException(this, ex);

                    ShowUsageGraph = false;
                    NoUsageGraphMessage = CurrentItem.GetValue("NoUsageDataAvailable");
                }

                // redraw chart
                if (SelectedPaginator != null)
                    await LoadUsageGraph(profile, SelectedPaginator);
            });
        }

        /// <summary>
        /// A TryGetValue lookup. It returns null when the dictionary has not been built or the
        /// granularity is absent.
        /// </summary>
        public UsagePeriodPaginator GetSelectedPaginator(GetUsageInfoRequest.GranularityEnum granularity, bool shouldAdjust = false)
        {
            UsagePeriodPaginator selectedPaginator;
            if (GranularityPaginators != null && GranularityPaginators.TryGetValue(granularity, out selectedPaginator))
                return selectedPaginator;

            return null;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Maps the service's UsageInfo list into UsageDetails and refreshes every chart-bound
        /// collection from them. A null list leaves the current values untouched.
        /// </summary>
        private void SetBindableProperties(List<UsageInfo> usage)
        {
            if (usage == null)
                return;

            // Recomputed here by plain comparison, so the bar value follows the tab that is
            // selected when the response arrives.
            var isCostGraph = SelectedChartTypeTabItem == CostType;

            #region Set the UsageHistory
            var modeledUsageDetails = new List<UsageDetails>();
            foreach (var ui in usage)
            {
                // Each item gets a new Guid, and missing numbers become 0. Temperatures of 0 or
                // below become 0, and others are rounded: 71.6 becomes 72, and -3 becomes 0.
                // TotalUsage is rounded, but TotalValue is not.
                var usageDetail = new UsageDetails
                {
                    Id = Guid.NewGuid(),
                    Period = ui?.DisplayedPeriod ?? default(DateTime),
                    PeriodAsText = GetUsagePeriodAsText(ui?.DisplayedPeriod),
                    DetailedPeriodAsText = GetUsageDetailedPeriodAsText(ui?.DisplayedPeriod),
                    PeriodStart = ui?.PeriodStart ?? default(DateTime),
                    PeriodEnd = ui?.PeriodEnd ?? default(DateTime),
                    TotalValue = isCostGraph ? (ui.Cost ?? 0) : (ui.TotalUsage ?? 0),
                    TotalCost = ui.Cost ?? 0,
                    IsEstimated = ui.IsEstimated ?? false,
                    TotalUsage = Math.Round(ui.TotalUsage ?? 0),
                    LowTemperature = ui.LowTemperature != null && ui.LowTemperature > 0 ? Math.Round(ui.LowTemperature.Value) : 0,
                    AverageTemperature = ui.AverageTemperature != null && ui.AverageTemperature > 0 ? Math.Round(ui.AverageTemperature.Value) : 0,
                    HighTemperature = ui.HighTemperature != null && ui.HighTemperature > 0 ? Math.Round(ui.HighTemperature.Value) : 0,
                    UsageLineItems = new List<UsageLineItem>(ui.LineItems),
                    TooltipLineItems = new List<UsageLineItem>(ui.TooltipLineItems),
                    NYMEX = ui.NYMEX ?? 0
                };

                modeledUsageDetails.Add(usageDetail);
            }

            UsageHistory = new ObservableCollection<UsageDetails>(modeledUsageDetails);
            // At Hour, UsageHistoryGroupedLineItems is not reassigned.
            if (SelectedGranularity != GetUsageInfoRequest.GranularityEnum.Hour)
            {
                UsageHistoryGroupedLineItems = GetUsageHistoryGroupedLineItems(modeledUsageDetails);
            }

            #endregion

            // determine if we should display the temperatures
            ShowTemperatureData = modeledUsageDetails != null && modeledUsageDetails.Any(ud => ud.AverageTemperature != 0);

            // Pairs each period label with its average temperature, dropping periods whose average
            // is 0. That covers missing or non-positive readings, which the mapping above set to
            // 0.
            Temperatures = new ObservableCollection<object>(modeledUsageDetails?
                .Where(ud => ud.AverageTemperature != 0)
                .Select(ud => new { ud.PeriodAsText, ud.AverageTemperature }));

            // Clearing the selection also hides the drill-down link through the setter.
            SelectedUsageDetailItem = null;
        }

        /// <summary>
        /// Returns the short bar label for the current granularity: the uppercase month
        /// abbreviation for Month, the day number for Day, or a 12-hour clock hour for Hour. A null
        /// period gives an empty string.
        /// </summary>
        private string GetUsagePeriodAsText(DateTime? displayedPeriod)
        {
            if (!displayedPeriod.HasValue)
                return string.Empty;

            if (SelectedGranularity == GetUsageInfoRequest.GranularityEnum.Month)
                return displayedPeriod.Value.ToString("MMM").ToUpper();

            if (SelectedGranularity == GetUsageInfoRequest.GranularityEnum.Day)
                return displayedPeriod.Value.Day.ToString();

            if (SelectedGranularity == GetUsageInfoRequest.GranularityEnum.Hour)
            {
                var hours = displayedPeriod.Value.Hour;
                var ampm = hours < 12 ? "AM" : "PM";
                // Maps 0 to 23 onto 1 to 12. Hour 0 gives (11 % 12) + 1 = 12, so "12 AM". Hour 13
                // gives (24 % 12) + 1 = 1, so "1 PM". Hour 12 gives 12 PM.
                return $"{((hours + 11) % 12 + 1)} {ampm}";
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the longer tooltip text: month abbreviation and year, plus the day for Day, plus
        /// the time for Hour.
        /// </summary>
        private string GetUsageDetailedPeriodAsText(DateTime? displayedPeriod)
        {
            if (!displayedPeriod.HasValue)
                return string.Empty;

            if (SelectedGranularity == GetUsageInfoRequest.GranularityEnum.Month)
                return $"{displayedPeriod.Value.ToString("MMM")}, {displayedPeriod.Value.Year}";

            if (SelectedGranularity == GetUsageInfoRequest.GranularityEnum.Day)
                return $"{displayedPeriod.Value.ToString("MMM")} {displayedPeriod.Value.Day}, {displayedPeriod.Value.Year}";

            if (SelectedGranularity == GetUsageInfoRequest.GranularityEnum.Hour)
            {
                var hours = displayedPeriod.Value.Hour;
                var ampm = hours < 12 ? "AM" : "PM";
                // Uses the same 12-hour conversion as the short label, with ":00" added. The
                // result is joined to the date with two spaces.
                var time = $"{((hours + 11) % 12 + 1)}:00 {ampm}";
                return $"{displayedPeriod.Value.ToString("MMM")} {displayedPeriod.Value.Day}, {displayedPeriod.Value.Year}  {time}";
            }

            return string.Empty;
        }

        /// <summary>
        /// Reshapes the periods for a stacked chart. It relabels estimated billed items, pads each
        /// period with zero items for categories it lacks, then groups all items by category label.
        /// It changes the UsageLineItems lists of the passed UsageDetails in place.
        /// </summary>
        private List<IGrouping<string, UsageDetailsGroupedLineItem>> GetUsageHistoryGroupedLineItems(List<UsageDetails> usageDetailList)
        {
            // Collects every non-null category and groups the categories by Label. The query is
            // deferred, so it is evaluated later inside the padding loop, after the estimated
            // relabelling below.
            var listOfLineItemTypes =
                        usageDetailList.SelectMany(ud => ud.UsageLineItems.Where(li => li.Category != null), (ud, li) => li.Category)
                        .GroupBy(gli => gli.Label)
                        .Distinct();

            List<IGrouping<string, UsageDetailsGroupedLineItem>> usageHistoryGroupedLineItemsResult = new List<IGrouping<string, UsageDetailsGroupedLineItem>>();

            for (int i = 0; i < usageDetailList.Count; i++)
            {
                var ud = usageDetailList[i];

                // For an estimated period, any "Billed Data" item (case-insensitive) is renamed
                // "Estimated" with "EstimatedColor", and its InnerCategory points at that same
                // category object.
                if (ud.IsEstimated)
                {
                    foreach (var li in ud.UsageLineItems)
                    {
                        if (li.Category.Label.Equals("Billed Data", StringComparison.OrdinalIgnoreCase))
                        {
                            li.Category.Color = "EstimatedColor";
                            li.Category.Label = "Estimated";
                            li.InnerCategory = li.Category;
                        }
                    }
                }
            }
            // Gives every period an item for every label. For example, if one period has Billed
            // Data and Fees and another has only Billed Data, the second gets a Fees item with
            // ActualPortion 0, using the first category found under that label.
            for (var index = 0; index < usageDetailList.Count; index++)
            {
                var usageObj = usageDetailList[index];
                var filteredLineItems = listOfLineItemTypes.Where(c => !usageDetailList[index].UsageLineItems.Any(li => li.Category.Label.Equals(c.Key, StringComparison.OrdinalIgnoreCase)));
                foreach (var lineItemGroup in filteredLineItems)
                {
                    var lineItemType = lineItemGroup.FirstOrDefault();
                    if (lineItemType != null)
                    {
                        var newUsageLineItem = new UsageLineItem() { ActualPortion = 0, Category = lineItemType, InnerCategory = lineItemType };
                        usageObj.UsageLineItems.Add(newUsageLineItem);
                    }
                }
            }
            // Flattens every non-null line item of every period into one list, keeping a link back
            // to its UsageDetails.
            List<UsageDetailsGroupedLineItem> usageDetailsGroupedLineItems = new List<UsageDetailsGroupedLineItem>();
            foreach (var ud in usageDetailList)
            {
                foreach (var li in ud.UsageLineItems.Where(item => item != null))
                {
                    var groupedLineItem = GetGroupAdjustedLineItem(ud, li);
                    if (groupedLineItem != null)
                    {
                        usageDetailsGroupedLineItems.Add(groupedLineItem);
                    }
                }
            }
            // Groups the flattened items by label and orders the groups by the Index of each
            // group's first item. This fixes the stacking order of the series.
            var groupedItems =
                        usageDetailsGroupedLineItems
                        .GroupBy(gli => gli.CategoryLabel)
                        .OrderBy(gli => gli.FirstOrDefault()?.Index)
                        ;
            if (groupedItems != null && groupedItems.Any())
            {
                usageHistoryGroupedLineItemsResult = groupedItems.ToList();
            }
            return usageHistoryGroupedLineItemsResult;
        }

        /// <summary>
        /// Copies the category label, colour and index onto a flat item, and a null ActualPortion
        /// becomes 0.
        /// </summary>
        private UsageDetailsGroupedLineItem GetGroupAdjustedLineItem(UsageDetails usageDetails, UsageLineItem lineItem)
        {
            return new UsageDetailsGroupedLineItem
            {
                CategoryLabel = lineItem.Category.Label,
                ActualPortion = lineItem.ActualPortion ?? 0,
                Color = lineItem.Category.Color,
                Index = lineItem.Category.Index,
                UsageDetails = usageDetails
            };
        }

        /// <summary>
        /// Drills from Month to Day or from Day to Hour for the selected bar. It does nothing
        /// without a selection or when already at Hour.
        /// </summary>
        private void ViewDetailedUsageTapped(GetUsageInfoRequest.GranularityEnum currentGranularity)
        {
            if (SelectedUsageDetailItem == null || currentGranularity == GetUsageInfoRequest.GranularityEnum.Hour)
                return;

            switch (currentGranularity)
            {
                case GetUsageInfoRequest.GranularityEnum.Month:
                    // The tab text is set first, so the visible tab matches the new granularity;
                    // the explicit assignment then sets the granularity again.
                    SelectedGranularityTabItem = GranularityLookup.GetTextByGranularity(GetUsageInfoRequest.GranularityEnum.Day);
                    SelectedGranularity = GetUsageInfoRequest.GranularityEnum.Day;
                    break;
                case GetUsageInfoRequest.GranularityEnum.Day:
                    SelectedGranularityTabItem = GranularityLookup.GetTextByGranularity(GetUsageInfoRequest.GranularityEnum.Hour);
                    SelectedGranularity = GetUsageInfoRequest.GranularityEnum.Hour;
                    break;
            }

            var paginator = GetSelectedPaginator(SelectedGranularity);
            // Moves the target paginator's start to the selected bar's PeriodStart before
            // reloading. A null paginator makes LoadUsageGraph hide the graph.
            paginator?.AdjustPeriodStart(SelectedUsageDetailItem.PeriodStart);
            LoadUsageGraph(paginator);
        }

        #endregion

        #region Private Fields

        private ObservableCollection<string> granularityTabItems;
        private string selectedGranularityTabItem;
        private ObservableCollection<string> chartTypeTabItems;
        private string selectedChartTypeTabItem;
        private string chartTypeTitle;
        private string selectedPeriodIntervalText;
        private ObservableCollection<UsageDetails> usageHistory;
        private List<IGrouping<string, UsageDetailsGroupedLineItem>> usageHistoryGroupedLineItems;
        private ObservableCollection<object> temperatures;
        private bool showTemperatureData;
        private UsageDetails selectedUsageDetailItem;
        /// <summary>
        /// Starts true, so the graph area is shown before the first load decides otherwise.
        /// </summary>
        private bool showUsageGraph = true;
        private bool hasBillingPeriods;
        private bool showViewDetailedUsageLink;
        private string noUsageGraphMessage;
        private CustomDelegateCommand onFiltersChangeCommand;
        private CustomDelegateCommand onViewDetailedUsageTappedCommand;
        /// <summary>
        /// The page size passed to every paginator and to each GetUsage request.
        /// </summary>
        private readonly int pageSize = 6;
        #endregion
    }
}
