using AutoMapper;
using Prism.Common;
using Prism.Navigation;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Models;
using DRALEVIA.Mobile.Core.Models;
using Xamarin.Forms;
using System;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Class OrderConfirmationViewModel.
    /// Implements the <see cref="DRALEVIA.Mobile.ViewModels.BaseViewModel" />
    /// Implements the <see cref="Prism.Navigation.INavigatedAware" />
    /// </summary>
    /// <seealso cref="DRALEVIA.Mobile.ViewModels.BaseViewModel" />
    /// <seealso cref="Prism.Navigation.INavigatedAware" />
    public class OrderConfirmationViewModel : BaseViewModel, INavigatedAware
    {
        /// <summary>
        /// The current profile
        /// </summary>
        private UserProfile currentProfile;
        /// <summary>
        /// The mapper
        /// </summary>
        private readonly IMapper mapper;
        /// <summary>
        /// The account owner
        /// </summary>
        private string accountOwner;

        /// <summary>
        /// The account number
        /// </summary>
        private string accountNumber;

        /// <summary>
        /// The service address
        /// </summary>
        private string serviceAddress;

        /// <summary>
        /// The partner number
        /// </summary>
        private string partnerNumber;

        /// <summary>
        /// The esiid
        /// </summary>
        private string esiid;

        /// <summary>
        /// The selected plan
        /// </summary>
        private Offer selectedPlan;

        /// <summary>
        /// The start date
        /// </summary>

        private DateTime startDate;

        /// <summary>
        /// The current plan details
        /// </summary>
        private string currentPlanDetails;

        /// <summary>
        /// The new plan confirmation
        /// </summary>
        private PlanResponse newPlanConfirmation;

        /// <summary>
        /// The new plan information
        /// </summary>
        private string newPlanInfo;


        /// <summary>
        /// Gets or sets the application navigation service.
        /// </summary>
        /// <value>The application navigation service.</value>
        private INavigationService _navigationService { get; set; }

        /// <summary>
        /// Gets or sets the account owner.
        /// </summary>
        /// <value>The account owner.</value>
        public string AccountOwner
        {
            get => accountOwner;
            set => SetProperty(ref accountOwner, value);
        }

        /// <summary>
        /// Gets or sets the account number.
        /// </summary>
        /// <value>The account number.</value>
        public string AccountNumber
        {
            get => accountNumber;
            set => SetProperty(ref accountNumber, value);
        }

        /// <summary>
        /// Gets or sets the service address.
        /// </summary>
        /// <value>The service address.</value>
        public string ServiceAddress
        {
            get => serviceAddress;
            set => SetProperty(ref serviceAddress, value);
        }

        /// <summary>
        /// Gets or sets the partner number.
        /// </summary>
        /// <value>The partner number.</value>
        public string PartnerNumber
        {
            get => partnerNumber;
            set => SetProperty(ref partnerNumber, value);
        }


        /// <summary>
        /// Gets or sets the esiid.
        /// </summary>
        /// <value>The esiid.</value>
        public string Esiid
        {
            get => esiid;
            set => SetProperty(ref esiid, value);
        }

        /// <summary>
        /// Gets or sets the selected plan.
        /// </summary>
        /// <value>The selected plan.</value>
        public Offer SelectedPlan
        {
            get => selectedPlan;
            set => SetProperty(ref selectedPlan, value);
        }

        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        /// <value>The start date.</value>
        public DateTime StartDate
        {
            get => startDate;
            set => SetProperty(ref startDate, value);
        }

        /// <summary>
        /// Gets or sets the current plan details.
        /// </summary>
        /// <value>The current plan details.</value>
        public string CurrentPlanDetails
        {
            get => currentPlanDetails;
            set => SetProperty(ref currentPlanDetails, value);
        }

        /// <summary>
        /// Gets or sets the new plan confirmation.
        /// </summary>
        /// <value>The new plan confirmation.</value>
        public PlanResponse NewPlanConfirmation
        {
            get => newPlanConfirmation;
            set => SetProperty(ref newPlanConfirmation, value);
        }

        /// <summary>
        /// Gets or sets the new plan information.
        /// </summary>
        /// <value>The new plan information.</value>
        public string NewPlanInfo
        {
            get => newPlanInfo;
            set => SetProperty(ref newPlanInfo, value);
        }

        /// <summary>
        /// Gets or sets the goto account summary command.
        /// </summary>
        /// <value>The goto account summary command.</value>
        public CustomDelegateCommand GotoAccountSummaryCommand { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderConfirmationViewModel" /> class.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="mapper">The mapper.</param>
        /// <param name="sitecoreService">The sitecore service.</param>
        public OrderConfirmationViewModel(INavigationService navigationService, IMapper mapper, ISitecoreService sitecoreService) : base(sitecoreService, navigationService)
        {
            _navigationService = navigationService;
            this.mapper = mapper;
            GotoAccountSummaryCommand = new CustomDelegateCommand(GoToAccountSummaryCommandAsync);
        }

        /// <summary>
        /// Gos to account summary command asynchronous.
        /// </summary>
        private async void GoToAccountSummaryCommandAsync()
        {
            await navigationService.GoBackToRootAsync();
        }

        /// <summary>
        /// Handles the <see cref="BaseViewModel.OnUserProfileLoaded" /> event.
        /// </summary>
        /// <param name="profile">The profile.</param>
        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            // Runs inside PerformBusyActionAsync with false as its second argument; the profile is
            // stored first so that OnAppearing can later refresh the same fields from it.
            await PerformBusyActionAsync(async () =>
            {

                currentProfile = profile;

                // The selected account is looked up through GetUserProfile, which also reassigns
                // currentProfile to the same profile before reading it.
                var selectedAccount = await GetUserProfile(currentProfile);
                // The service address comes from the selected account and is shown as a multi-line
                // string, while the other fields are read straight from the profile.
                ServiceAddress = selectedAccount.ServiceAddress.GetFormattedMultiLineString();
                AccountOwner = profile.AccountOwner;
                AccountNumber = profile.SelectedAccountNumber;
                // Only this handler sets Esiid; OnAppearing refreshes the other fields but leaves
                // Esiid as it was set here.
                Esiid = profile.SelectedEsiId;
                PartnerNumber = profile.PartnerNumber;
            }, false);
        }

        /// <summary>
        /// Call when appearing.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            // Before OnUserProfileLoaded has run, currentProfile is null and nothing is refreshed,
            // so the first appearance shows only what Initialize set.
            if (currentProfile != null)
            {
                await PerformBusyActionAsync(async () =>
                {
                    var selectedAccount = await GetUserProfile(currentProfile);
                    ServiceAddress = selectedAccount.ServiceAddress.GetFormattedMultiLineString();
                    AccountOwner = currentProfile.AccountOwner;
                    AccountNumber = currentProfile.SelectedAccountNumber;
                    PartnerNumber = currentProfile.PartnerNumber;
                }, false);
            }
        }

        /// <summary>
        /// Call when the ViewModel is completely loaded in the view.
        /// </summary>
        public async override void OnViewLoaded()
        {
            // Page content is fetched once per instance; CurrentItem stays set after the first
            // load, so later loads skip the call.
            if (CurrentItem == null)
            {
                // The content name passed here must match this view model's name, because
                // Initialize reads the "PlanDetailText" entry from CurrentItem.
                await GetSitecoreContentByName("OrderConfirmationViewModel");
            }
            base.OnViewLoaded();
        }

        /// <summary>
        /// Gets the user profile.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <returns>Task&lt;CustomerAccountModel&gt;.</returns>
        private async Task<CustomerAccountModel> GetUserProfile(UserProfile profile)
        {
            // GetSelectedAccount runs on a thread-pool thread, and the result is awaited before
            // any bound property is assigned from it.
            return await Task.Run(() =>
            {
                currentProfile = profile;
                return currentProfile.GetSelectedAccount();
            });
        }

        /// <summary>
        /// Called when the implementing class is being navigated away from.
        /// </summary>
        /// <param name="parameters">The navigation parameters.</param>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Called when the implementing class is being navigated to.
        /// </summary>
        /// <param name="parameters">The navigation parameters.</param>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Initializes the specified parameters.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public override void Initialize(INavigationParameters parameters)
        {
            // Any failure while reading parameters is recorded through ExceptionsManager and does
            // not propagate, so base.Initialize is skipped in that case. A failure while formatting
            // the plan text is recorded the same way and the remaining parameters are still applied.
            try
            {
                // The keys read here must match those that OrderInformationViewModel puts into its
                // navigation parameters when it opens this page.
                if (parameters.TryGetValue("selectedPlan", out Offer plan))
                {
                    if (plan != null)
                    {
                        SelectedPlan = plan;
                        // Needs CurrentItem to be loaded already, with a "PlanDetailText" format
                        // string taking name, term and rate as its three arguments. BaseRate is
                        // multiplied by 100, so a rate of 0.119 is shown as 11.9.
                        try
                        {
                            NewPlanInfo = string.Format(CurrentItem["PlanDetailText"], selectedPlan?.Name, selectedPlan?.Term, selectedPlan?.BaseRate*100 );
                        }
                        catch (Exception ex)
                        {
                            ExceptionsManager.Manage(this, ex);
                            ExceptionsManager.RecordEvent("OrderConfirmationViewModel", this);
                        }
                    }
                }

                if (parameters.TryGetValue("currentPlan", out string savedPlan))
                {
                    if (savedPlan != null)
                    {
                        CurrentPlanDetails = savedPlan;
                    }
                }

                // StartDate keeps DateTime's default value if the "startDate" key is missing.
                if (parameters.TryGetValue("startDate", out DateTime startDate))
                {
                    StartDate = startDate;
                }

                if (parameters.TryGetValue("planChangeResult", out PlanResponse savedResponse))
                {
                    if (savedResponse != null)
                    {
                        NewPlanConfirmation = savedResponse;
                    }
                }
                // The base class is only called after this page's own parameters have been
                // applied.
                base.Initialize(parameters);
            }
            catch (Exception e)
            {
                ExceptionsManager.Manage(this, e);
                ExceptionsManager.RecordEvent("OrderConfirmationViewModel", this);
            }
        }
    }
}
