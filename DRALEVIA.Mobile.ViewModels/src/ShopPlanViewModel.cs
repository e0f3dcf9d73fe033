/*
 * A Xamarin.Forms view model for a screen that shows the customer's current and pending energy
 * plans, their product categories, forecast usage and a list of plan offers, and that opens an
 * order page when an offer is chosen. Once a user profile arrives, the profile is stored and three
 * loads run in order: offers from the enrollment service, plans and products from the plan
 * service, and forecast usage from the consumption service. OnAppearing repeats the same three
 * loads, but only after a profile has been stored. Display text comes from format strings looked
 * up by key in CurrentItem. Failures are logged through ExceptionsManager and leave the affected
 * properties at their previous or default values.
 */
using AutoMapper;
using Plugin.Settings;
using Prism.AppModel;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Services.Client;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using UserProfile = DRALEVIA.Mobile.Core.Models.UserProfile;

namespace DRALEVIA.Mobile.ViewModels
{
    public class ShopPlanViewModel : BaseViewModel
    {
        /// <summary>
        /// Set only by OnUserProfileLoaded and read by OnAppearing, so the screen refreshes on
        /// appearance only after a profile has been delivered at least once.
        /// </summary>
        private UserProfile currentProfile;
        private readonly IEnrollmentService EnrollmentService;
        private readonly IServiceManager<IEnrollmentApi> EnrollmentManager;
        private readonly IEnrollmentApi enrollmentApi;
        private readonly IPlanService planService;
        private readonly IServiceManager<IPlanApi> PlanManager;
        private readonly IConsumptionService consumptionService;
        private readonly IMapper mapper;
        private INavigationService _navigationService { get; set; }

        private ObservableCollection<Offer> _offers;
        public ObservableCollection<Offer> Offers { get => _offers; set => SetProperty(ref _offers, value); }

        private Offer _bestOffer;
        public Offer BestOffer { get => _bestOffer; set => SetProperty(ref _bestOffer, value); }

        private bool isVisible;
        /// <summary>
        /// True after a successful offers load and false after a failed one, so the view can hide
        /// the offers area.
        /// </summary>
        public bool IsVisible { get => isVisible; set => SetProperty(ref isVisible, value); }

        private string term;
        public string PlanTerm { get => term; set => SetProperty(ref term, value); }

        private string contractEndDate;
        public string ContractEndDate { get => contractEndDate; set => SetProperty(ref contractEndDate, value); }

        private FormattedString productName;
        public FormattedString ProductName { get => productName; set => SetProperty(ref productName, value); }

        private string averageUsagekWh;
        public string AverageUsagekWh { get => averageUsagekWh; set => SetProperty(ref averageUsagekWh, value); }

        private string planName;
        public string PlanName { get => planName; set => SetProperty(ref planName, value); }

        private bool _showCurrentPlan;
        public bool ShowCurrentPlan { get => _showCurrentPlan; set => SetProperty(ref _showCurrentPlan, value); }

        private bool _showPendingPlan;
        public bool ShowPendingPlan { get => _showPendingPlan; set => SetProperty(ref _showPendingPlan, value); }

        private string pendingPlanName;
        public string PendingPlanName { get => pendingPlanName; set => SetProperty(ref pendingPlanName, value); }

        private string pendingTerm;
        public string PendingPlanTerm { get => pendingTerm; set => SetProperty(ref pendingTerm, value); }

        private string contractStartDate;
        public string ContractStartDate { get => contractStartDate; set => SetProperty(ref contractStartDate, value); }

        private bool showManageSettings;
        public bool ShowManageSettings { get => showManageSettings; set => SetProperty(ref showManageSettings, value); }

        private string planDetails;
        public string PlanDetails { get => planDetails; set => SetProperty(ref planDetails, value); }

        private PlanDetail currentPlan;
        /// <summary>
        /// Holds the first plan in the plan-service response; SelectPlan reads its Term to decide
        /// the isMTM navigation flag.
        /// </summary>
        public PlanDetail CurrentPlan { get => currentPlan; set => SetProperty(ref currentPlan, value); }

        private string currentPlanInfo;
        /// <summary>
        /// Formatted with the same template as NewPlanInfo, so the order page receives both plans
        /// described in the same shape.
        /// </summary>
        public string CurrentPlanInfo { get => currentPlanInfo; set => SetProperty(ref currentPlanInfo, value); }

        private string newPlanInfo;
        public string NewPlanInfo { get => newPlanInfo; set => SetProperty(ref newPlanInfo, value); }

