/*
 * Runs the second step of an online account sign-up. OnNavigatedTo receives the validated account
 * result and prefills the email choice, and OnViewLoaded loads page content and the security
 * question list from the Sitecore API. Continue checks that the username is free, runs the
 * injected validator, merges the account result, the partner details from the customer API and the
 * form values into a CreateOnlineAccountRequest, and passes it to the third step page under
 * "COARequest". Continue relies on ValidAccountResult having been set by OnNavigatedTo. Failures
 * go to ExceptionsManager.
 */
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using FluentValidation;
using FluentValidation.Results;
using System.Threading.Tasks;
using DRALEVIA.Mobile.ViewModels.Utils;
using Microsoft.AppCenter.Crashes;

namespace DRALEVIA.Mobile.ViewModels
{
    public class AccountInformationStepTwoViewModel : BaseViewModel, INavigationAware, INavigatedAware
    {
        /// <summary>
        /// Each API is wrapped in a ServiceManager built in the constructor, and every call goes
        /// through InvokeAsync. The callers here read HasError, Exception and the payload at
        /// Response.Response from the result it returns.
        /// </summary>
        private IServiceManager<ISitecoreApi> SitecoreApiClientManager { get; set; }
        private IServiceManager<ICustomerApi> CustomerApiClientManager { get; set; }

        private INavigationService _navigationService { get; set; }
        /// <summary>
        /// Holds the account data received in OnNavigatedTo. Continue takes the contract account,
        /// names, BP number and customer classification from it.
        /// </summary>
        private IsValidAccountDRALEVIAResult _isValidAccountDRALEVIAResult;

        public IsValidAccountDRALEVIAResult ValidAccountResult
        {
            get => _isValidAccountDRALEVIAResult;
            set => SetProperty(ref _isValidAccountDRALEVIAResult, value);
        }

        /// <summary>
        /// Checks this view model's own properties in Continue. When it fails, only the first error
        /// message is shown.
        /// </summary>
        readonly IValidator<AccountInformationStepTwoViewModel> validator;
        /// <summary>
        /// SecurityQuestion is filled from the taxonomy call, and SelectedSecurityQuestion holds
        /// the user's pick from that list.
        /// </summary>
        private List<string> _securityQuestion;
        private string _selectedSecurityQuestion;

        public List<string> SecurityQuestion
        {
            get => _securityQuestion;
            set => SetProperty(ref _securityQuestion, value);
        }

        public string SelectedSecurityQuestion
        {
            get => _selectedSecurityQuestion;
            set => SetProperty(ref _selectedSecurityQuestion, value);
        }

        /// <summary>
        /// Several options are kept as separate boolean pairs (paperless or not, terms accepted or
        /// not, offers or not). Continue in this class reads only the positive member of each pair.
        /// </summary>
        private string userName;
        private string password;
        private string confirmPassword;
        private string emailAddress;
        private bool isCurrentEmailAddress;
        private bool isEmailSelectorShow;
        private string alterNativeEmailAddress;
        private string alterNativeConfirmEmailAddress;
        private string securityAnswer;
        private bool isNotPaperlessBilling;
        private bool ispaperlessBilling;
        private bool hasAcceptedTermsAndConditions;
        private bool hasNotAcceptedTermsAndConditions;
        private bool hasSpecialOffers;
        private bool hasNotSpecialOffers;
        private bool paperLessInfoIsVisible;

        public string UserName
        {
            get => userName;
            set => SetProperty(ref userName, value);
        }
        public string Password
        {
            get => password;
            set => SetProperty(ref password, value);
        }

        public string ConfirmPassword
        {
            get => confirmPassword;
            set => SetProperty(ref confirmPassword, value);
        }

        /// <summary>
        /// Exposed as CurrentEmailAddress but stored in emailAddress. It is filled only from the
        /// account result in OnNavigatedTo.
        /// </summary>
        public string CurrentEmailAddress
        {
            get => emailAddress;
            set => SetProperty(ref emailAddress, value);
        }

