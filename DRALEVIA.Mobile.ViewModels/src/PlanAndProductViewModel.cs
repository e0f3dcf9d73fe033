/*
 * Loads the current plan, pending plan and product list for the selected account in the user
 * profile and turns them into bindable text for the plan page. Loading starts in OnAppearing and
 * runs only once a profile is stored, so OnUserProfileLoaded stores the profile and calls
 * OnAppearing itself. GetPlansAndProducts fetches the data from IPlanService, strips HTML from
 * plan names with ParseHtmlString and builds a multi-line FormattedString of product names. Three
 * commands open the manage-settings web page, the change-service web viewer or the shop page.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using Prism.Navigation;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;
using static DRALEVIA.Mobile.Common.Constants;

namespace DRALEVIA.Mobile.ViewModels
{
    public class PlanAndProductViewModel : BaseViewModel, INavigationAware
    {
        /// <summary>
        /// Set only by OnUserProfileLoaded; while it is null, OnAppearing loads nothing.
        /// </summary>
        private UserProfile currentProfile;
        private IPlanService PlanService { get; set; }
        private string term;
        public string PlanTerm 
        {
            get => term;
            set => SetProperty(ref term, value);
        }

        private string contractEndDate;
        public string ContractEndDate 
        {
            get => contractEndDate;
            set => SetProperty(ref contractEndDate, value);
        }

        private FormattedString productName;
        public FormattedString ProductName 
        {
            get => productName;
            set => SetProperty(ref productName, value);
        }

        private string planName;
        public string PlanName 
        {
            get => planName;
            set => SetProperty(ref planName, value);
        }

        private bool _showCurrentPlan;
        public bool ShowCurrentPlan
        {
            get => _showCurrentPlan;
            set => SetProperty(ref _showCurrentPlan, value);
        }

        private bool _showPendingPlan;
        public bool ShowPendingPlan
        {
            get => _showPendingPlan;
            set => SetProperty(ref _showPendingPlan, value);
        }

        private string pendingPlanName;
        public string PendingPlanName 
        {
            get => pendingPlanName;
            set => SetProperty(ref pendingPlanName, value);
        }

        private string pendingTerm;
        public string PendingPlanTerm 
        {
            get => pendingTerm;
            set => SetProperty(ref pendingTerm, value);
        }

        private string contractStartDate;
        public string ContractStartDate 
        {
            get => contractStartDate;
            set => SetProperty(ref contractStartDate, value);
        }

        private bool showManageSettings;
        public bool ShowManageSettings
        {
            get => showManageSettings;
            set => SetProperty(ref showManageSettings, value);
        }

        public CustomDelegateCommand ManageSettingsTapCommand { get; set; }
        public CustomDelegateCommand MoveOrChangeServiceTapCommand { get; set; }
        public CustomDelegateCommand RenewPlanTapCommand { get; set; }

        public PlanAndProductViewModel(IPlanService planService, ISitecoreService sitecoreService, INavigationService navigationService) : base(sitecoreService, navigationService)
        {
            this.PlanService = planService;
            // Starts hidden; GetPlansAndProducts switches it on when a product name matches.
            this.ShowManageSettings = false;
            DefaultErrorPolicy = ErrorPolicy.Omit;
            ManageSettingsTapCommand = new CustomDelegateCommand(async () => await ManageSettingsTap());
            MoveOrChangeServiceTapCommand = new CustomDelegateCommand(MoveOrChangeServiceTapAsync);
            RenewPlanTapCommand = new CustomDelegateCommand(RenewPlanTapAsync);
        }

        protected override void OnUserProfileLoaded(UserProfile profile)
        {
            currentProfile = profile;
            // The view's first appearance can come before the profile (the content loads first), so load now too.
            OnAppearing();
        }

        public override async void OnViewLoaded()
        {
            // Content is fetched only on the first load, then the base handling runs after it is
            // available.
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }
            base.OnViewLoaded();
        }

        private async Task GetPlansAndProducts(string partnerNumber, string accountNumber, string esiId)
        {
            try
            {
                // The service call runs on a thread-pool thread, and the property updates below
                // resume after the await.
                var serviceResult = await Task.Run(async () =>
                {
                    return await PlanService.GetPlansAndProducts(partnerNumber, accountNumber, esiId, true);
                });

                // On a null response or a reported error, the failure is recorded and handed on,
                // and the properties keep whatever values they held before.
                if (serviceResult.Response == null || serviceResult.HasError)
                {
                    ExceptionsManager.RecordEvent("GetPlansAndProductsFailure", this);
                    ExceptionsManager.Manage(this, serviceResult.Exception);
                    return;
                }

                // Each plan overwrites the same three properties, so with several plans the last
                // one's values are what the page shows.
                foreach (var plan in serviceResult.Response.PlanDetails)
                {
                    PlanName = ParseHtmlString(plan.PlanName);
                    PlanTerm = plan.Term;
                    ContractEndDate = plan.ContractEndDate;
                }

                ShowCurrentPlan = serviceResult.Response.PlanDetails.Count() > 0;
                ShowPendingPlan = serviceResult.Response.PendingPlanDetails.Count() > 0;

                foreach (var plan in serviceResult.Response.PendingPlanDetails)
                {
                    PendingPlanName = ParseHtmlString(plan.PlanName);
                    PendingPlanTerm = plan.Term;
                    ContractStartDate = plan.ContractStartDate;
                }

                var plans = serviceResult.Response.ProductCategories;
                // An empty category list gets one placeholder entry named from the content item,
                // so the page shows a "no products" label instead of a blank; the response's own
                // list is modified.
                if (plans.Count == 0)
                {
                    plans.Add(new ProductCategory { Name = CurrentItem["LabelProductNoProducts"] });
                }

                // Every product except the last gets a trailing newline, so three products A, B
                // and C become the spans "A\n", "B\n" and "C", with no blank line at the end.
                FormattedString productList = new FormattedString();
                var itemCount = 0;
                foreach (var product in plans)
                {
                    itemCount++;

                    if (itemCount == plans.Count)
                    {
                        productList.Spans.Add(new Span { Text = product.Name.FormatProductName() });
                    }
                    else
                    {
                        productList.Spans.Add(new Span { Text = product.Name.FormatProductName() + "\n" });
                    }

                    // Once one product name contains "itherm" in any casing, the flag stays true
                    // for the remaining products, and nothing in this class sets it back to false.
                    if (!ShowManageSettings)
                    {
                        ShowManageSettings = product.Name.ToLower().Contains("itherm") ? true : false;
                    }
                }
                ProductName = productList;

                ExceptionsManager.RecordEvent("PlanAndProduct_Successfully_Loaded", this);

            }
            catch (Exception ex)
            {
                ExceptionsManager.Manage(this, ex);
                ExceptionsManager.RecordEvent("GetPlansAndProductsFailure", this);
            }

        }

        /// <summary>
        /// Replaces one superscript trademark mark with its symbol and then removes every remaining
        /// tag. For example, "Plan&lt;sup&gt;TM&lt;/sup&gt;" becomes "Plan™" and
        /// "&lt;b&gt;Plan&lt;/b&gt;" becomes "Plan". Because of the else-if chain, only the first
        /// matching mark type is converted; a second type is removed by the regex and loses its
        /// symbol. A null value throws at Contains.
        /// </summary>
        public string ParseHtmlString(string value)
        {
            if (value.Contains("<sup>TM</sup>"))
            {
                value = value.Replace("<sup>TM</sup>", "™");
            }
            else if (value.Contains("<sup>SM</sup>"))
            {
                value = value.Replace("<sup>SM</sup>", "℠");
            }
            else if (value.Contains("<sup>&reg;</sup>"))
            {
                value = value.Replace("<sup>&reg;</sup>", "®");
            }

            return Regex.Replace(value, "<[^>]*>", string.Empty, RegexOptions.IgnoreCase);
        }

        private async Task ManageSettingsTap()
        {
            // Opens the web address in the device's external handler; TryOpenAsync does not throw
            // when no app can open it, and its result is ignored.
            await Xamarin.Essentials.Launcher.TryOpenAsync(new Uri(PlanAndProductWebURL));
        }

        private async void MoveOrChangeServiceTapAsync()
        {
            NavigationParameters parameters = new NavigationParameters
            {
                { "url", AddOrChangeServiceWebURL },
                { "title", "Change My Service" }
            };
            // The absolute path rebuilds the navigation stack under the dashboard and passes the
            // target address and title to the web viewer page.
            await navigationService.NavigateAsync("/MasterPage/NavigationPage/AccountDashboardPage/AuthenticatedWebViewerPage", parameters, false);
        }

        private async void RenewPlanTapAsync()
        {
            await NavigateAsync("ShopPlanPage");
        }

        [ExcludeFromCodeCoverage]
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        [ExcludeFromCodeCoverage]
        public void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Runs after every appearance, so the plan data is fetched again each time the page is
        /// shown once a profile is known.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();

            if (currentProfile != null)
            {
                await PerformBusyActionAsync(async () => 
                { 
                    await GetPlansAndProducts(currentProfile.PartnerNumber, currentProfile.SelectedAccountNumber, currentProfile.SelectedEsiId);
                }, false);
            }
        }
    }
}
