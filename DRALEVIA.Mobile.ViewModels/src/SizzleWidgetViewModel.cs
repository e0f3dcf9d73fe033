using System;
using System.Globalization;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Prism.Navigation;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Localization;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Class SizzleWidgetViewModel.
    /// </summary>
    /// <seealso cref="BaseViewModel" />
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class SizzleWidgetViewModel : BaseViewModel
    {
        #region Fields
        private readonly IMapper mapper;

        private readonly IConsumptionService consumptionService;

        private UserProfile currentProfile;

        private string totalSizzleSavings;

        private bool showSizzleInfo;

        private bool showFreeDaysCommingSoon;

        private bool showSizzleSavings;

        private string summerPassDescription;

        private string summerPassDescription2;

        private string summerPassDescription3;

        private Tuple<string, string> day1;
        private Tuple<string, string> day2;
        private Tuple<string, string> day3;

        private string rewardsEstimateAmountText;

        private decimal totalSavingsAmount;

        private double sizzleOffChargesPercentage;

        private RewardsSummaryModel rewardsSummary;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the total sizzle savings.
        /// </summary>
        /// <value>The total sizzle savings.</value>
        public string TotalSizzleSavings
        {
            get { return totalSizzleSavings; }

            set { SetProperty(ref totalSizzleSavings, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show sizzle information].
        /// </summary>
        /// <value><c>true</c> if [show sizzle information]; otherwise, <c>false</c>.</value>
        public bool ShowSizzleInfo
        {
            get { return showSizzleInfo; }

            set { SetProperty(ref showSizzleInfo, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show free days comming soon].
        /// </summary>
        /// <value><c>true</c> if [show free days comming soon]; otherwise, <c>false</c>.</value>
        public bool ShowFreeDaysCommingSoon
        {
            get { return showFreeDaysCommingSoon; }

            set { SetProperty(ref showFreeDaysCommingSoon, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show sizzle savings].
        /// </summary>
        /// <value><c>true</c> if [show sizzle savings]; otherwise, <c>false</c>.</value>
        public bool ShowSizzleSavings
        {
            get { return showSizzleSavings; }

            set { SetProperty(ref showSizzleSavings, value); }
        }

        /// <summary>
        /// Gets or sets the summer pass description.
        /// </summary>
        /// <value>The summer pass description.</value>
        public string SummerPassDescription
        {
            get { return summerPassDescription; }

            set { SetProperty(ref summerPassDescription, value); }
        }

        /// <summary>
        /// Gets or sets the summer pass description 2.
        /// </summary>
        /// <value>The summer pass description 2.</value>
        public string SummerPassDescription2
        {
            get { return summerPassDescription2; }

            set { SetProperty(ref summerPassDescription2, value); }
        }

        /// <summary>
        /// Gets or sets the summer pass description 3.
        /// </summary>
        /// <value>The summer pass description 3.</value>
        public string SummerPassDescription3
        {
            get { return summerPassDescription3; }

            set { SetProperty(ref summerPassDescription3, value); }
        }

        /// <summary>
        /// Gets or sets the day 1.
        /// </summary>
        /// <value>The day 1.</value>
        public Tuple<string, string> Day1
        {
            get { return day1; }

            set { SetProperty(ref day1, value); }
        }

        /// <summary>
        /// Gets or sets the day 2.
        /// </summary>
        /// <value>The day 2.</value>
        public Tuple<string, string> Day2
        {
            get { return day2; }

            set { SetProperty(ref day2, value); }
        }

        /// <summary>
        /// Gets or sets the day 3.
        /// </summary>
        /// <value>The day 3.</value>
        public Tuple<string, string> Day3
        {
            get { return day3; }

            set { SetProperty(ref day3, value); }
        }

        /// <summary>
        /// Gets or sets the rewards estimate amount text.
        /// </summary>
        /// <value>The rewards estimate amount text.</value>
        public string RewardsEstimateAmountText
        {
            get { return rewardsEstimateAmountText; }

            set { SetProperty(ref rewardsEstimateAmountText, value); }
        }

        /// <summary>
        /// Gets or sets a total savings amount.
        /// </summary>
        /// <value>The total savings amount.</value>
        public decimal TotalSavingsAmount
        {
            get { return totalSavingsAmount; }

            set { SetProperty(ref totalSavingsAmount, value); }
        }

        /// <summary>
        /// Gets or sets the percentage of savings.
        /// </summary>
        /// <value>The sizzle off charges.</value>
        public double SizzleOffChargesPercentage
        {
            get { return sizzleOffChargesPercentage; }

            set { SetProperty(ref sizzleOffChargesPercentage, value); }
        }

        /// <summary>
        /// Gets or sets the rewards summary.
        /// </summary>
        /// <value>The rewards summary.</value>
        public RewardsSummaryModel RewardsSummary
        {
            get { return rewardsSummary; }

            set { SetProperty(ref rewardsSummary, value); }
        }

        /// <summary>
        /// Gets or sets the view bill history command.
        /// </summary>
        /// <value>The view bill history command.</value>
        public CustomDelegateCommand ViewBillHistoryCommand { get; set; }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SizzleWidgetViewModel"/> class.
        /// </summary>
        /// <param name="consumptionService">The consumption service.</param>
        /// <param name="sitecoreService">The sitecore service.</param>
        /// <param name="mapper">The mapper.</param>
        public SizzleWidgetViewModel(
            IConsumptionService consumptionService,
            ISitecoreService sitecoreService,
            IMapper mapper)
            : base(sitecoreService)
        {
            // Errors from this widget are not shown to the user; they are only passed to
            // ExceptionsManager.
            DisplayErrors = false;
            this.consumptionService = consumptionService;
            this.mapper = mapper;

            ViewBillHistoryCommand = new CustomDelegateCommand(OnViewBillHistory);
        }

        #region Commands
        /// <summary>
        /// Called when [pay remaining bill].
        /// </summary>
        private async Task OnPayRemainingBill()
        {
            await NavigateAsync("PayMyBillPage");
        }

        /// <summary>
        /// Called when [view bill history].
        /// </summary>
        private async void OnViewBillHistory()
        {
            await NavigateAsync("BillAndPaymentHistoryPage");
        }
        #endregion

        /// <summary>
        /// Called when [user profile loaded].
        /// </summary>
        /// <param name="profile">The profile.</param>
        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            await PerformBusyActionAsync(async () =>
            {
                // The profile is stored so that OnAppearing can reload data with it later.
                currentProfile = profile;
                await LoadBillingPeriods(profile);
            }, false);
        }

        /// <summary>
        /// Loads the billing periods.
        /// </summary>
        /// <param name="profile">The profile.</param>
        private async Task LoadBillingPeriods(UserProfile profile)
        {
            // The service call is started on a thread-pool thread, so the work does not begin on
            // the UI thread.
            var serviceResult = await Task.Run(() =>
                consumptionService.CallAsync(
                    svc => svc.GetBillingPeriods(profile.SelectedAccountNumber, profile.SelectedEsiId),
                    error =>
                    {
                        ExceptionsManager.Manage(this, error);
                    }));

            // A failed call, a null response or an empty list leaves the widget flags exactly as
            // they were.
            if (serviceResult == null || serviceResult.Response == null || !serviceResult.Response.NotNullOrEmpty()) return;

            var periods = serviceResult.Response;
            if (periods == null) return;

            // load data for each billing cycle until sizzle data is found
            // only check the first 3 items
            foreach (var period in periods.Take(periods.Count > 3 ? 3 : periods.Count))
            {
                // Each LoadSizzle call resets and rewrites the shared display properties, so the
                // last period tried determines what is shown.
                var b = await LoadSizzle(profile, period);
                if (b) break;
            }
        }

        /// <summary>
        /// Loads data for each billing cycle until sizzle data is found
        /// </summary>
        /// <returns>Task.</returns>
        private async Task<bool> LoadSizzle(UserProfile profile, BillingPeriodItem periodItem)
        {
            var b = false;

            try
            {
                // The visibility flags are reset on every call, so a period that finds no data
                // does not leave flags set by an earlier period or an earlier load.
                ShowSizzleInfo = ShowSizzleSavings = false;
                ShowFreeDaysCommingSoon = true;

                // BillingChargeAmount, BillingStart and BillingEnd are read with .Value, so a
                // period missing any of them throws and is treated as a failure for that period
                // only.
                var billingChargeamount = periodItem.BillingChargeAmount.Value;
                var startDate = periodItem.BillingStart.Value;
                var endDate = periodItem.BillingEnd.Value;

                var serviceResult = await Task.Run(() =>
                    consumptionService.CallAsync(api => api.GetSizzleSavingsBreakdown(
                        profile.PartnerNumber,
                        profile.SelectedAccountNumber,
                        profile.SelectedEsiId,
                        startDate,
                        endDate,
                        GetUsageInfoRequest.GranularityEnum.Hourly)));

                if (serviceResult.HasError)
                {
                    ExceptionsManager.Manage(this, serviceResult.Exception);
                    return false;
                }

                if (serviceResult.Response?.SizzleResult == null) return false;

                // free days, no sizzle savings, hide widget and continue
                if (serviceResult.Response.SizzleResult.EtSizzleSavings == null
                    && serviceResult.Response.SizzleResult.EtHottestDays == null) return false;

                ShowSizzleInfo = true;
                // From this point the period counts as found, even if later steps return early, so
                // the caller stops searching.
                b = true;

                ExceptionsManager.RecordEvent("Sizzle_Successfully_Loaded", this);

                // This line runs only when at least one of the two lists is non-null, so a null
                // EtSizzleSavings with non-null hottest days throws here and ends in the catch. An
                // empty savings list shows the template with the placeholder reduced to a bare
                // "%".
                if (!serviceResult.Response.SizzleResult.EtSizzleSavings.Any())
                {
                    SummerPassDescription = CurrentItem["SummerPassDescription1"].Replace("(percent)", "%");
                    return true;
                }

                // The savings amounts are parsed with the current culture. Unparsable text counts
                // as 0, which yields a 0 percentage.
                var amount = double.TryParse(serviceResult.Response.SizzleResult.EtSizzleSavings.FirstOrDefault().SavingFromLastBillingCycle, out var d) ? d : 0;

                TotalSavingsAmount = decimal.TryParse(serviceResult.Response.SizzleResult.EtSizzleSavings.FirstOrDefault().TotalSeasonalSavings, out var td) ? td : 0;

                var percentage = 0.00;
                if (amount > 0.00 && billingChargeamount > 0.00)
                {
                    // The result is the share of the period's bill that was saved. For example,
                    // 12.50 saved on a 100.00 charge gives 12.5. It stays 0 when either value is
                    // zero or negative, which also avoids dividing by zero.
                    percentage = (amount / billingChargeamount) * 100;
                }

                // The percentage is inserted unformatted here, unlike the "0.#" format used for
                // the second template. This text is replaced further down when seasonal savings
                // and hottest days are both present.
                SummerPassDescription = CurrentItem["SummerPassDescription1"].Replace("(percent)", $"{percentage}%");

                // When there are no positive seasonal savings, the "coming soon" state stays
                // visible and the hottest days are not shown.
                if (TotalSavingsAmount <= 0) return true;

                ShowFreeDaysCommingSoon = false;

                // This requires EtHottestDays to be non-null. A null list with non-null savings
                // throws here.
                if (!serviceResult.Response.SizzleResult.EtHottestDays.Any()) return true;

                ShowSizzleSavings = true;

                // An unparsable free-electricity value is shown as $0.00 rather than hiding the
                // section.
                var freeElectricity = decimal.TryParse(serviceResult.Response.SizzleResult.EtSizzleSavings.FirstOrDefault().FreeElectricty, out var de) ? de : 0;

                // The template must contain the "(boldtext)" marker. The text before it goes to
                // SummerPassDescription and the text after it to SummerPassDescription3, while the
                // free-electricity amount is shown between them. Without the marker, c[1] throws,
                // and the catch below hides the widget. The percentage is formatted to at most one
                // decimal, so 12.3456 shows as "12.3%".
                var c = CurrentItem["SummerPassDescription2"].Replace("(percent)", $"{percentage:0.#}%").Split(new[] { "(boldtext)" }, StringSplitOptions.None);

                SummerPassDescription = c[0];
                SummerPassDescription2 = $"${freeElectricity:0.00} in free electricity";
                SummerPassDescription3 = c[1];

                // Up to three hottest days are read. Skip(index).FirstOrDefault() yields null
                // when fewer than three exist, and reading stops at that point; rows without a day
                // are cleared so days from an earlier load are not shown.
                Day1 = Day2 = Day3 = null;
                for (var index = 0; index < 3; index++)
                {
                    var day = serviceResult.Response.SizzleResult.EtHottestDays.Skip(index).FirstOrDefault();
                    if (day == null) break;

                    var temperature = double.TryParse(day.Temperature, out var dd) ? dd : 0;

                    // Dates must be exactly eight digits, year then month then day. A date that
                    // fails to parse falls back to DateTime.MinValue and is still displayed.
                    var date = DateTime.TryParseExact(day.Date, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var dateTime) ? dateTime : DateTime.MinValue;

                    // Usage is rounded to a whole number. Unparsable usage is shown as "###".
                    var usage = decimal.TryParse(day.Usage, out var usageValue) ? usageValue.ToString("0") : "###";

                    switch (index)
                    {
                        case 0:
                            Day1 = new Tuple<string, string>($"{temperature}º on {date.ToString("MMM").TitleCaseString()} {date:dd}", usage);
                            break;
                        case 1:
                            Day2 = new Tuple<string, string>($"{temperature}º on {date.ToString("MMM").TitleCaseString()} {date:dd}", usage);
                            break;
                        case 2:
                            Day3 = new Tuple<string, string>($"{temperature}º on {date.ToString("MMM").TitleCaseString()} {date:dd}", usage);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure hides the whole widget, and the caller moves on to the next period.
                ShowSizzleInfo = false;

                ExceptionsManager.Manage(this, ex);
                ExceptionsManager.RecordEvent("GetSizzleActivityFailure", this);

                b = false;
            }

            return b;
        }

        /// <summary>
        /// Called when [view loaded].
        /// </summary>
        public override async void OnViewLoaded()
        {
            // Content is fetched only once. CurrentItem supplies the description templates used by
            // LoadSizzle.
            if (CurrentItem == null) await GetSitecoreContentByName(ViewModelName);

            base.OnViewLoaded();
        }

        /// <summary>
        /// Called when [appearing].
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();

            // Nothing is reloaded until OnUserProfileLoaded has stored a profile. After that,
            // every appearance repeats the full search.
            if (currentProfile == null) return;

            await PerformBusyActionAsync(async () => await LoadBillingPeriods(currentProfile), false);
        }
    }
}