        /// <summary>
        /// Continue uses this flag to choose between the current and the alternative email for the
        /// new profile.
        /// </summary>
        public bool IsCurrentEmailAddress
        {
            get => isCurrentEmailAddress;
            set => SetProperty(ref isCurrentEmailAddress, value);
        }
        /// <summary>
        /// OnNavigatedTo always sets this together with IsCurrentEmailAddress: both are true when
        /// the account has an email, and both are false otherwise.
        /// </summary>
        public bool IsEmailSelectorShow
        {
            get => isEmailSelectorShow;
            set => SetProperty(ref isEmailSelectorShow, value);
        }

        public string AlterNativeEmailAddress
        {
            get => alterNativeEmailAddress;
            set => SetProperty(ref alterNativeEmailAddress, value);
        }

        public string AlterNativeConfirmEmailAddress
        {
            get => alterNativeConfirmEmailAddress;
            set => SetProperty(ref alterNativeConfirmEmailAddress, value);
        }

        public string SecurityAnswer
        {
            get => securityAnswer;
            set => SetProperty(ref securityAnswer, value);
        }

        public bool IsNotPaperlessBilling
        {
            get => isNotPaperlessBilling;
            set => SetProperty(ref isNotPaperlessBilling, value);
        }

        public bool IspaperlessBilling
        {
            get => ispaperlessBilling;
            set => SetProperty(ref ispaperlessBilling, value);
        }

        public bool HasAcceptedTermsAndConditions
        {
            get => hasAcceptedTermsAndConditions;
            set => SetProperty(ref hasAcceptedTermsAndConditions, value);
        }

        public bool HasNotAcceptedTermsAndConditions
        {
            get => hasNotAcceptedTermsAndConditions;
            set => SetProperty(ref hasNotAcceptedTermsAndConditions, value);
        }

        public bool HasSpecialOffers
        {
            get => hasSpecialOffers;
            set => SetProperty(ref hasSpecialOffers, value);
        }

        public bool HasNotSpecialOffers
        {
            get => hasNotSpecialOffers;
            set => SetProperty(ref hasNotSpecialOffers, value);
        }

        /// <summary>
        /// Flipped by PaperlessLabelTappedCommand through PaperLessTapped.
        /// </summary>
        public bool PaperLessInfoIsVisible
        {
            get => paperLessInfoIsVisible;
            set => SetProperty(ref paperLessInfoIsVisible, value);
        }

        /// <summary>
        /// Each command wraps one of this class's methods and is bound from the view.
        /// </summary>
        public CustomDelegateCommand BackCommand { get; set; }
        public CustomDelegateCommand ContinueCommand { get; set; }
        public CustomDelegateCommand CancelCommand { get; set; }
        public CustomDelegateCommand PaperlessLabelTappedCommand { get; set; }

        /// <summary>
        /// Only stores dependencies and creates commands. No network call happens here; data loads
        /// in OnViewLoaded and Continue.
        /// </summary>
        public AccountInformationStepTwoViewModel(INavigationService navigationService,
            ISitecoreService sitecoreService, ISitecoreApi sitecoreApi, ICustomerApi customerApi, IValidator<AccountInformationStepTwoViewModel> validator)
            : base(sitecoreService, navigationService)
        {
            _navigationService = navigationService;
            SitecoreApiClientManager = new ServiceManager<ISitecoreApi>(sitecoreApi);
            CustomerApiClientManager = new ServiceManager<ICustomerApi>(customerApi);
            this.validator = validator;

            ContinueCommand = new CustomDelegateCommand(Continue);
            BackCommand = new CustomDelegateCommand(Back);
            CancelCommand = new CustomDelegateCommand(Cancel);

            PaperlessLabelTappedCommand = new CustomDelegateCommand(PaperLessTapped);
        }

        /// <summary>
        /// Page content is fetched only while CurrentItem is null, so later loads reuse it. The
        /// security questions are requested on every load. CurrentItem also supplies the alert
        /// texts used in Continue.
        /// </summary>
        public override async void OnViewLoaded()
        {
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }
            // The literal is the taxonomy node name passed on to
            // SitecoreGetTaxonomyItemsByNodeAsync.
            await GetSecurityQuestionsAsync("Security Questions");
        }

