using AutoMapper;
using ReactiveUI;
using Prism.Common;
using Prism.Navigation;
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using System.Linq;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Class OrderInformationViewModel.
    /// Implements the <see cref="DRALEVIA.Mobile.ViewModels.BaseViewModel" />
    /// Implements the <see cref="Prism.Navigation.INavigatedAware" />
    /// </summary>
    /// <seealso cref="DRALEVIA.Mobile.ViewModels.BaseViewModel" />
    /// <seealso cref="Prism.Navigation.INavigatedAware" />
    public class OrderInformationViewModel : BaseViewModel, INavigatedAware
    {
        /// <summary>
        /// The current profile
        /// </summary>
        private UserProfile currentProfile;
        /// <summary>
        /// The enrollment API
        /// </summary>
        private readonly IEnrollmentApi enrollmentApi;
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
        /// The terms and conditions
        /// </summary>
        private string termsAndConditions;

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
        /// The new plan details
        /// </summary>
        private string newPlanDetails;

        /// <summary>
        /// The connect dates
        /// </summary>
        private MeterDatesResult connectDates;

        /// <summary>
        /// The dates is visible
        /// </summary>
        private bool datesIsVisible;

        /// <summary>
        /// The show want different date
        /// </summary>
        private bool showWantDifferentDate;

        /// <summary>
        /// The is authorization checked
        /// </summary>
        private bool isAuthorizationChecked;

        /// <summary>
        /// The is terms and conditions checked
        /// </summary>
        private bool isTermsAndConditionsChecked;

        /// <summary>
        /// The selected date
        /// </summary>
        private string selectedDate;

        /// <summary>
        /// The is order exec
        /// </summary>
        private bool isOrderExec;

        /// <summary>
        /// The date selection height
        /// </summary>
        private double dateSelectionHeight;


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
        /// Gets or sets the terms and conditions.
        /// </summary>
        /// <value>The terms and conditions.</value>
        public string TermsAndConditions
        {
            get => termsAndConditions;
            set => SetProperty(ref termsAndConditions, value);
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
        /// Gets or sets the new plan details.
        /// </summary>
        /// <value>The new plan details.</value>
        public string NewPlanDetails
        {
            get => newPlanDetails;
            set => SetProperty(ref newPlanDetails, value);
        }

        /// <summary>
        /// Gets or sets the connect dates.
        /// </summary>
        /// <value>The connect dates.</value>
        public MeterDatesResult ConnectDates
        {
            get => connectDates;
            set => SetProperty(ref connectDates, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether [dates is visible].
        /// </summary>
        /// <value><c>true</c> if [dates is visible]; otherwise, <c>false</c>.</value>
        public bool DatesIsVisible
        {
            get => datesIsVisible;
            set => SetProperty(ref datesIsVisible, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show want different date].
        /// </summary>
        /// <value><c>true</c> if [show want different date]; otherwise, <c>false</c>.</value>
        public bool ShowWantDifferentDate
        {
            get => showWantDifferentDate;
            set => SetProperty(ref showWantDifferentDate, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is authorization checked.
        /// </summary>
        /// <value><c>true</c> if this instance is authorization checked; otherwise, <c>false</c>.</value>
        public bool IsAuthorizationChecked
        {
            get => isAuthorizationChecked;
            set => SetProperty(ref isAuthorizationChecked, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is terms and conditions checked.
        /// </summary>
        /// <value><c>true</c> if this instance is terms and conditions checked; otherwise, <c>false</c>.</value>
        public bool IsTermsAndConditionsChecked
        {
            get => isTermsAndConditionsChecked;
            set => SetProperty(ref isTermsAndConditionsChecked, value);
        }

        /// <summary>
        /// Gets or sets the selected date.
        /// </summary>
        /// <value>The selected date.</value>
        public string SelectedDate
        {
            get => selectedDate;
            set => SetProperty(ref selectedDate, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is order exec.
        /// </summary>
        /// <value><c>true</c> if this instance is order exec; otherwise, <c>false</c>.</value>
        public bool IsOrderExec
        {
            get => isOrderExec;
            set => SetProperty(ref isOrderExec, value);
        }

        /// <summary>
        /// Gets or sets the height of the date selection.
        /// </summary>
        /// <value>The height of the date selection.</value>
        public double DateSelectionHeight
        {
            get => dateSelectionHeight;
            set => SetProperty(ref dateSelectionHeight, value);
        }

        public IReactiveCommand PlaceOrderCommand { get; set; }

        /// <summary>
        /// Each read of the property creates a new Command. The string parameter must be an
        /// absolute URL, or the Uri constructor throws before OpenBrowser's own catch can handle
        /// it.
        /// </summary>
        public ICommand TapCommand =>
                                    new Command<string>(async (string url) =>
                                    {
                                        await OpenBrowser(new Uri(url));
                                    });
        /// <summary>
        /// Only shows the date list; nothing here hides it again.
        /// </summary>
        public ICommand DifferentDateLinkTapCommand => new Command(() =>
        {
            DatesIsVisible = true;
        });



        /// <summary>
        /// Initializes a new instance of the <see cref="OrderInformationViewModel" /> class.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="mapper">The mapper.</param>
        /// <param name="enrollmentApi">The enrollment API.</param>
        public OrderInformationViewModel(INavigationService navigationService, IMapper mapper, IEnrollmentApi enrollmentApi, ISitecoreService sitecoreService) : base(sitecoreService, navigationService)
        {
            _navigationService = navigationService;
            this.mapper = mapper;
            this.enrollmentApi = enrollmentApi;
            // The date list starts hidden until the different-date link is tapped.
            DatesIsVisible = false;

            // Place Order is enabled only when both checkboxes are ticked. IsOrderExec is read
            // inside the selector but is not one of the watched values, so setting it alone does
            // not re-evaluate canOrder.
            var canOrder = this.WhenAnyValue(x => x.IsAuthorizationChecked, x => x.IsTermsAndConditionsChecked, (auth, terms) => auth && terms && !IsOrderExec);
            // IsOrderExec is set true before the request and reset after it;
            // PlaceOrderCommandAsync catches its own exceptions, so the reset line is always
            // reached.
            PlaceOrderCommand = ReactiveCommand.CreateFromTask(async () =>
            {
                IsOrderExec = true;
                await PlaceOrderCommandAsync();
                IsOrderExec = false;
            }, canOrder);
        }

        /// <summary>
        /// Place order command asynchronous.
        /// </summary>
        public async Task PlaceOrderCommandAsync()
        {
            try
            {
                // Navigation to the confirmation page happens only when the service returned a
                // Response; otherwise the user stays on this page and no message is shown here.
                var res = await ChangePlan(currentProfile);
                if (res.Response != null)
                {
                    // These keys are read by OrderConfirmationViewModel.Initialize, so a key
                    // renamed here must be renamed there too.
                    var parameters = new NavigationParameters
                    {
                        {"selectedPlan", SelectedPlan },
                        {"planChangeResult",  res.Response.Result },
                        {"currentPlan", CurrentPlanDetails },
                        {"startDate", StartDate }
                    };

                    await _navigationService.NavigateAsync("OrderConfirmationPage", parameters);
                }
            }
            catch (Exception e)
            {
                ExceptionsManager.Manage(this, e);
                ExceptionsManager.RecordEvent("OrderInformationViewModel", this);
            }
        }

        /// <summary>
        /// Handles the <see cref="BaseViewModel.OnUserProfileLoaded" /> event.
        /// </summary>
        /// <param name="profile">The profile.</param>
        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            await PerformBusyActionAsync(async () =>
            {
                currentProfile = profile;

                var selectedAccount = await GetUserProfile(currentProfile);
                ServiceAddress = selectedAccount.ServiceAddress.GetFormattedMultiLineString();
                AccountOwner = profile.AccountOwner;
                AccountNumber = profile.SelectedAccountNumber;
                PartnerNumber = profile.PartnerNumber;

                // The connect dates are loaded after the profile is stored, because
                // ConnectDateSetup reads currentProfile.
                await ConnectDateSetup();
            }, false);
        }

        /// <summary>
        /// Call when appearing.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            // Nothing happens until OnUserProfileLoaded has stored a profile; after that, every
            // appearance reloads the account fields and the connect dates.
            if (currentProfile != null)
            {
                await PerformBusyActionAsync(async () =>
                {
                    var selectedAccount = await GetUserProfile(currentProfile);
                    ServiceAddress = selectedAccount.ServiceAddress.GetFormattedMultiLineString();
                    AccountOwner = currentProfile.AccountOwner;
                    AccountNumber = currentProfile.SelectedAccountNumber;
                    PartnerNumber = currentProfile.PartnerNumber;

                    await ConnectDateSetup();
                }, false);
            }
        }

        /// <summary>
        /// Connects the date setup.
        /// </summary>
        private async Task ConnectDateSetup()
        {
            var res = await GetConnectDates(currentProfile);

            // When ShowWantDifferentDate is true, the service's DefaultDate is preselected;
            // otherwise the first meter-read date is used. An empty ListOfMeterRead in the second
            // case falls back to DefaultDate.
            var selected = ShowWantDifferentDate || !res.ListOfMeterRead.Any() ? res.DefaultDate : res.ListOfMeterRead.First().MeterReadDate;

            // Every entry matching the chosen date is flagged as selected, and entries are never
            // cleared, so flags from an earlier list object stay as they were.
            foreach (var e in res.ListOfMeterRead)
            {
                if (e.MeterReadDate == selected)
                {
                    e.IsSelected = true;
                }
            }

            ConnectDates = res;
            StartDate = selected;
            // Gives each row 34 units of height; for example, 5 dates give a height of 170.
            DateSelectionHeight = ConnectDates.ListOfMeterRead.Count * 34;
        }

        /// <summary>
        /// Call when the ViewModel is completely loaded in the view.
        /// </summary>
        public async override void OnViewLoaded()
        {
            if (CurrentItem == null)
            {
                // The content is fetched only once; CurrentItem supplies this page's text after
                // that.
                await GetSitecoreContentByName("OrderInformationViewModel");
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
            return await Task.Run(() =>
            {
                currentProfile = profile;
                return currentProfile.GetSelectedAccount();
            });
        }

        /// <summary>
        /// Opens the browser.
        /// </summary>
        /// <param name="uri">The URI.</param>
        public async Task OpenBrowser(Uri uri)
        {
            try
            {
                await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
            }
            catch (Exception e)
            {
                ExceptionsManager.Manage(this, e);
                ExceptionsManager.RecordEvent("OrderInformationViewModel", this);
            }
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
            if (parameters.TryGetValue("selectedPlan", out Offer plan))
            {
                if (plan != null)
                {
                    SelectedPlan = plan;
                    // The terms link comes from the chosen plan; without a "selectedPlan"
                    // parameter, TermsAndConditions stays null.
                    TermsAndConditions = SelectedPlan.TermsOfServiceLink;
                }
            }

            if (parameters.TryGetValue("currentPlan", out string savedPlan))
            {
                if (savedPlan != null)
                {
                    CurrentPlanDetails = savedPlan;
                }
            }

            if (parameters.TryGetValue("isMTM", out bool isMtm))
            {
                // A month-to-month plan ("isMTM" true) sets ShowWantDifferentDate to false, which
                // makes ConnectDateSetup preselect the first meter-read date instead of the
                // default date.
                ShowWantDifferentDate = !isMtm;
            }

            if (parameters.TryGetValue("newPlan", out string newPlan))
            {
                if (newPlan != null)
                {
                    NewPlanDetails = newPlan;
                }
            }

            base.Initialize(parameters);
        }

        /// <summary>
        /// Changes the plan.
        /// </summary>
        /// <param name="profile">The profile.</param>
        public async Task<ServiceResult<ChangePlanResponse>> ChangePlan(UserProfile profile)
        {
            // An EnrollmentChannel that fails to parse as a DwellingTypeEnum name falls back to
            // Residential; the parsed enum name is then sent as DwellingType.
            var enrollmentChannel = Enum.TryParse(profile.EnrollmentChannel, out GetKypProductOfferRequest.DwellingTypeEnum channel) ? channel : GetKypProductOfferRequest.DwellingTypeEnum.Residential;

            var request = new ChangePlanRequest
            {
                BusinessPartnerNumber = profile.PartnerNumber,
                ContractAccountNumber = profile.SelectedAccountNumber,
                StartDate = StartDate.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'"),
                Esiid = profile.SelectedEsiId,
                ExtId = "",
                DwellingType = enrollmentChannel.ToString(),
                ProductId = SelectedPlan.Id,
                ProductTerm = SelectedPlan.Term
            };

            // The API call is wrapped in PerformBusyActionAsync, and its ServiceResult is returned
            // to the caller unchanged.
            return await PerformBusyActionAsync(async () =>
            {
                return await enrollmentApi.ChangePlan(request);
            });
        }

        /// <summary>
        /// Gets the connect dates.
        /// </summary>
        /// <param name="profile">The profile.</param>
        public async Task<MeterDatesResult> GetConnectDates(UserProfile profile)
        {
            var request = new MeterDatesRequest()
            {
                PartnerNumber = profile.PartnerNumber,
                Esiid = profile.SelectedEsiId
            };

            var response = await PerformBusyActionAsync(async () =>
            {
                return await enrollmentApi.GetConnectDate(request);
            });
            // Assumes a Response is present; if it is null, this throws, and the exception reaches
            // the awaiting profile-load handler.
            return response.Response.Result;
        }
    }
}