        private string bestMatchForYou;
        public string BestMatchForYou { get => bestMatchForYou; set => SetProperty(ref bestMatchForYou, value); }

        private string fitOffer;
        public string FitOffer { get => fitOffer; set => SetProperty(ref fitOffer, value); }

        // Commands
        public ICommand SelectPlanCommand => new Command<Offer>(async (offer) =>
        {
            // A new Command is built each time the property is read; each one forwards the tapped
            // Offer to SelectPlan.
            await SelectPlan(offer);
        });

        /// <summary>
        /// The bound string is turned into a Uri before OpenBrowser runs, so the Uri constructor
        /// runs outside OpenBrowser's try block.
        /// </summary>
        public ICommand TapCommand => new Command<string>(async (url) => { await OpenBrowser(new Uri(url)); });

        public ShopPlanViewModel(
            INavigationService navigationService,
            IEnrollmentService enrollmentService,
            IPlanService planService,
            IConsumptionService consumptionService,
            IEnrollmentApi enrollmentApi,
            IMapper mapper,
            ISitecoreService sitecoreService) : base(sitecoreService, navigationService)
        {
            // The constructor only stores its dependencies; no data is loaded until the view or
            // the profile callbacks run.
            _navigationService = navigationService;
            EnrollmentService = enrollmentService;
            this.mapper = mapper;
            this.EnrollmentManager = new ServiceManager<IEnrollmentApi>(enrollmentApi);
            this.enrollmentApi = enrollmentApi;
            this.planService = planService;
            this.consumptionService = consumptionService;
        }

        public async Task SelectPlan(Offer offer)
        {
            // Builds the term fragment for the new plan: a Term of 12 gives " 12 " followed by the
            // PlanPeriodText value, while a Term of 0 or less gives the month-to-month text.
            var s = offer.Term > 0 ? $" {offer.Term} {CurrentItem["PlanPeriodText"]}" : $" {CurrentItem["PlanPeriodMonthToMonthText"]}";

            // BaseRate is multiplied by 100 before formatting, so a rate of 0.125 is passed to the
            // template as 12.5.
            NewPlanInfo = string.Format(CurrentItem["NewPlanDetailsText"], offer.Name, s, offer.BaseRate * 100);
            // isMTM is true only when the current plan's Term, lowercased, equals "months"
            // exactly; a missing plan or term makes it false, because null never equals the
            // string.
            var navigationParams = new NavigationParameters()
            {
                { "selectedPlan", offer },
                { "currentPlan", CurrentPlanInfo },
                { "isMTM", CurrentPlan?.Term?.ToLower() == "months" },
                { "newPlan", NewPlanInfo }
            };
            await this._navigationService.NavigateAsync("OrderInformationPage", navigationParams);
        }

        public override async void OnAppearing()
        {
            // The three loads run inside PerformBusyActionAsync in a fixed order. Offers go first,
            // so BestOffer and FitOffer are set before the plan texts are rebuilt.
            base.OnAppearing();
            if (currentProfile != null)
            {
                await PerformBusyActionAsync(async () =>
                {
                    // Get deal offers
                    Offers = await GetOffers(currentProfile);
                    
                    // Get plans and products for the account
                    await GetPlansAndProducts(
                            currentProfile.PartnerNumber,
                            currentProfile.SelectedAccountNumber,
                            currentProfile.SelectedEsiId);

                    await GetForecastInfo(
                            currentProfile.SelectedAccountNumber,
                            currentProfile.SelectedEsiId,
                            currentProfile.PartnerNumber);
                });
            }
    }