        /// <summary>
        /// Runs the taxonomy call under PerformBusyActionAsync. The list is assigned only when no
        /// error is flagged and every level of the result is non-null, so an empty or failed call
        /// leaves SecurityQuestion as it was.
        /// </summary>
        private async Task GetSecurityQuestionsAsync(string secuirtyQuestions)
        {
            var results = await PerformBusyActionAsync(async () =>
                 await SitecoreApiClientManager.InvokeAsync<List<string>>(async cl =>
                    await cl.SitecoreGetTaxonomyItemsByNodeAsync(secuirtyQuestions)
                )
             );

            if (results != null && !results.HasError && results.Response != null && results.Response.Response != null)
            {
                SecurityQuestion = results.Response.Response;
            }

            // On error the exception goes to ExceptionsManager with its default policy, and the
            // question list is not changed.
            if (results.HasError)
            {
                ExceptionsManager.Manage(this, results.Exception);
            }
        }

        /// <summary>
        /// Each tap inverts the flag, so two taps return it to its starting value.
        /// </summary>
        private void PaperLessTapped()
        {
            PaperLessInfoIsVisible = !PaperLessInfoIsVisible;
        }
        /// <summary>
        /// The steps run in this order: username lookup, validation, request assembly, then
        /// navigation. Any exception in them lands in the catch block.
        /// </summary>
        public async void Continue()
        {
            try
            {
                var results = await PerformBusyActionAsync(async () =>
                    await SitecoreApiClientManager.InvokeAsync<HttpStatusResult>(async cl =>
                        await cl.SitecoreFindUserByNameAsync(userName))
                );

                // Validation runs before the lookup result is examined, but its outcome is used
                // only once the username is known to be free.
                var validationResult = validator.Validate(this);

                // Success.Value being true means the lookup found an existing user, so the name is
                // taken. The case is reported to App Center Crashes, and an alert whose text comes
                // from CurrentItem is shown. If the lookup itself errored, this condition is false
                // and the flow goes on.
                if (results != null && !results.HasError && results.Response.Response.Success.Value)
                {
                    Crashes.TrackError(new Exception($"Username ({userName}) is not available"));
                    await AlertAsync("Error", CurrentItem["ErrorUserNameNotAvailable"], "Ok");
                    return;
                }

                // When validation fails, nothing is built and only validationResult.Errors[0] is
                // shown.
                if (validationResult.IsValid)
                {
                    // Both nested objects start empty so that the assignments that follow have
                    // targets.
                    var CreateAccountRequest = new CreateOnlineAccountRequest { BusinessPartnerDetailInformation = new BusinessPartnerInformation { }, UserProfile = new Services.UserProfile { } };
                    CreateAccountRequest.BusinessPartnerDetailInformation.AccountNumber = ValidAccountResult.ContractAccount;


                    // The partner details are used further down only if the result and both nested
                    // Response levels are non-null.
                    var resultBPInformation = await PerformBusyActionAsync(async () =>
                       await CustomerApiClientManager.InvokeAsync<BusinessPartnerInformation>(async cl =>
                          await cl.CustomerGetPartnerDetailsByContractAccountAsync(ValidAccountResult.ContractAccount))
                    );

                    // If IsCurrentEmailAddress is true the prefilled address is used; otherwise
                    // AlterNativeEmailAddress is used even when it is empty.
                    CreateAccountRequest.UserProfile.Email = IsCurrentEmailAddress ? CurrentEmailAddress : AlterNativeEmailAddress;

                    // The classification is mapped across: Number2 on the account result becomes
                    // Number1 on the request, and any other value becomes Number2.
                    if (ValidAccountResult.CustomerClassification == IsValidAccountDRALEVIAResult.CustomerClassificationEnum.Number2) // for residential
                    {
                        CreateAccountRequest.UserProfile.FirstName = ValidAccountResult.FirstName;
                        CreateAccountRequest.UserProfile.LastName = ValidAccountResult.LastName;
                        CreateAccountRequest.BusinessPartnerDetailInformation.PartnerNumber = ValidAccountResult.BPNumber;
                        CreateAccountRequest.CustomerClassification = CreateOnlineAccountRequest.CustomerClassificationEnum.Number1;
                    }
                    else
                    {
                        // Empty names get fallbacks. With contract account 123 and no names,
                        // FirstName becomes "CA - 123". With FirstName "Acme" and an empty
                        // LastName, both become "Acme". The BP number goes to
                        // OrganizationPartnerNumber here, not PartnerNumber.
                        CreateAccountRequest.UserProfile.FirstName =
                            string.IsNullOrEmpty(ValidAccountResult.FirstName) ? string.Format("CA - {0}", ValidAccountResult.ContractAccount) : ValidAccountResult.FirstName;
                        CreateAccountRequest.UserProfile.LastName =
                            string.IsNullOrEmpty(ValidAccountResult.LastName) ? ValidAccountResult.FirstName : ValidAccountResult.LastName;
                        CreateAccountRequest.BusinessPartnerDetailInformation.OrganizationPartnerNumber = ValidAccountResult.BPNumber;
                        CreateAccountRequest.CustomerClassification = CreateOnlineAccountRequest.CustomerClassificationEnum.Number2;
                    }
                    // A null or empty selection is sent as string.Empty, so the question field is
                    // never null.
                    CreateAccountRequest.UserProfile.SecurityQuestion = !string.IsNullOrEmpty(SelectedSecurityQuestion) ? SelectedSecurityQuestion : string.Empty;
                    CreateAccountRequest.UserProfile.SecurityAnswer = SecurityAnswer;
                    CreateAccountRequest.Password = Password;
                    // When partner details arrived, the fetched object becomes the request's
                    // detail object. Its driver license, tax id and other fields are then
                    // normalised, and its address is also copied into the user profile.
                    if (resultBPInformation != null && resultBPInformation.Response != null && resultBPInformation.Response.Response != null)
                    {
                        CreateAccountRequest.BusinessPartnerDetailInformation.BillingType = IspaperlessBilling ? BusinessPartnerInformation.BillingTypeEnum.Number0 : BusinessPartnerInformation.BillingTypeEnum.Number1;
                        CreateAccountRequest.BusinessPartnerDetailInformation.NoMarketingEmail = HasSpecialOffers;
                        CreateAccountRequest.BusinessPartnerDetailInformation = resultBPInformation.Response.Response;
                        if (!string.IsNullOrEmpty(resultBPInformation.Response.Response.SSN))
                        {
                            CreateAccountRequest.BusinessPartnerDetailInformation.SSN = resultBPInformation.Response.Response.SSN;
                        }
                        if (resultBPInformation.Response.Response.DriversLicense != null)
                        {
                            // A new DriverLicense replaces the fetched one. Null number and state
                            // become empty strings, and DateOfBirth becomes DateTime.MinValue when
                            // Convert.ToString gives an empty string, as it does for a null value.
                            CreateAccountRequest.BusinessPartnerDetailInformation.DriversLicense = new DriverLicense();
                            CreateAccountRequest.BusinessPartnerDetailInformation.DriversLicense.Number = resultBPInformation.Response.Response.DriversLicense.Number ?? string.Empty;
                            CreateAccountRequest.BusinessPartnerDetailInformation.DriversLicense.State = resultBPInformation.Response.Response.DriversLicense.State ?? string.Empty;
                            CreateAccountRequest.BusinessPartnerDetailInformation.DriversLicense.DateOfBirth = string.IsNullOrEmpty(Convert.ToString(resultBPInformation.Response.Response.DriversLicense.DateOfBirth))
                                ? DateTime.MinValue : resultBPInformation.Response.Response.DriversLicense.DateOfBirth;
                        }
                        CreateAccountRequest.BusinessPartnerDetailInformation.MothersMaidenName = resultBPInformation.Response.Response.MothersMaidenName;
                        CreateAccountRequest.BusinessPartnerDetailInformation.Address = resultBPInformation.Response.Response.Address;
                        CreateAccountRequest.BusinessPartnerDetailInformation.BillingType = resultBPInformation.Response.Response.BillingType;
                        CreateAccountRequest.BusinessPartnerDetailInformation.IsValidAccount = resultBPInformation.Response.Response.IsValidAccount;
                        if (!string.IsNullOrEmpty(resultBPInformation.Response.Response.TaxId))
                        {
                            CreateAccountRequest.BusinessPartnerDetailInformation.TaxId = resultBPInformation.Response.Response.TaxId;
                        }
                        // This is the same mapping as for the request: Number2 on the account
                        // result gives Number1, and anything else gives Number2.
                        CreateAccountRequest.BusinessPartnerDetailInformation.CustomerClassification = ValidAccountResult.CustomerClassification.Equals(IsValidAccountDRALEVIAResult.CustomerClassificationEnum.Number2) ? BusinessPartnerInformation.CustomerClassificationEnum.Number1 : BusinessPartnerInformation.CustomerClassificationEnum.Number2;
                        CreateAccountRequest.UserProfile.Address = resultBPInformation.Response.Response.Address;
                    }
                    // Set after the partner block because that block can replace the detail
                    // object. This way the contract account is always present on both the details
                    // and the profile.
                    CreateAccountRequest.BusinessPartnerDetailInformation.AccountNumber = ValidAccountResult.ContractAccount;
                    CreateAccountRequest.UserProfile.ContractAccount = ValidAccountResult.ContractAccount;
                    CreateAccountRequest.UserProfile.UserName = UserName;
                    CreateAccountRequest.UserProfile.PaperlessBilling = IspaperlessBilling;
                    CreateAccountRequest.UserProfile.SpecialOffers = HasSpecialOffers;
                    // The profile language is always English.
                    CreateAccountRequest.UserProfile.Language = Services.Client.Models.UserProfile.LanguageEnum.English;
                    CreateAccountRequest.UserName = UserName;

                    // The finished request travels to the next page as the "COARequest" navigation
                    // parameter.
                    NavigationParameters parameters = new NavigationParameters();
                    parameters.Add("COARequest", CreateAccountRequest);

                    // Navigation happens only when terms are accepted. Otherwise a warning with an
                    // empty title is shown and the built request is dropped, so it is rebuilt on
                    // the next Continue.
                    if (HasAcceptedTermsAndConditions)
                        await _navigationService?.NavigateAsync("AccountInformationStepThreePage",parameters);
                    else
                        await AlertAsync("", CurrentItem["WarningAcceptTerms"], "Ok");
                }
                else
                    await AlertAsync("Error", validationResult.Errors[0].ErrorMessage, "Ok");
            }
            catch (Exception ex)
            {            
                // Any exception in the flow is handled with ErrorPolicy.ExitSession and then
                // recorded as an event under this method's name.
                ExceptionsManager.Manage(this, ex, ErrorPolicy.ExitSession);
                ExceptionsManager.RecordEvent("AccountInformationStepTwoViewModel Continue", this);
            }
        }

