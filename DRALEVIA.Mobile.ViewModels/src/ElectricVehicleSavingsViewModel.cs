/*
 * Decides which electric-vehicle and season-pass savings panels to show for the selected account,
 * and fills in the season-pass savings text. When the profile arrives, and again on each
 * appearance once a profile is held, LoadEvSavings reads the first plan's details to set the EV
 * flags. It then calls LoadSeasonPass, which fetches billing periods and the product savings for
 * the first period. That result decides whether the season-pass widget or the EV estimate is
 * shown, and the two are never shown together. Two commands navigate away: one to a web page for
 * connecting an EV, the other to bill history.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Prism.Navigation;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.ViewModels
{
    public class ElectricVehicleSavingsViewModel : BaseViewModel
    {
        /// <summary>
        /// Kept from OnUserProfileLoaded so OnAppearing can reload, and read directly by
        /// LoadSeasonPass for its savings query.
        /// </summary>
        private UserProfile currentProfile;
        private readonly IPlanService PlanService;
        private readonly IConsumptionService ConsumptionService;
        /// <summary>
        /// Set from the first plan by LoadEvSavings and appended to the registration URL in
        /// OnGetStarted; it stays null until a plan load reaches that step.
        /// </summary>
        private string currentPlanEvNumber;
        
        private string availableRewardsBalance;
        public string AvailableRewardsBalance
        {
            get
            {
                return availableRewardsBalance;
            }
            set
            {
                SetProperty(ref availableRewardsBalance, value);
            }
        }

        private bool shouldShowEvWidget;
        public bool ShouldShowEvWidget
        {
            get
            {
                return shouldShowEvWidget;
            }
            set
            {
                SetProperty(ref shouldShowEvWidget, value);
            }
        }

        private bool shouldShowEvNotConnected;
        public bool ShouldShowEvNotConnected
        {
            get
            {
                return shouldShowEvNotConnected;
            }
            set
            {
                SetProperty(ref shouldShowEvNotConnected, value);
            }
        }

        private bool shouldShowEvGetStarted;
        public bool ShouldShowEvGetStarted
        {
            get
            {
                return shouldShowEvGetStarted;
            }
            set
            {
                SetProperty(ref shouldShowEvGetStarted, value);
            }
        }

        private bool shouldShowEvSavingsEstimate;
        public bool ShouldShowEvSavingsEstimate
        {
            get
            {
                return shouldShowEvSavingsEstimate;
            }
            set
            {
                SetProperty(ref shouldShowEvSavingsEstimate, value);
            }
        }

        private bool shouldShowSeasonPassWidget;
        public bool ShouldShowSeasonPassWidget
        {
            get
            {
                return shouldShowSeasonPassWidget;
            }
            set
            {
                SetProperty(ref shouldShowSeasonPassWidget, value);
            }
        }

        private bool seasonPassHasLastBillingSaving;
        public bool SeasonPassHasLastBillingSaving
        {
            get
            {
                return seasonPassHasLastBillingSaving;
            }
            set
            {
                SetProperty(ref seasonPassHasLastBillingSaving, value);
            }
        }

        private string currentMonthSavingsLabel;
        public string CurrentMonthSavingsLabel
        {
            get
            {
                return currentMonthSavingsLabel;
            }
            set
            {
                SetProperty(ref currentMonthSavingsLabel, value);
            }
        }

        private string seasonPassSavingsDateRange;
        public string SeasonPassSavingsDateRange
        {
            get
            {
                return seasonPassSavingsDateRange;
            }
            set
            {
                SetProperty(ref seasonPassSavingsDateRange, value);
            }
        }

        private ProductSavings savings;
        public ProductSavings Savings
        {
            get
            {
                return savings;
            }
            set
            {
                SetProperty(ref savings, value);
            }
        }
        public CustomDelegateCommand GetStartedCommand { get; set; }
        public CustomDelegateCommand ViewBillHistoryCommand { get; set; }
        public ElectricVehicleSavingsViewModel(IPlanService planService, IConsumptionService consumptionService, ISitecoreService sitecoreService, INavigationService navigationService) : base(sitecoreService, navigationService)
        {
            DisplayErrors = false;
            ConsumptionService = consumptionService;
            PlanService = planService;

            GetStartedCommand = new CustomDelegateCommand(OnGetStarted);
            ViewBillHistoryCommand = new CustomDelegateCommand(OnViewBillHistory);
        }

        private async void OnGetStarted()
        {
            // If no plan has been loaded, the number is null and string concatenation yields just
            // the settings URL.
            var navUrlWithEv = Settings.EvRegistrationUrl + currentPlanEvNumber;
            var parameters = new NavigationParameters
            {
                { "url", navUrlWithEv },
                { "title", "Connect EV" },
                { "traffic", false }
            };
            // The leading slash makes Prism treat this as an absolute path, so the navigation
            // stack is rebuilt from the master page down to the web viewer.
            await navigationService.NavigateAsync("/MasterPage/NavigationPage/AccountDashboardPage/AuthenticatedWebViewerPage", parameters);
        }

        private async void OnViewBillHistory()
        {
            await NavigateAsync("BillAndPaymentHistoryPage");
        }

        /// <summary>
        /// The profile is stored before loading because both LoadEvSavings and LoadSeasonPass read
        /// it from the field.
        /// </summary>
        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            currentProfile = profile;
            await LoadEvSavings();
        }

        private async Task LoadEvSavings(bool forceReload = false)
        {
            try
            {
                // Hiding both panels before the fetch means a failed or early-returning load
                // leaves them hidden rather than showing values from an earlier account.
                ShouldShowEvWidget = false;
                ShouldShowEvSavingsEstimate = false;

                await PerformBusyActionAsync(async () =>
                {
                    var planAndProductResult = await PlanService.GetPlansAndProducts(currentProfile.PartnerNumber, currentProfile.SelectedAccountNumber, currentProfile.SelectedEsiId);

                    // On a null response or error the load stops here, after the failure is
                    // recorded, so every EV flag keeps its hidden or previous value.
                    if (planAndProductResult.Response == null || planAndProductResult.HasError)
                    {
                        ExceptionsManager.RecordEvent("GetPlansAndProductsFailure", this);
                        ExceptionsManager.Manage(this, planAndProductResult.Exception);
                        return;
                    }

                    // Only the first plan's details drive the flags; any further plans are
                    // ignored.
                    var plan = planAndProductResult.Response.PlanDetails.FirstOrDefault();

                    // Only an explicit true shows the widget, so false or a missing value hides
                    // it.
                    ShouldShowEvWidget = plan.EvProduct == true;
                    currentPlanEvNumber = plan.EvNumber;
                    // Only an explicit false shows the not-connected state; true or a missing
                    // value hides it.
                    ShouldShowEvNotConnected = plan.EvEnrollmentCompleted == false;
                    // Get-started depends only on an EV number being present, not on the EV
                    // product flag.
                    ShouldShowEvGetStarted = !string.IsNullOrEmpty(plan.EvNumber);

                    // The season pass is checked whether or not the plan has an EV product.
                    var showSeasonPass = await LoadSeasonPass(ShouldShowEvWidget, currentProfile);

                    // When the season pass has no savings these flags keep the hidden values set
                    // at the start of this load.
                    if (showSeasonPass)
                    {
                        // The two widgets are exclusive: with savings, an EV plan shows the
                        // estimate and a non-EV plan shows the season-pass widget.
                        ShouldShowSeasonPassWidget = !ShouldShowEvWidget;
                        ShouldShowEvSavingsEstimate = ShouldShowEvWidget;
                    }
                }, false);
            }
            catch (Exception ex)
            {
                // Any exception hides the EV widget, is recorded, and is handled with the continue
                // policy so the page stays usable.
                ShouldShowEvWidget = false;
                ExceptionsManager.RecordEvent("GetEvSavingsFailure", this);
                ExceptionsManager.Manage(this, ex, ErrorPolicy.Continue);
            }
        }

        /// <summary>
        /// Returns true only when billing periods exist, the savings call succeeds, the product
        /// type matches the fixed code, and total seasonal savings are nonzero; the caller uses
        /// that to choose the widget.
        /// </summary>
        private async Task<bool> LoadSeasonPass(bool showEv, UserProfile profile)
        {
            // Hidden up front because the caller only sets this flag when true is returned.
            ShouldShowSeasonPassWidget = false;

            // Task.Run moves the service call off the calling thread; errors from it go to the
            // exceptions manager through the callback.
            var periodsResponse = await Task.Run(() => ConsumptionService.CallAsync(svc => svc.GetBillingPeriods(profile.SelectedAccountNumber, profile.SelectedEsiId),
                            error => ExceptionsManager.Manage(this, error)));

            var hasBillingPeriods = periodsResponse != null && periodsResponse.Response != null && periodsResponse.Response.NotNullOrEmpty();
            if (!hasBillingPeriods)
            {
                return false;
            }

            // The first billing period's start and end bound the savings query.
            var billingPeriod = periodsResponse.Response?.FirstOrDefault();
            DateTime startDate = billingPeriod.BillingStart.Value;
            DateTime endDate = billingPeriod.BillingEnd.Value;

            // The query reads currentProfile rather than the profile argument; when called from
            // LoadEvSavings both refer to the same object.
            var response = await Task.Run(() => ConsumptionService.CallAsync(api => api.GetProductSavings(currentProfile.PartnerNumber, currentProfile.SelectedAccountNumber, currentProfile.SelectedEsiId, startDate, endDate)));

            if (response.HasError)
            {
                ExceptionsManager.Manage(this, response.Exception, ErrorPolicy.Continue);
                return false;
            }

            // Savings of any other product type count as no season pass.
            if (response.Response?.ProductSavings == null || response.Response?.ProductSavings.ProductType != "FPPSPTOULD")
            {
                return false;
            }

            // Savings is assigned before the zero check, so the bound data updates even when the
            // widget stays hidden.
            Savings = response.Response.ProductSavings;

            if (Savings.TotalSeasonalSavings == 0)
            {
                return false;
            }

            // These three values are only set when last-cycle savings are nonzero, and nothing
            // here resets them, so they keep whatever an earlier load set.
            if (Savings.SavingsFromLastCycle != 0)
            {
                // The template comes from the loaded content item, with the savings month filling
                // its first placeholder.
                CurrentMonthSavingsLabel = string.Format(CurrentItem["EvMonthSavings"], Savings.EvSavingsMonth);
                SeasonPassHasLastBillingSaving = true;
                // The ":d" format uses the current culture's short date pattern for both ends of
                // the range.
                SeasonPassSavingsDateRange = $"{Savings.StartDate:d} - {Savings.EndDate:d}";
            }
            

            return true;
        }

        public override async void OnViewLoaded()
        {
            // Content is fetched only while no item is loaded, so later view loads reuse it.
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }

            base.OnViewLoaded();
        }

        public override async void OnAppearing()
        {
            base.OnAppearing();
            // Before the profile arrives there is nothing to query; OnUserProfileLoaded performs
            // that first load instead.
            if (currentProfile != null)
            {
                await LoadEvSavings(true);
            }
        }
    }
}