        public override async void OnViewLoaded()
        {
            // Content is fetched by name only when CurrentItem is still null, and that fetch
            // finishes before the base OnViewLoaded runs. Every CurrentItem[...] lookup later in
            // the class depends on this content.
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName("ShopPlanViewModel");
            }
            base.OnViewLoaded();
        }

        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            // The profile is stored first because OnAppearing checks it; the loads then run in the
            // same order as in OnAppearing.
            await PerformBusyActionAsync(async () =>
            {
                try
                {
                    // Set the following values after first getting user's selected SA and ESI
                    currentProfile = profile;

                    // Get deal offers
                    var offers = await GetOffers(currentProfile);
                    Offers = offers;

                    // Get plans and products for the account
                    await GetPlansAndProducts(
                            currentProfile.PartnerNumber,
                            currentProfile.SelectedAccountNumber,
                            currentProfile.SelectedEsiId);

                    // Get forecast
                    await GetForecastInfo(
                            currentProfile.SelectedAccountNumber,
                            currentProfile.SelectedEsiId,
                            currentProfile.PartnerNumber);

                    // Set only here, and only after all three loads, because it needs the
                    // profile's first name.
                    BestMatchForYou = string.Format(CurrentItem["BestMatchPlanOfferText"], currentProfile.FirstName);
                }
                catch (Exception ex)
                {
                    // Any exception thrown by the loads or the formatting is logged here and not
                    // rethrown, so the busy action still completes.
                    ExceptionsManager.Manage(this, ex);
                    ExceptionsManager.RecordEvent("ShopPlanViewModelError", this);
                }
            });
        }

        public async Task OpenBrowser(Uri uri)
        {
            try
            {
                // Opens the link with the platform's preferred browser mode; any exception is
                // logged and the caller continues normally.
                await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
            }
            catch (Exception e)
            {
                ExceptionsManager.Manage(this, e);
                ExceptionsManager.RecordEvent("ShopPlanViewModel", this);
            }
        }

        private async Task<ObservableCollection<Offer>> GetOffers(UserProfile profile)
        {
            // EnrollmentChannel is parsed as a dwelling-type enum name. Any value that does not
            // parse falls back to Residential.
            var dwellingType = Enum.TryParse(profile.EnrollmentChannel, out GetKypProductOfferRequest.DwellingTypeEnum myEnum) ? myEnum : GetKypProductOfferRequest.DwellingTypeEnum.Residential;
            // Channel is the runtime platform name. Intent and language are fixed to CurrentPlan
            // and English, and the postal code comes from the profile's selected service address.
            var request = new GetOffersRequest()
            {
                Esiid = profile.SelectedEsiId,
                Channel = Device.RuntimePlatform.ToString(),
                CustomerIntent = GetKypProductOfferRequest.IntentEnum.CurrentPlan.GetStringValue(),
                DwellingType = dwellingType.GetStringValue(),
                Language = DRALEVIA.Services.Client.Models.UserProfile.LanguageEnum.English.GetStringValue(),
                PostalCode = profile.GetSelectedServiceAddress().PostalCode,
                PromoCode = dwellingType == GetKypProductOfferRequest.DwellingTypeEnum.MultiFamily ? 
                            GetKypProductOfferRequest.PromoCodeEnum.MDU.GetStringValue() : 
                            GetKypProductOfferRequest.PromoCodeEnum.RSD.GetStringValue()
            };

            // The service call runs on a thread-pool thread through Task.Run; the result is then
            // checked for a missing response, errors or a missing result.
            var offers = (await Task.Run(async () => { return await EnrollmentService.GetOffersAsync(request, false); }));

            if (offers.Response == null || offers.Response.HasErrors ||  offers?.Response.Result == null)
            {
                // On failure the offers area is hidden, the exception is logged, and null is
                // returned, which the callers assign to Offers.
                IsVisible = false;
                ExceptionsManager.RecordEvent("GetOffersFailure", this);
                ExceptionsManager.Manage(this, offers.Exception);
                return null;
            }
            else
            {
                IsVisible = true;
                var offersCollection = new ObservableCollection<Offer>(offers.Response.Result.Offers);

                // Set the BestOffer property and the FitOffer copy of the view
                BestOffer = offersCollection.FirstOrDefault();
                FitOffer = string.Format(CurrentItem["FitOfferText"], BestOffer?.Name);
                return offersCollection;
            }
        }

        private async Task GetPlansAndProducts(string partnerNumber, string accountNumber, string esiId)
        {
            try
            {
                // Stays 0 when the current plan has no rate text.
                var currentRate = 0.0;
                var plansAndProducts = (await Task.Run(async () => { return await planService.GetPlansAndProducts(partnerNumber, accountNumber, esiId, true); }));

                // A missing response or an error flag logs the failure and returns early, leaving
                // every plan property at its previous value.
                if (plansAndProducts.Response == null || plansAndProducts.HasError)
                {
                    ExceptionsManager.RecordEvent("GetPlansAndProductsFailure", this);
                    ExceptionsManager.Manage(this, plansAndProducts.Exception);
                    return;
                }
                else
                {
                    // Show or hide current or pending plan depending on the response
                    ShowCurrentPlan = plansAndProducts.Response.PlanDetails.Count() > 0;
                    ShowPendingPlan = plansAndProducts.Response.PendingPlanDetails.Count() > 0;

                    // Get current plan
                    CurrentPlan = plansAndProducts.Response.PlanDetails.FirstOrDefault();
                    PlanName = ParseHtmlString(currentPlan.PlanName);
                    PlanTerm = currentPlan.Term;
                    ContractEndDate = currentPlan.ContractEndDate;
                    // The rate text is parsed with the current culture's number format.
                    currentRate = !string.IsNullOrEmpty(currentPlan.Rate) ? Double.Parse(currentPlan.Rate) : 0;

                    // Get pending plan, custom logic for multiple pending so the last element gets the data
                    foreach (var pp in plansAndProducts.Response.PendingPlanDetails)
                    {
                        PendingPlanName = ParseHtmlString(pp.PlanName);
                        PendingPlanTerm = pp.Term;
                        ContractStartDate = pp.ContractStartDate;
                    }

                    // Get products
                    var productCategories = plansAndProducts.Response.ProductCategories;

                    // If there are no active products add a placeholder category to display product not found
                    if (productCategories.Count == 0)
                    {
                        productCategories.Add(new ProductCategory() { Name = CurrentItem["LabelProductNoProducts"] ?? "" });
                    }

                    // Each category becomes one span, and every span except the last ends with a
                    // newline. For categories A and B this gives "A\n" then "B", so no trailing
                    // blank line appears.
                    var formattedResult = new FormattedString();
                    var i = 0;
                    foreach (var item in productCategories)
                    {
                        i++;
                        if (i == productCategories.Count)
                        {
                            formattedResult.Spans.Add(new Span() { Text = item.Name.FormatProductName() });
                        }
                        else
                        {
                            formattedResult.Spans.Add(new Span() { Text = item.Name.FormatProductName() + "\n" });
                        }
                    }
                    ProductName = formattedResult;

                    // Determine if the plan is a fixed rate or Month-to-Month
                    var currentTerm = PlanTerm.ToUpperInvariant().Contains("MONTHS") ? $"{PlanTerm} - { CurrentItem["FixedPlanPeriodText"]}" : CurrentItem["PlanPeriodMonthToMonthText"];
                    // Uppercases only the first character. A term such as "12 Months" starts with
                    // a digit and is unchanged, while month-to-month text starting with a
                    // lowercase letter gets a capital.
                    if (!string.IsNullOrEmpty(currentTerm)) currentTerm = char.ToUpper(currentTerm[0]) + currentTerm.Remove(0, 1);
                    PlanDetails = string.Format(CurrentItem["PlanDetailText"], currentTerm, currentRate);
                    // The current plan name fills the same slot the offer name fills in NewPlanInfo.
                    CurrentPlanInfo = string.Format(CurrentItem["NewPlanDetailsText"], PlanName, currentTerm, currentRate);
                    
                    // This event is recorded only when every step above has completed without an
                    // exception.
                    ExceptionsManager.RecordEvent("PlanAndProduct_Successfully_Loaded", this);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from parsing or formatting are caught here, so the caller still goes
                // on to load the forecast.
                ExceptionsManager.Manage(this, ex);
                ExceptionsManager.RecordEvent("GetPlansAndProductsFailure", this);
            }
        }

        public string ParseHtmlString(string value)
        {
            // Only the first marker found, checked in the order TM, SM, registered, is turned into
            // its symbol, because the branches are else-if. For example, "Saver<sup>TM</sup>"
            // becomes "Saver™".
            if (value.Contains("<sup>TM</sup>"))
            {
                value = value.Replace("<sup>TM</sup>", "™");
            } else if(value.Contains("<sup>SM</sup>"))
            {
                value = value.Replace("<sup>SM</sup>", "℠");
            } else if (value.Contains("<sup>&reg;</sup>"))
            {
                value = value.Replace("<sup>&reg;</sup>", "®");
            }
            // Then every remaining tag is removed while its inner text is kept; "<b>Basic</b>
            // Plan" becomes "Basic Plan".
            return System.Text.RegularExpressions.Regex.Replace(value, "<[^>]*>", String.Empty,System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        private async Task GetForecastInfo(string accountNumber, string esiId, string partnerNumber)
        {
            var forecastInfo = await Task.Run(async () => { return await consumptionService.CallAsync(svc => svc.GetForecastInfo(accountNumber, esiId, partnerNumber), null); });
            // The exception is recorded only when the result is both empty and in error; in every
            // case the method goes on to set the usage text.
            if (forecastInfo.IsEmpty && forecastInfo.HasError)
            {
                ExceptionsManager.RecordException(this, forecastInfo.Exception);
            }
            // A missing response or a null TotalForecastUsage both give 0, so the text reads "0
            // kWh"; a usage of 850 gives "850 kWh".
            var forecastUsage = forecastInfo.Response != null ? forecastInfo.Response.TotalForecastUsage ?? 0 : 0;
            AverageUsagekWh = $"{forecastUsage} kWh";
        }
    }
}