        /// <summary>
        /// Pops this page off the navigation stack and returns to the first step.
        /// </summary>
        private async void Back()
        {
            await _navigationService?.GoBackAsync();
        }

        /// <summary>
        /// The leading slash makes this an absolute Prism navigation, which replaces the stack with
        /// the login page.
        /// </summary>
        private async void Cancel()
        {
            await _navigationService?.NavigateAsync("/LoginPage");
        }

        /// <summary>
        /// Leaving the page needs no cleanup; the form state stays in the view model.
        /// </summary>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// There are two entry paths. Coming from the first step brings the account result.
        /// Returning from a later step may carry a "ClearPassword" key instead.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.TryGetValue<IsValidAccountDRALEVIAResult>("IsValidAccountDRALEVIAResult", out IsValidAccountDRALEVIAResult isValidAccountDRALEVIAResult))
            {
                if (isValidAccountDRALEVIAResult != null)
                {
                    ValidAccountResult = isValidAccountDRALEVIAResult;

                    // A non-empty email turns on the current-address choice and the selector. When
                    // the email is empty, CurrentEmailAddress is left as it was and both flags
                    // become false.
                    if (!string.IsNullOrEmpty(isValidAccountDRALEVIAResult.EmailAddress))
                    {
                        CurrentEmailAddress = isValidAccountDRALEVIAResult.EmailAddress;
                        IsCurrentEmailAddress = true;
                        IsEmailSelectorShow = true;
                    }
                    else
                    {
                        IsCurrentEmailAddress = false;
                        IsEmailSelectorShow = false;
                    }
                }
            }
            else
            {
                // Only the presence of the key matters: a stored value of false still clears both
                // password fields.
                if (parameters.TryGetValue<bool>("ClearPassword", out bool value))
                {
                    Password = ConfirmPassword = null;
                }
            }
        }

        /// <summary>
        /// Nothing is set up here; the page state comes from OnNavigatedTo and OnViewLoaded.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
        }
    }
}
