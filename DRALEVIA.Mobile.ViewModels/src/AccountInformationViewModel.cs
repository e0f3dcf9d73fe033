/*
 * Runs a two-stage account check for an existing account number, then hands off to a second page.
 * In the first stage, Continue validates this view model, verifies the account number through the
 * customer account API, treats SMB and Mass accounts as SMBPostPay, and then either shows an alert
 * and goes to the login page or fills masked names, addresses and flags for which security
 * questions to show. In the second stage, View_Continue parses the date of birth, validates again,
 * sends the answers as a security question request, and on success navigates to the step two page.
 * That page receives the verification result that Continue stored, so Continue must succeed before
 * View_Continue can pass anything useful. OnViewLoaded fills the state picker from a taxonomy
 * node, and Back returns to the first stage.
 */
#nullable enable
namespace DRALEVIA.Mobile.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using AutoMapper;
    using FluentValidation;
    using Prism.Common;
    using Prism.Navigation;
    using DRALEVIA.Mobile.Core;
    using DRALEVIA.Mobile.Core.DataServices;
    using DRALEVIA.Mobile.Core.Models;
    using DRALEVIA.Mobile.ViewModels.Events;
    using DRALEVIA.Services.Client.Api;
    using DRALEVIA.Services.Client.Client;
    using DRALEVIA.Services.Client.Models;
    using Xamarin.Forms;

    /// <summary>
    /// Account Information ViewModel.
    /// </summary>
    /// <seealso cref="DRALEVIA.Mobile.ViewModels.BaseViewModel" />
    /// <seealso cref="Prism.Navigation.INavigationAware" />
    public class AccountInformationViewModel : BaseViewModel, INavigationAware
    {
        #region member variables
        /// <summary>
        /// Used for both server calls: account verification in Continue and security question
        /// checking in View_Continue.
        /// </summary>
        private readonly ICustomerAccountApi customerAccountApi;
        private readonly IMapper mapper;
        /// <summary>
        /// Holds the number the user types; after a valid account passes Continue, it is
        /// overwritten with the contract account returned by the server.
        /// </summary>
        private string txtAccountNumber;
        /// <summary>
        /// Rebuilt on every call to GetValidateSecurityQuestionRequest and only written there, so
        /// it always holds the most recent request's answers.
        /// </summary>
        private SecurityQuestions securityQuestionsRequest;
        /// <summary>
        /// Set by Continue after its classification rewrite, so an SMB or Mass account is stored as
        /// SMBPostPay; View_Continue passes this object on to the step two page.
        /// </summary>
        private IsValidAccountDRALEVIAResult ValidateAccountResult;
        private readonly IValidator<AccountInformationViewModel> validator;
        /// <summary>
        /// Set by View_Continue from DateOfBirth just before validation, then copied into the
        /// request as CustomerDateOfBirth.
        /// </summary>
        public DateTime Dob;
        #endregion

        #region variables
        private string _txtPlaceHolder;

        /// <summary>
        /// Gets and Sets the TxtPlaceHolder.
        /// </summary>
        /// <value>TxtPlaceHolder.</value>
        public string TxtPlaceHolder
        {
            get { return _txtPlaceHolder; }
            set { SetProperty(ref _txtPlaceHolder, value); }
        }

        private string _txtError;

        /// <summary>
        /// Gets and Sets the TxtError.
        /// </summary>
        /// <value>TxtError.</value>
        public string TxtError
        {
            get { return _txtError; }
            set { SetProperty(ref _txtError, value); }
        }

        /// <summary>
        /// Paired with IsValidInputText: each assignment in this class sets the two to opposite
        /// values, true here and false there for the first stage, reversed once Continue accepts an
        /// account.
        /// </summary>
        private bool _isInvalidInputText;

        /// <summary>
        /// Gets and Sets the IsInvalidInputText.
        /// </summary>
        /// <value>IsInvalidInputText.</value>
        public bool IsInvalidInputText
        {
            get => _isInvalidInputText;
            set => SetProperty(ref _isInvalidInputText, value);
        }

        /// <summary>
        /// Gets and Sets the IsSAPInfoAvailable.
        /// </summary>
        /// <value>IsSAPInfoAvailable.</value>
        private bool isSAPInfoAvailable;
        /// <summary>
        /// Set by Continue from the verification response; View_Continue reads it to decide whether
        /// a missing ESI id ends the flow and whether a failed security check shows an alert.
        /// </summary>
        public bool IsSAPInfoAvailable
        {
            get => isSAPInfoAvailable;
            set => SetProperty(ref isSAPInfoAvailable, value);
        }


        /// <summary>
        /// True only while the security question stage is shown; Continue sets it and Back clears
        /// it.
        /// </summary>
        private bool _isValidInputText;
        /// <summary>
        /// Gets and Sets the IsValidInputText.
        /// </summary>
        /// <value>IsValidInputText.</value>
        public bool IsValidInputText
        {
            get => _isValidInputText;
            set => SetProperty(ref _isValidInputText, value);
        }

        private string _firstName;
        /// <summary>
        /// Gets and Sets the FirstName.
        /// </summary>
        /// <value>FirstName.</value>
        public string FirstName
        {
            get => _firstName;
            set => SetProperty(ref _firstName, value);
        }

        private string _lastName;
        /// <summary>
        /// Gets and Sets the LastName.
        /// </summary>
        /// <value>LastName.</value>
        public string LastName
        {
            get => _lastName;
            set => SetProperty(ref _lastName, value);
        }

        /// <summary>
        /// Filled by Continue with mapped response addresses and replaced with a new collection by
        /// SelectedAddress each time an address is picked.
        /// </summary>
        private ObservableCollection<COAAddressDetails> addressDetails;
        /// <summary>
        /// Gets and Sets the AddressDetails.
        /// </summary>
        /// <value>AddressDetails.</value>
        public ObservableCollection<COAAddressDetails> AddressDetails
        {
            get => addressDetails!;
            set => SetProperty(ref addressDetails, value);
        }

        /// <summary>
        /// The address last passed to SelectAddressCommand; its EsiId goes into the security
        /// question request, and View_Continue checks its IsChecked and EsiId.
        /// </summary>
        private COAAddressDetails selectedAddressDetail;
        /// <summary>
        /// Gets and Sets the SelectedAddressDetail.
        /// </summary>
        /// <value>SelectedAddressDetail.</value>
        public COAAddressDetails SelectedAddressDetail
        {
            get => selectedAddressDetail!;
            set => SetProperty(ref selectedAddressDetail, value);
        }

        /// <summary>
        /// This flag and the other Show flags below are copied from the CustomerSecurityQuestions
        /// of the verification response, so only the questions the server asks for are shown.
        /// </summary>
        private bool showDOB;
        /// <summary>
        /// Gets and Sets the ShowDOB.
        /// </summary>
        /// <value>ShowDOB.</value>
        public bool ShowDOB
        {
            get => showDOB;
            set => SetProperty(ref showDOB, value);
        }

        private bool showSSN;
        /// <summary>
        /// Gets and Sets the ShowSSN.
        /// </summary>
        /// <value>ShowSSN.</value>
        public bool ShowSSN
        {
            get => showSSN;
            set => SetProperty(ref showSSN, value);
        }

        private bool showTaxId;
        /// <summary>
        /// Gets and Sets the ShowTaxId.
        /// </summary>
        /// <value>ShowTaxId.</value>
        public bool ShowTaxId
        {
            get => showTaxId;
            set => SetProperty(ref showTaxId, value);
        }

        private bool showMotherName;
        /// <summary>
        /// Gets and Sets the ShowMotherName.
        /// </summary>
        /// <value>ShowMotherName.</value>
        public bool ShowMotherName
        {
            get => showMotherName;
            set => SetProperty(ref showMotherName, value);
        }

        private bool showDLNumber;
        /// <summary>
        /// Gets and Sets the ShowDLNumber.
        /// </summary>
        /// <value>ShowDLNumber.</value>
        public bool ShowDLNumber
        {
            get => showDLNumber;
            set => SetProperty(ref showDLNumber, value);
        }

        /// <summary>
        /// Raw text from the view; View_Continue parses it with the "M/d/yyyy" pattern into Dob.
        /// </summary>
        private string dateOfBirth;
        /// <summary>
        /// Gets and Sets the DateOfBirth.
        /// </summary>
        /// <value>DateOfBirth.</value>
        public string DateOfBirth
        {
            get => dateOfBirth;
            set => SetProperty(ref dateOfBirth, value);
        }

        /// <summary>
        /// Loaded once per view load from the "State" taxonomy node and sorted; the chosen entry
        /// becomes SelectedState.
        /// </summary>
        private IEnumerable<string> statesCollection;
        /// <summary>
        /// Gets and Sets the StatesCollection.
        /// </summary>
        /// <value>StatesCollection.</value>
        public IEnumerable<string> StatesCollection
        {
            get => statesCollection;
            set => SetProperty(ref statesCollection, value);
        }

        /// <summary>
        /// Sent to the server as CustomerState in the security question request.
        /// </summary>
        private string selectedState;
        /// <summary>
        /// Gets and Sets the SelectedState.
        /// </summary>
        /// <value>SelectedState.</value>
        public string SelectedState
        {
            get => selectedState;
            set => SetProperty(ref selectedState, value);
        }

        private string taxId;
        /// <summary>
        /// Gets and Sets the TaxId.
        /// </summary>
        /// <value>TaxId.</value>
        public string TaxId
        {
            get => taxId;
            set => SetProperty(ref taxId, value);
        }

        private string ssnNumber;
        /// <summary>
        /// Gets and Sets the SSNNumber.
        /// </summary>
        /// <value>SSNNumber.</value>
        public string SSNNumber
        {
            get => ssnNumber;
            set => SetProperty(ref ssnNumber, value);
        }

        private string dlNumber;
        /// <summary>
        /// Gets and Sets the DLNumber.
        /// </summary>
        /// <value>DLNumber.</value>
        public string DLNumber
        {
            get => dlNumber;
            set => SetProperty(ref dlNumber, value);
        }

        private string motherMaidenName;
        /// <summary>
        /// Gets and Sets the MotherMaidenName.
        /// </summary>
        /// <value>MotherMaidenName.</value>
        public string MotherMaidenName
        {
            get => motherMaidenName;
            set => SetProperty(ref motherMaidenName, value);
        }

        /// <summary>
        /// Toggled by both DraleviaAccountLinkCommand and CloseCommand and set false in the
        /// constructor.
        /// </summary>
        private bool _isDraleviaAccountLinkVisible;
        /// <summary>
        /// Gets and sets the IsDraleviaAccountLinkVisible.
        /// </summary>
        /// <value>IsDraleviaAccountLinkVisible.</value>
        public bool IsDraleviaAccountLinkVisible
        {
            get => this._isDraleviaAccountLinkVisible;
            set => this.SetProperty(ref this._isDraleviaAccountLinkVisible, value);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Holds the same navigation service that the constructor also passes to the base class;
        /// Cancel, Continue and View_Continue navigate through it.
        /// </summary>
        private INavigationService _navigationService { get; set; }

        /// <summary>
        /// Wraps the Sitecore API so calls return a ServiceResult whose HasError and Exception are
        /// checked instead of catching exceptions.
        /// </summary>
        private IServiceManager<ISitecoreApi> SitecoreApiClientManager { get; set; }

        /// <summary>
        /// Gets and sets the CancelCommand.
        /// </summary>
        /// <value>CancelCommand.</value>
        public CustomDelegateCommand? CancelCommand { get; set; }

        /// <summary>
        /// Gets and sets the ContinueCommand.
        /// </summary>
        /// <value>ContinueCommand.</value>
        public CustomDelegateCommand? ContinueCommand { get; set; }

        /// <summary>
        /// Gets and sets the ViewContinueCommand.
        /// </summary>
        /// <value>ViewContinueCommand.</value>
        public CustomDelegateCommand? ViewContinueCommand { get; set; }

        /// <summary>
        /// Gets and sets the BackCommand.
        /// </summary>
        /// <value>BackCommand.</value>
        public CustomDelegateCommand? BackCommand { get; set; }

        /// <summary>
        /// Gets and sets the SelectAddressCommand.
        /// </summary>
        /// <value>SelectAddressCommand.</value>
        public CustomDelegateCommand<COAAddressDetails>? SelectAddressCommand { get; set; }

        /// <summary>
        /// Gets and sets the DraleviaAccountLinkCommand.
        /// </summary>
        /// <value>DraleviaAccountLinkCommand.</value>
        public CustomDelegateCommand? DraleviaAccountLinkCommand { get; set; }

        /// <summary>
        /// Gets and sets the CloseCommand.
        /// </summary>
        /// <value>CloseCommand.</value>
        public CustomDelegateCommand? CloseCommand { get; set; }

        /// <summary>
        /// Gets and sets the TxtAccountNumber.
        /// </summary>
        /// <value>TxtAccountNumber.</value>
        public string TxtAccountNumber
        {
            get => txtAccountNumber;
            set => SetProperty(ref txtAccountNumber, value);
        }
        #endregion

        /// <summary>
        /// Account Information ViewModel
        /// </summary>
        /// <param name="sitecoreService">The sitecoreService</param>
        /// <param name="navigationService">The navigationService</param>
        /// <param name="customerAccountApi">The customerAccountApi</param>
        /// <param name="sitecoreApi">The sitecoreApi</param>
        /// <param name="mapper">The mapper</param>
        /// <param name="validator">The validator</param>
        #nullable disable
        public AccountInformationViewModel(
            ISitecoreService sitecoreService,
            INavigationService navigationService,
            ICustomerAccountApi customerAccountApi,
            ISitecoreApi sitecoreApi,
            IMapper mapper,
            IValidator<AccountInformationViewModel> validator)
            : base(sitecoreService, navigationService)
        {
            this._navigationService = navigationService;
            this.customerAccountApi = customerAccountApi;
            // A new ServiceManager is created here around the injected API;
            // GetSecurityQuestionsAsync calls the API only through InvokeAsync on it.
            this.SitecoreApiClientManager = new ServiceManager<ISitecoreApi>(sitecoreApi);
            this.mapper = mapper;
            this.validator = validator;
            // Starts in the first stage: the account number entry shows and the security questions
            // stay hidden until Continue accepts an account.
            this.IsInvalidInputText = true;
            this.IsValidInputText = false;
            this.CancelCommand = new CustomDelegateCommand(Cancel);
            this.BackCommand = new CustomDelegateCommand(Back);
            this.ContinueCommand = new CustomDelegateCommand(Continue);
            this.ViewContinueCommand = new CustomDelegateCommand(View_Continue);
            // The command passes the tapped address as its parameter, which SelectedAddress
            // receives as details.
            this.SelectAddressCommand = new CustomDelegateCommand<COAAddressDetails>(this.SelectedAddress);
            this.DraleviaAccountLinkCommand = new CustomDelegateCommand(this.DraleviaAccountLink);
            this.CloseCommand = new CustomDelegateCommand(this.DraleviaAccountLink);
            this.IsDraleviaAccountLinkVisible = false;
        }

        private void DraleviaAccountLink()
        {
            // DraleviaAccountLinkCommand and CloseCommand both call this, so opening and closing
            // the link panel each flip the same flag.
            this.IsDraleviaAccountLinkVisible = !this.IsDraleviaAccountLinkVisible;
        }

        /// <summary>
        /// Marks the tapped address as checked and every other listed address as unchecked, then
        /// reassigns the list so the view redraws.
        /// </summary>
        private void SelectedAddress(COAAddressDetails details)
        {
            this.SelectedAddressDetail = details;
            foreach (var item in this.AddressDetails)
            {
                item.IsChecked = item == details;
            }

            // A new collection holding the same items is assigned because the stored reference is
            // unchanged by the loop, so setting the old instance again would not count as a
            // change.
            this.AddressDetails = new ObservableCollection<COAAddressDetails>(this.addressDetails);
        }

        private void Cancel()
        {
            // Navigates back only when a navigation service was injected; otherwise the command
            // does nothing.
            if (_navigationService != null)
            {
                this._navigationService.GoBackAsync();
            }
        }

        /// <summary>
        /// Executes the Back command.
        /// </summary>
        public void Back()
        {
            // Returns to the account number stage; answers, names and addresses already filled in
            // are kept.
            this.IsValidInputText = false;
            this.IsInvalidInputText = true;
        }

        /// <summary>
        /// Executes the Continue command.
        /// </summary>
        private async void Continue()
        {
            try
            {
                // The whole view model is validated before any server call; a failing result shows
                // ErrorNoMatchingRecords and keeps the user on the page.
                var results = this.validator.Validate(this);
                if (results.IsValid)
                {
                    await this.PerformBusyActionAsync(
                        async () =>
                        {
                            // Remembers that the account was originally SMB or Mass, because the
                            // classification is overwritten below and this flag is the only trace
                            // of the original value.
                            bool IsSmbMass = false;
                            // The verification call runs through Task.Run, so it starts on a
                            // thread-pool thread rather than the caller's thread.
                            IsValidAccountDRALEVIAResult validateResponse = await Task.Run<IsValidAccountDRALEVIAResult>(async () =>
                            {
                                return await this.customerAccountApi.CustomerAccountVerifyAccountAsync(this.TxtAccountNumber);
                            });

                            //SMB and Mass classifications are handled as SMBPostPay.
                            if (validateResponse.CustomerClassification == IsValidAccountDRALEVIAResult.CustomerClassificationEnum.SMB ||
                                validateResponse.CustomerClassification == IsValidAccountDRALEVIAResult.CustomerClassificationEnum.Mass)
                            {
                                IsSmbMass = true;
                                validateResponse.CustomerClassification = IsValidAccountDRALEVIAResult.CustomerClassificationEnum.SMBPostPay;
                            }
                            // Stored after the rewrite so the step two page sees SMBPostPay for
                            // SMB and Mass accounts.
                            this.ValidateAccountResult = validateResponse;
                            if (validateResponse != null && validateResponse.IsValidAccount == true && validateResponse.CustomerClassification == IsValidAccountDRALEVIAResult.CustomerClassificationEnum.SMBPostPay)
                            {
                                // Convert.ToBoolean turns a null flag into false, so a missing
                                // value lets the flow continue. An account that already exists is
                                // sent to the login page.
                                if (Convert.ToBoolean(validateResponse.IsAccountAlreadyExists))
                                {
                                    await this.AlertAsync("", this.CurrentItem["ErrorAccountAlreadyExists"], "Ok");
                                    await this._navigationService.NavigateAsync("/LoginPage");
                                }
                                else
                                {
                                    // A true IsUserBPNumberNotLock value is treated as an inactive
                                    // account: the user gets ErrorInactiveAccount and goes to the
                                    // login page.
                                    if (Convert.ToBoolean(validateResponse.IsUserBPNumberNotLock))
                                    {
                                        await this.AlertAsync("", this.CurrentItem["ErrorInactiveAccount"], "Ok");
                                        await this._navigationService.NavigateAsync("/LoginPage");
                                    }
                                    else
                                    {
                                        // Switches the view to the security question stage, the
                                        // reverse of Back.
                                        this.IsInvalidInputText = false;
                                        this.IsValidInputText = true;
                                        // Keeps only the first letter and masks the rest with one
                                        // asterisk per remaining character, for example "Maria"
                                        // becomes "M****" and "Li" becomes "L*".
                                        this.FirstName = validateResponse.FirstName[0].ToString() + new String('*', validateResponse.FirstName.Length - 1);
                                        this.LastName = validateResponse.LastName[0].ToString() + new String('*', validateResponse.LastName.Length - 1);
                                        this.TxtAccountNumber = validateResponse.ContractAccount;
                                        this.IsSAPInfoAvailable = Convert.ToBoolean(validateResponse.IsSAPInfoAvailable) ? true : false;
                                        if (validateResponse.Addresses != null)
                                        {
                                            // Each response address is mapped with AutoMapper.
                                            // When Addresses is null, AddressDetails keeps
                                            // whatever it held before, which is null on the first
                                            // run.
                                            this.AddressDetails = new ObservableCollection<COAAddressDetails>(validateResponse.Addresses.Select(a => this.mapper.Map<COAAddressDetails>(a)));
                                        }
                                        if (validateResponse.CustomerSecurityQuestions != null)
                                        {
                                            // When CustomerSecurityQuestions is null, all five
                                            // Show flags keep their previous values; null entries
                                            // convert to false and hide that question.
                                            this.ShowDOB = Convert.ToBoolean(validateResponse.CustomerSecurityQuestions.DateOfBirth);
                                            this.ShowMotherName = Convert.ToBoolean(validateResponse.CustomerSecurityQuestions.MothersMaidenName);
                                            this.ShowSSN = Convert.ToBoolean(validateResponse.CustomerSecurityQuestions.SSN);
                                            this.ShowTaxId = Convert.ToBoolean(validateResponse.CustomerSecurityQuestions.TaxId);
                                            this.ShowDLNumber = Convert.ToBoolean(validateResponse.CustomerSecurityQuestions.DriverLicenseNumber);
                                        }
                                    }
                                }
                            }
                            else if (validateResponse.IsValidAccount == false && IsSmbMass)
                            {
                                // Reached when the original classification was SMB or Mass but
                                // IsValidAccount is false. A null IsValidAccount does not match
                                // here and falls to the last branch.
                                await this.AlertAsync("", this.CurrentItem["ErrorInactiveAccount"], "Ok");
                                await this._navigationService.NavigateAsync("/LoginPage");
                            }
                            else
                            {
                                // All remaining cases end here, for example a classification other
                                // than SMB, Mass or SMBPostPay, or an account that was already
                                // SMBPostPay and is not valid, since IsSmbMass stays false for it.
                                await this.AlertAsync("", this.CurrentItem["ErrorBusinessPrePayUser"], "Ok");
                                await this._navigationService.NavigateAsync("/LoginPage");
                            }
                        },false);
                }
                else
                {
                    await this.AlertAsync("Error", this.CurrentItem["ErrorNoMatchingRecords"], "Ok");
                }
            }
            catch (Exception e)
            {
                // Any exception from validation, the API call or navigation lands here and is
                // passed to the exceptions manager with ErrorPolicy.ExitSession, then recorded
                // under the name "AccountInformationViewModel Continue".
                this.ExceptionsManager.Manage(this, e, ErrorPolicy.ExitSession);
                this.ExceptionsManager.RecordEvent(nameof(AccountInformationViewModel) + " " + nameof(this.Continue), this);
            }
        }

        /// <summary>
        /// Executes the View_Continue
        /// </summary>
        public async void View_Continue()
        {
            // Accepts one- or two-digit month and day with a four-digit year, so "3/7/1985" and
            // "03/07/1985" both give March 7, 1985; text that does not match, such as
            // "1985-03-07", gives the current date and time. Dob is set before validation so any
            // rule that reads it sees the parsed value.
            this.Dob = DateTime.TryParseExact(this.DateOfBirth, "M/d/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result) ? result : DateTime.Now;
            var results = this.validator.Validate(this);
            if (results.IsValid)
            {
                await this.PerformBusyActionAsync(
                    async () =>
                    {
                        // When the account has no SAP info and the checked address has no ESI id,
                        // the user is alerted and sent to the login page, and the security
                        // questions are never sent.
                        if (!this.IsSAPInfoAvailable && this.SelectedAddressDetail.IsChecked && string.IsNullOrEmpty(this.SelectedAddressDetail.EsiId))
                        {
                            await this.AlertAsync("", this.CurrentItem["ErrorNoESIId"], "Ok");
                            await this._navigationService.NavigateAsync("/LoginPage");
                            return;
                        }

                        // Every answer field goes into the request whether or not its question was
                        // shown; hidden ones keep whatever value they already hold.
                        ValidateCustomerSecurityQuestions request = this.GetValidateSecurityQuestionRequest();
                        var securityQuestionsResponse = await Task.Run<HttpStatusResult>(async () =>
                        {
                            return await this.customerAccountApi.CustomerAccountVerifySecurityQuestionsAsync(request);
                        });
                        // A null response or a null Success both count as failure here.
                        if (securityQuestionsResponse != null && securityQuestionsResponse.Success.GetValueOrDefault(false))
                        {
                            NavigationParameters param = new NavigationParameters();
                            param.Add("IsValidAccountDRALEVIAResult", this.ValidateAccountResult);
                            // Only the stored verification result is passed on; the security
                            // answers themselves are not added to the navigation parameters.
                            await this._navigationService.NavigateAsync("AccountInformationStepTwoPage", param);
                        }
                        else
                        {
                            // On failure, an alert appears only for accounts with SAP info;
                            // otherwise the user stays on the page with no message.
                            if (this.IsSAPInfoAvailable == true)
                            {
                                await this.AlertAsync("", this.CurrentItem["ErrorSecurityValidation"], "Ok");
                            }
                        }
                    },false);
            }
            else
            {
                // Only the first validation error's message is shown, even when several rules
                // fail.
                await this.AlertAsync("Error", results.Errors[0].ErrorMessage, "Ok");
            }
        }

        private ValidateCustomerSecurityQuestions GetValidateSecurityQuestionRequest()
        {
            // EsiId falls back to an empty string when no address is selected or the selected one
            // has no ESI id.
            this.securityQuestionsRequest = new SecurityQuestions
            {
                CustomerDateOfBirth = this.Dob,
                CustomerSSN = this.SSNNumber,
                CustomerDrivingLicenseNumber = this.DLNumber,
                CustomerState = this.SelectedState,
                CustomerTaxId = this.TaxId,
                CustomerEsId = this.SelectedAddressDetail != null && !string.IsNullOrEmpty(this.SelectedAddressDetail.EsiId) ? this.SelectedAddressDetail.EsiId : string.Empty,
                CustomerMothersMaidenName = this.MotherMaidenName,
                ContactAccountNumber = this.TxtAccountNumber
            };
            // Language is fixed to English. Channel is IOS only when the runtime platform string
            // is exactly "iOS"; every other platform, including Android, is sent as Browser.
            ValidateCustomerSecurityQuestions requestContent = new ValidateCustomerSecurityQuestions
            {
                SecurityQuestions = this.securityQuestionsRequest,
                LanguagePreference = ValidateCustomerSecurityQuestions.LanguagePreferenceEnum.English,
                Channel = Xamarin.Forms.Device.RuntimePlatform.Equals("iOS") ? ValidateCustomerSecurityQuestions.ChannelEnum.IOS : ValidateCustomerSecurityQuestions.ChannelEnum.Browser
            };
            return requestContent;
        }

        /// <summary>
        /// Sitecore content for this view is fetched only when CurrentItem has not been loaded yet,
        /// and the state list is fetched on every load. CurrentItem provides the alert texts used
        /// by Continue and View_Continue.
        /// </summary>
        public override async void OnViewLoaded()
        {
            if (this.CurrentItem == null)
            {
                await this.GetSitecoreContentByName(this.ViewModelName);
            }
            await this.GetSecurityQuestionsAsync("State");
        }

        /// <summary>
        /// Loads the taxonomy items under the node named by secuirtyQuestions; OnViewLoaded passes
        /// "State", and the items become the sorted state list.
        /// </summary>
        private async Task GetSecurityQuestionsAsync(string secuirtyQuestions)
        {
            await this.PerformBusyActionAsync(
                async () =>
                {
                    var response = await Task.Run<ServiceResult<List<string>>>(async () =>
                    {
                        return await this.SitecoreApiClientManager.InvokeAsync(async cl => await cl.SitecoreGetTaxonomyItemsByNodeAsync(secuirtyQuestions));
                    });
                    // The list is replaced only when the call succeeded and returned items; on an
                    // error, the previous list stays.
                    if (response != null && !response.HasError && response.Response != null)
                    {
                        this.StatesCollection = response.Response;
                        // Sorts with the default string comparer, so "Texas", "Alaska", "Ohio"
                        // become "Alaska", "Ohio", "Texas".
                        this.statesCollection = this.statesCollection.OrderBy(s => s).ToList();
                    }
                    if (response.HasError)
                    {
                        // Service errors are handed to the exceptions manager with no error policy
                        // argument, unlike Continue, which passes ErrorPolicy.ExitSession.
                        this.ExceptionsManager.Manage(this, response.Exception);
                    }
                }, false
                );
        }

        /// <inheritdoc />
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <inheritdoc />
        public void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Navigation parameters are ignored; this screen gets its data from OnViewLoaded and from
        /// the verification call in Continue.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
        }
    }
}
