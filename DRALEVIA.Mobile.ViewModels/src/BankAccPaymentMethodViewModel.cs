/*
 * Backs a form where the user enters a bank account, picks the bank from a live search, and then
 * either stores the account, stores it and enrolls it in autopay, or carries it unsaved into a
 * one-time payment. Typing into InputSearchText queries the bank search service and refills a
 * keyed cache that is bound to BankSearchHits for the UI. The save command validates the view
 * model, stops flagged fraud profiles, and branches on ShowOnetimePaymentOption and the save
 * toggles that Initialize sets from the navigation parameters. Adding the account keeps the
 * service response, and the autopay step reads the new ProfileId from it, so enrollment only
 * follows a successful add.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using AutoMapper;
using DynamicData;
using DynamicData.Binding;
using FluentValidation;
using Prism.Navigation;
using ReactiveUI;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using static DRALEVIA.Mobile.Models.AppEnums;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Mobile.ViewModels.Helpers;
using DRALEVIA.Mobile.ViewModels.Interface;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Uses CurrentItem text lookup, UserProfile, alert, busy and navigation helpers from
    /// BaseViewModel; alert texts and button labels here are mostly read from CurrentItem by key.
    /// </summary>
    public class BankAccPaymentMethodViewModel : BaseViewModel, INavigationAware, INavigatedAware
    {
        private readonly IServiceManager<IPaymentMethodsApi> paymentMethodsManager;
        private readonly IBankSearchService bankSearchService;
        private readonly IValidator<BankAccPaymentMethodViewModel> validator;
        private IMapper mapper;
        /// <summary>
        /// Autopay payment method built in SetUpAutoPayBank; ShowAutoPayEnrollmentSuccessMessage
        /// reads its Nickname, so it has to be set before that call.
        /// </summary>
        private PaymentMethodModel selectedAutoPayBank;
        /// <summary>
        /// Response of the last add-bank call; SetUpAutoPayBank takes the new ProfileId from it, so
        /// it is only meaningful after a Success status.
        /// </summary>
        private CreatePaymentMethodInformation createPaymentMethodInformation;
        private readonly IAutopayService autopayService;
        private readonly IAnalyticsTracker analyticsTracker;
        /// <summary>
        /// Discount rate from the first eSaver entry, kept in a field so
        /// ShowAutoPayEnrollmentSuccessMessage can format it into the eSaver success text.
        /// </summary>
        private decimal esaverDiscountAmt;
        /// <summary>
        /// Bank search results keyed by Id, so a hit whose Id is already present replaces the
        /// earlier entry instead of adding a duplicate.
        /// </summary>
        private readonly SourceCache<BankSearchHit, string> sourceCache;
        private ObservableCollection<string> bankAccountTypeCollection;
        private bool bankAccPaymentMethodIsVisible;
        private string _nickName;
        private string accountHolderName;
        private BankSearchHit selectedHit;
        private string inputSearchText;
        private string bankAccountNumber;
        private string confirmBankAccountNumber;
        private string selectedBankAccountType;
        private string _addBankConfirmMessage;
        private string _selectedBankType;
        private string _maskedBankNumber;
        private bool _addBankConfirmModelIsVisible;
        /// <summary>
        /// One-shot flag read by the IsSavePaymentEnable setter: while true, the next real change
        /// of that toggle is not treated as a save request, and the setter clears it again.
        /// </summary>
        private bool suppressPropertyChangedUpdates;
        private string _saveButtonText;
        private bool _isSavePaymentEnable;
        private bool _showOnetimePaymentOption;
        private bool _showAutoPayOption;
        private bool _isAutoPaySavePaymentEnable;
        private bool _termsAndConditionsAccepted;
        private bool _isCAVisible;
        private ReadOnlyObservableCollection<BankSearchHit> bankSearchHits;
        /// <summary>
        /// Part of the condition for treating an IsSavePaymentEnable change as a save request;
        /// Initialize sets it to false.
        /// </summary>
        private bool IsViewModelLoading { get; set; }
        /// <summary>
        /// Payment date handed in by the caller; it stays DateTime.MinValue when none is passed,
        /// which ContinueOneTimePayment treats as not in the future.
        /// </summary>
        private DateTime SelectedPaymentDate { get; set; }
        /// <summary>
        /// True when opened with the FromPayMyBill parameter; it drives the one-time option, the
        /// autopay option and the button text.
        /// </summary>
        private bool IsOriginatingFromPaymentPage { get; set; }
        private decimal TotalAmountToPay { get; set; }

        public ObservableCollection<string> BankAccountTypeCollection
        {
            get => bankAccountTypeCollection;
            set => SetProperty(ref bankAccountTypeCollection, value);
        }
        public bool BankAccPaymentMethodIsVisible
        {
            get => bankAccPaymentMethodIsVisible;
            set => SetProperty(ref bankAccPaymentMethodIsVisible, value);
        }

        public string NickName
        {
            get => _nickName;
            set => SetProperty(ref _nickName, value);
        }

        public string AccountHolderName
        {
            get => accountHolderName;
            set => SetProperty(ref accountHolderName, value);
        }

        public BankSearchHit SelectedHit
        {
            get => selectedHit;
            set => SetProperty(ref selectedHit, value);
        }

        public string InputSearchText
        {
            get => inputSearchText;
            set => SetProperty(ref inputSearchText, value);
        }

        public string BankAccountNumber
        {
            get => bankAccountNumber;
            set => SetProperty(ref bankAccountNumber, value);
        }

        public string ConfirmBankAccountNumber
        {
            get => confirmBankAccountNumber;
            set => SetProperty(ref confirmBankAccountNumber, value);
        }

        public string SelectedBankAccountType
        {
            get => selectedBankAccountType;
            set => SetProperty(ref selectedBankAccountType, value);
        }

        public string AddBankConfirmMessage
        {
            get => _addBankConfirmMessage;
            set => SetProperty(ref _addBankConfirmMessage, value);
        }

        public string SelectedBankType
        {
            get => _selectedBankType;
            set => SetProperty(ref _selectedBankType, value);
        }

        public string MaskedBankNumber
        {
            get => _maskedBankNumber;
            set => SetProperty(ref _maskedBankNumber, value);
        }

        public bool AddBankConfirmModelIsVisible
        {
            get => _addBankConfirmModelIsVisible;
            set => SetProperty(ref _addBankConfirmModelIsVisible, value);
        }

        /// <summary>
        /// Plain setter, unlike the other properties, so setting it raises no property change.
        /// </summary>
        public bool SuppressPropertyChangedUpdates
        {
            get => suppressPropertyChangedUpdates;
            set => suppressPropertyChangedUpdates = value;
        }

        public string SaveButtonText
        {
            get => _saveButtonText;
            set => SetProperty(ref _saveButtonText, value);
        }

        public bool IsSavePaymentEnable {
            get => _isSavePaymentEnable;
            set
            {
                // Computed before SetProperty so it compares against the old value: a save request
                // only when not loading, the value really changes and no suppression is pending.
                // Example: off, then on with no suppression gives the Save label and arms
                // suppression; the next switch off is suppressed and shows Continue; switching on
                // again counts once more.
                var shouldSavePaymentMethod = !IsViewModelLoading && _isSavePaymentEnable != value && !suppressPropertyChangedUpdates;
                SetProperty(ref _isSavePaymentEnable, value);
                // The suppression flag lasts for exactly one pass through this setter, whether or
                // not the value changed.
                suppressPropertyChangedUpdates = false;
                if (shouldSavePaymentMethod)
                {
                    SaveButtonText = CurrentItem["ButtonTextSave"];
                    SavePaymentMethod();
                }
                else
                {
                    SaveButtonText = CurrentItem["ButtonTextContinue"];
                }
                // When the one-time option is shown, the autopay option follows this toggle except
                // for callers from the payment page, where it stays hidden; otherwise it keeps its
                // current value.
                ShowAutoPayOption = ShowOnetimePaymentOption ? (_isSavePaymentEnable && !IsOriginatingFromPaymentPage) : ShowAutoPayOption;
            }
        }

        public bool ShowOnetimePaymentOption 
        {
            get => _showOnetimePaymentOption;
            set => SetProperty(ref _showOnetimePaymentOption, value);
        }

        public bool ShowAutoPayOption {
            get => _showAutoPayOption;
            set => SetProperty(ref _showAutoPayOption, value);
        }

        public bool IsAutoPaySavePaymentEnable {
            get => _isAutoPaySavePaymentEnable;
            set => SetProperty(ref _isAutoPaySavePaymentEnable, value);
        }
        public bool TermsAndConditionsAccepted
        {
            get => _termsAndConditionsAccepted;
            set => SetProperty(ref _termsAndConditionsAccepted, value);
        }
        public bool IsCAVisible
        {
            get => _isCAVisible;
            set => SetProperty(ref _isCAVisible, value);
        }

        /// <summary>
        /// The constructor's Bind call writes the backing field directly, so this setter is not
        /// what fills the list.
        /// </summary>
        public ReadOnlyObservableCollection<BankSearchHit> BankSearchHits
        {
            get => bankSearchHits;
            set => SetProperty(ref bankSearchHits, value);
        }

        public CustomDelegateCommand SaveCommand { get; set; }
        public CustomDelegateCommand CancelCommand { get; set; }
        public CustomDelegateCommand DoneCommand { get; set; }
        public CustomDelegateCommand ViewManagePaymentCommand { get; set; }
        public CustomDelegateCommand GoToAutoPayCommand { get; set; }
        public CustomDelegateCommand MakePaymentCommand { get; set; }
        public BankAccPaymentMethodViewModel(ISitecoreService sitecoreService, INavigationService navigationService,
            IPaymentMethodsApi paymentMethodsApi, IBankSearchService bankSearchService, IValidator<BankAccPaymentMethodViewModel> validator, IMapper mapper,
            IAutopayService autopayService) : base(sitecoreService, navigationService)
        {
            this.navigationService = navigationService;
            // Wraps the API so SaveBankAccount can read HasError, Response and Exception from each
            // InvokeAsync result.
            this.paymentMethodsManager = new ServiceManager<IPaymentMethodsApi>(paymentMethodsApi);
            this.validator = validator;
            // Each rule stops at its first failing check, and Save shows only Errors[0], so the
            // user sees one message at a time.
            this.validator.CascadeMode = CascadeMode.Stop;
            this.mapper = mapper;
            this.bankSearchService = bankSearchService;
            this.analyticsTracker = DependencyService.Get<IAnalyticsTracker>();
            SaveCommand = new CustomDelegateCommand(async () => await Save());
            CancelCommand = new CustomDelegateCommand(Cancel);
            DoneCommand = new CustomDelegateCommand(Done);
            ViewManagePaymentCommand = new CustomDelegateCommand(ViewManagePayment);
            GoToAutoPayCommand = new CustomDelegateCommand(GoToAutoPay);
            MakePaymentCommand = new CustomDelegateCommand(MakePayment);

            //Assign the Default values
            BankAccountTypeCollection = Helper.GetBankAccountTypes();
            BankAccPaymentMethodIsVisible = true;
            DefaultErrorPolicy = ErrorPolicy.ShowAlertDialog;
            this.autopayService = autopayService;

            #region search   
            sourceCache =
                new SourceCache<BankSearchHit, string>(
                    x => x.Id);
            // WhenAnyValue also emits the current value on subscribe, which is false here, so the
            // pending-balance prompt only runs on later changes to true.
            this.WhenAnyValue(x => x.IsAutoPaySavePaymentEnable)
                .Subscribe(async isAutoPay=>
                {
                    // Only a switch to true asks about the pending balance; switching off needs no
                    // prompt.
                    if(isAutoPay)
                        await GetOffBalanceMessage();
                });
            // Subscribe and bind values to searchHits 
            sourceCache.Connect()
                .SubscribeOn(RxApp.TaskpoolScheduler)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Bind(out bankSearchHits, 25)
                .DisposeMany()
                .Subscribe();
            #endregion
        }

        /// <summary>
        /// Loads the page content by ViewModelName when CurrentItem is still empty, and only then
        /// runs the base load, so later key lookups find their texts.
        /// </summary>
        public override async void OnViewLoaded()
        {
            if (CurrentItem == null)
            {
               await GetSitecoreContentByName(ViewModelName);
            }

            base.OnViewLoaded();
        }
        
        /// <summary>
        /// Arms the one-shot suppression used by the IsSavePaymentEnable setter; it stores nothing
        /// by itself, the account is stored by Save when the command runs.
        /// </summary>
        private void SavePaymentMethod()
        {
            SuppressPropertyChangedUpdates = true;
        }
        /// <summary>
        /// Hides the form while working and shows it again only on validation failure or an
        /// exception; on the other paths the form stays hidden while the next step shows its own
        /// dialog or page.
        /// </summary>
        private async Task Save()
        {
            BankAccPaymentMethodIsVisible = false;
            try
            {
                var validationResult = validator.Validate(this);
                if (validationResult.IsValid)
                {
                    if(!UserProfile.IsFraud)
                    {
                        // One-time flow: the account is stored first only when the save toggle is
                        // on, and the payment continues either way with the typed details.
                        if (ShowOnetimePaymentOption)
                        {
                            if (IsSavePaymentEnable)
                            {
                                await SaveBankAccount();

                            }
                            await ContinueOneTimePayment();
                        }
                        else
                        {
                            // Without the one-time option, saving is the whole action;
                            // SaveBankAccount may go on to autopay enrollment.
                            await SaveBankAccount();
                        }
                    }
                    else
                    {
                        await ShowRestrictedCustomerIsFraudAlert();
                    }
                }
                else
                {
                    
                    // The error text holds the dialog title and the cancel label separated by a
                    // period, so a text of the form "A.B" gives title "A" and cancel text "B".
                    string[] errorTitle = CurrentItem["ErrorAddBankAccount"].Split('.');
                    string title = errorTitle[0];
                    string cancelText = errorTitle[1];
                    // Shows only the first validation error; with the stop cascade set in the
                    // constructor this is the first check that failed.
                    await AlertAsync(title, validationResult.Errors[0].ErrorMessage, cancelText, "Close");
                    BankAccPaymentMethodIsVisible = true;
                }        
                
            }
            catch (Exception ex)
            {               
                // Any exception while saving is recorded and the form comes back so the user can
                // try again.
                ExceptionsManager.RecordException(this, ex);              
                BankAccPaymentMethodIsVisible = true;
            }
        }

        /// <summary>
        /// Builds the bank details without storing them and hands them to the verification page as
        /// a model, together with the payment date and amount.
        /// </summary>
        private async Task ContinueOneTimePayment()
        {
            // A date later than now is refused here and the user goes back to PayMyBillPage; with
            // no date passed, the default DateTime.MinValue passes this check.
            if (SelectedPaymentDate > DateTime.Now)
            {
                await AlertAsync("Warning", CurrentItem["WarningFutureDate"], "Close");
                await NavigateAsync("PayMyBillPage", null, true);
                return;
            }

            var addBankRequest = new AddBankRequest
            {
                BankAccountInformation = new BankAccountInformation
                {
                    AccountId = BankAccountNumber.Trim(),
                    BankAcountType = SelectedBankAccountType.Parse<BankAccountInformation.BankAcountTypeEnum>(),
                    HoldersName = AccountHolderName.Trim(),
                    Nickname = BillAndPaymentsHelper.GetDefaultNickNameForBankIfEmpty(NickName, SelectedBankAccountType, BankAccountNumber.Trim()),
                    PaymentType = PaymentMethodInformation.PaymentTypeEnum.Bank,
                    RoutingNumber = SelectedHit.Routing,
                    Tender = PaymentMethodInformation.TenderEnum.Bank,
                    ProfileId = "0000",
                    Description = "Payment",
                    DisplayAccountNumber = BankAccountNumber.Trim().LastFour()
                },
                PaymentAccountInformation = new PaymentAccountInformation
                {
                    BusinessPartnerNumber = UserProfile.PartnerNumber,
                    ContractAccountNumber = UserProfile.SelectedAccountNumber,
                    TenderType = PaymentAccountInformation.TenderTypeEnum.Mobile,
                    Username = UserProfile.UserName
                }
            };

            // The AddBankRequest is mapped to the PaymentMethodModel shape that the verification
            // page receives under UnsavedBankDetails.
            var unsavedBankDetails = mapper.Map<PaymentMethodModel>(addBankRequest);
            NavigationParameters bank = new NavigationParameters { { "UnsavedBankDetails", unsavedBankDetails },
            { "PaymentDate", SelectedPaymentDate },
            { "TotalAmountToPay",TotalAmountToPay } };
            // The leading slash makes this an absolute Prism navigation, which replaces the
            // navigation stack rather than pushing onto it.
            await NavigateAsync("/OneTimePaymentVerificationPage", bank, true);
        }
        /// <summary>
        /// Sends the add-bank request and, on success, may chain autopay setup; success and failure
        /// are both reported through UserProperty and ExceptionsManager events.
        /// </summary>
        private async Task SaveBankAccount()
        {
            await PerformBusyActionAsync(async () =>
            {
                var addBankRequest = new AddBankRequest();                                

                // The default nickname is written back to NickName so the request, the analytics
                // properties and autopay setup all use the same value.
                NickName = BillAndPaymentsHelper.GetDefaultNickNameForBankIfEmpty(NickName, SelectedBankAccountType, BankAccountNumber.Trim());
                addBankRequest.BankAccountInformation = new BankAccountInformation
                {
                    AccountId = BankAccountNumber.Trim(),
                    BankAcountType = SelectedBankAccountType.Parse<BankAccountInformation.BankAcountTypeEnum>(),
                    HoldersName = AccountHolderName.Trim(),
                    Nickname = NickName,
                    PaymentType = PaymentMethodInformation.PaymentTypeEnum.Bank,
                    RoutingNumber = SelectedHit.Routing,
                    Tender = PaymentMethodInformation.TenderEnum.Bank,
                    ProfileId = "0000"
                };

               
                // PayChannel reports the device platform, mapped to "iOS" for iOS and "Android"
                // for any other value.
                addBankRequest.PaymentAccountInformation = new PaymentAccountInformation
                {
                    BusinessPartnerNumber = UserProfile.PartnerNumber,
                    ContractAccountNumber = UserProfile.SelectedAccountNumber,
                    TenderType = PaymentAccountInformation.TenderTypeEnum.Mobile,
                    Username = UserProfile.UserName,
                    PayChannel = Helper.CurrentDeviceOS().Equals(DeviceOSEnum.IOS) ? "iOS" : "Android"
                };

                // The API call runs through Task.Run on a pool thread; the result carries
                // HasError, Response and Exception.
                var result = await Task.Run(async () =>
                  await paymentMethodsManager.InvokeAsync(
                      async a => await a.PaymentMethodsAddBankAccountAsync(addBankRequest)));

                // A response with a status other than Success or ExternalError falls through here
                // with no dialog.
                if (!result.HasError && result.Response != null)
                {
                    createPaymentMethodInformation = result.Response;
                    if (createPaymentMethodInformation.Status == CreatePaymentMethodInformation.StatusEnum.Success)
                    {
                        AddBankConfirmMessage = CurrentItem.GetValue("SuccessAddedPaymentMethod");
                        // The confirmation modal is skipped when autopay is on, because
                        // SetUpAutoPayBank shows its own success or error dialogs.
                        AddBankConfirmModelIsVisible = !IsAutoPaySavePaymentEnable;
                        MaskedBankNumber = BankAccountNumber.FormatBankAccountNumber();
                        DependencyService.Get<IAnalyticsTracker>()?.TrackAction("AddBankAccount", new Dictionary<string, object> { { "dralevia.mobile.add_bank_account", 1 } });
                        if (IsAutoPaySavePaymentEnable)
                        {
                            // Runs only after Success, since enrollment needs the ProfileId from
                            // createPaymentMethodInformation.
                            await SetUpAutoPayBank();
                        }

                        // UserProperty is filled just before each RecordEvent call that receives
                        // this view model, so the event carries these values.
                        UserProperty = new Dictionary<string, string>()
                        {
                            { "Nickname", NickName },
                            { "Account Type", SelectedBankAccountType },
                            {"Last 4 Digits of Account Number", BankAccountNumber.Trim().LastFour() }
                        };
                        ExceptionsManager.RecordEvent("Payment_Add_Bank_Account_Success", this);
                    }
                    else if (createPaymentMethodInformation.Status == CreatePaymentMethodInformation.StatusEnum.ExternalError)
                    {
                        await AlertAsync("Error", CurrentItem.GetValue("ErrorAddBankFailed"), "Close");
                    }
                }

                // Checked on its own, after the response branch above.
                if (result.HasError)
                {
                    UserProperty = new Dictionary<string, string>()
                        {
                            { "Nickname", NickName },
                            { "Account Type", SelectedBankAccountType },
                            {"Last 4 Digits of Account Number", BankAccountNumber.Trim().LastFour() },
                            {"Error Code", result.Exception.HResult.ToString() },
                            {"Error Message", result.Exception.Message},
                        };
                    ExceptionsManager.RecordEvent("Payment_Add_Bank_Account_Failure", this);
                    ExceptionsManager.Manage(this, result.Exception);
                }

            }, false); ;
        }

        /// <summary>
        /// Used before both saving and autopay enrollment: tells the user, logs a failure with
        /// "Fraud Alert" as the message, and leaves for the dashboard.
        /// </summary>
        private async Task ShowRestrictedCustomerIsFraudAlert()
        {
           
            await AlertAsync(string.Empty, CurrentItem["IsFraudWarningMessageText"], "Ok");
            UserProperty = new Dictionary<string, string>()
            {
                {"Nickname",NickName},
                {"Account Type",SelectedBankAccountType },
                {"Last 4 Digits of Account Number",BankAccountNumber.Trim().LastFour() },
                {"Error Code","" },
                {"Error Message","Fraud Alert"}
            };
            ExceptionsManager.RecordEvent("Payment_Add_Bank_Account_Failure", this);
            await NavigateAsync("AccountDashboardPage", null, false);
        }
        /// <summary>
        /// Enrolls the just-added bank in autopay; it is called from SaveBankAccount after Success,
        /// so createPaymentMethodInformation holds the new profile.
        /// </summary>
        private async Task SetUpAutoPayBank()
        {
            // Ends without enrollment if the terms are not accepted; the bank account itself is
            // already stored at this point.
            if (!TermsAndConditionsAccepted)
            {
                await AlertAsync(string.Empty, "Please accept the Terms & Conditions to proceed.", "Close");
                return;
            }
            if (UserProfile.IsFraud)
            {
                await ShowRestrictedCustomerIsFraudAlert();
                return;
            }
            await PerformBusyActionAsync(async () =>
            {
                decimal pendingBalance;
                // An existing recurring payment is cancelled first by its ProfileId; if there is
                // none, or the lookup fails, enrollment goes ahead.
                var getZeroBalanceCyclePayResult = await Task.Run(async () => await autopayService.GetRecurringPayments());
                if (getZeroBalanceCyclePayResult != null && !getZeroBalanceCyclePayResult.HasError && getZeroBalanceCyclePayResult.Response != null)
                {
                    var cancelPaymentResult = await autopayService.CancelRecurringPaymentCardMethod(getZeroBalanceCyclePayResult.Response.ProfileId);
                    if (cancelPaymentResult.HasError || cancelPaymentResult.Response == null)
                    {
                        await AlertAsync(string.Empty, CurrentItem.GetValue("CancelPreviousPaymentErrorMessageText"), "Close");
                        // Setting the flag means the next change of IsSavePaymentEnable is not
                        // taken as a save request.
                        suppressPropertyChangedUpdates = true;
                        return;
                    }
                }
                // The pending balance decides whether enrollment is asked to cover it: for example
                // 42.10 sends true with 42.10, while zero sends false with 0.
                pendingBalance = await Task.Run(async () => await autopayService.GetPendingBalance());
                selectedAutoPayBank = new PaymentMethodModel
                {
                    AccountId = BankAccountNumber.Trim(),
                    ProfileId = createPaymentMethodInformation.ProfileId,
                    Nickname = BillAndPaymentsHelper.GetDefaultNickNameForBankIfEmpty(NickName, SelectedBankAccountType, BankAccountNumber.Trim()),
                    HoldersName = AccountHolderName,
                    RoutingNumber = SelectedHit.Routing,
                    DisplayAccountNumber = BankAccountNumber.Trim().LastFour(),
                    Description = CurrentItem["LabelAddBank"],
                    PaymentType = PaymentMethodInformation.PaymentTypeEnum.Bank,
                    Tender = PaymentMethodInformation.TenderEnum.Bank
                };

                bool esaverEnabled = false;
                var serviceResult = await autopayService.CompleteAutoPayEnrollment(selectedAutoPayBank, pendingBalance > 0, pendingBalance);
                if (serviceResult != null && serviceResult.Response != null)
                {
                    // A null Success counts as failure, so no eSaver lookup, success message or
                    // navigation follows.
                    esaverEnabled = serviceResult.Response.Success ?? false;

                    if (esaverEnabled)
                    {
                        var eSaverResult = await autopayService.GeteSaverResult();
                        bool esaverActive = false;
                        // Only the first eSaver entry counts; its Status picks which success text
                        // is shown and its rate is kept in esaverDiscountAmt.
                        if (eSaverResult != null && !eSaverResult.HasError && eSaverResult.Response != null && eSaverResult.Response.Any())
                        {
                            esaverActive = eSaverResult.Response.FirstOrDefault().Status ?? false;
                            esaverDiscountAmt = Convert.ToDecimal(eSaverResult.Response.FirstOrDefault().DiscountRate);
                        }
                        await ShowAutoPayEnrollmentSuccessMessage(esaverActive);
                        analyticsTracker?.TrackAction("AutoPayOn", new Dictionary<string, object> { { "dralevia.mobile.autopay_on", 1 } });
                        UserProperty = new Dictionary<string, string>()
                        {
                            { "CA", UserProfile.ContractAccounts?.FirstOrDefault()?.AccountNumber },
                            { "Payment Method", "Bank" },
                            { "Success Message", serviceResult?.Response?.Messages?.FirstOrDefault()?.ToString() },
                        };
                        ExceptionsManager.RecordEvent("AutoPay_Turn_On_ Add_Bank_Success", this);
                        await NavigateAsync("BillAndPaymentPreferencesPage", null, false);
                    }

                    // Runs after the success branch too, so service messages are shown even after
                    // a successful enrollment; a failure with no messages falls to the HasError
                    // branch.
                    if (serviceResult.Response.Messages.NotNullOrEmpty())
                    {
                        await AlertAsync(String.Empty, serviceResult.Response.Messages.ToMultilineString(), "Close");
                    }
                    else if (serviceResult.HasError)
                    {
                        UserProperty = new Dictionary<string, string>()
                        {
                            { "CA", UserProfile.ContractAccounts?.FirstOrDefault()?.AccountNumber },
                            { "Payment Method", "Bank" },
                            { "Failure Message", serviceResult?.Response?.Messages?.FirstOrDefault()?.ToString() },
                            { "Payment Failure Reason", serviceResult?.Exception?.Message }
                        };
                        ExceptionsManager.RecordEvent("AutoPay_Turn_On_ Add_Bank_Failure", this);
                        ExceptionsManager.Manage(this, serviceResult.Exception);
                    }
                }
                else
                {
                    // A null result or a null response is logged as a failure and a generic
                    // autopay error is shown.
                    UserProperty = new Dictionary<string, string>()
                    {
                        { "CA", UserProfile.ContractAccounts?.FirstOrDefault()?.AccountNumber },
                        { "Payment Method", "Bank" },
                        { "Failure Message", serviceResult?.Response?.Messages?.FirstOrDefault()?.ToString() },
                        { "Payment Failure Reason", serviceResult?.Exception?.Message }
                    };
                    ExceptionsManager.RecordEvent("AutoPay_Turn_On_ Add_Bank_Failure", this);
                    await AlertAsync(String.Empty, CurrentItem.GetValue("AutoPayErrorMessageText"), "Close");
                }
            }, false);
        }

        /// <summary>
        /// Runs when the autopay toggle turns on: with a pending balance the user must confirm
        /// covering it, and the answer replaces the toggle's stored value.
        /// </summary>
        private async Task GetOffBalanceMessage()
        {
            decimal pendingBalance = await autopayService.GetPendingBalance();

            if (pendingBalance > 0)
            {
                // The balance is formatted with two decimals, so 7.5 becomes "7.50", before going
                // into the content text.
                var offerPrograms = string.Format(CurrentItem["PendingBalanceMsgText"], string.Format("{0:0.00}", pendingBalance));
                // Writes the backing field instead of the property, so SetProperty is not called
                // for this change.
                _isAutoPaySavePaymentEnable = await ConfirmAsync(string.Empty, offerPrograms, "Yes", "No");
            }
            else
            {
                _isAutoPaySavePaymentEnable = true;
            }
        }
        /// <summary>
        /// Picks the eSaver or the plain success text; the eSaver text also gets the discount rate
        /// kept by SetUpAutoPayBank, which sets selectedAutoPayBank before calling this.
        /// </summary>
        public async Task ShowAutoPayEnrollmentSuccessMessage(bool esaverEnabled)
        {
            var accNickname = selectedAutoPayBank.Nickname;

            if (esaverEnabled)
            {
                var message = string.Format(CurrentItem["AutoPayEnrollESaverSucessMsgText"], accNickname, esaverDiscountAmt);
                await AlertAsync("Success!", message, "Done");
            }
            else
            {
                var message = string.Format(CurrentItem["AutoPayEnrollNonESaverSucessMsgText"], accNickname);
                await AlertAsync("Success!", message, "Done");
            }
        }

        private void Cancel()
        {
            if (navigationService != null)
            {
                navigationService.GoBackAsync();
            }
        }
        
        /// <summary>
        /// Returns with paymentMethodChanged set so the previous page can tell a method was added;
        /// Cancel goes back without parameters.
        /// </summary>
        private void Done()
        {
            var navigationParameters = new NavigationParameters() { { "paymentMethodChanged", true } };
            if (navigationService != null)
            {
                navigationService.GoBackAsync(navigationParameters);
            }
        }
        
        private async void ViewManagePayment()
        {
            await NavigateAsync("ManagePaymentMethodPage", null, true);
        }
        
        private async void GoToAutoPay()
        {
            await NavigateAsync("BillAndPaymentPreferencesPage", null, true);
        }

        private async void MakePayment()
        {
            await NavigateAsync("PayMyBillPage", null, true);
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Reads the caller's parameters and then derives option visibility and the button label,
        /// overwriting what the IsSavePaymentEnable setter set while the parameters were applied.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {

            if (parameters != null)
            {
                if (parameters.TryGetValue("PaymentDate", out DateTime date))
                {
                    SelectedPaymentDate = date;
                }
                if (parameters.TryGetValue("FromPayMyBill", out bool postAutoPayUITransition))
                {
                    IsOriginatingFromPaymentPage = postAutoPayUITransition;
                    // Coming from the pay-bill flow starts with autopay off, unless FromBillPref
                    // below sets it again.
                    IsAutoPaySavePaymentEnable = false;
                }

                if (parameters.TryGetValue("TotalAmountToPay", out decimal totalAmountToPay))
                {
                    TotalAmountToPay = totalAmountToPay;
                }
                
                if (parameters.TryGetValue("FromBillPref", out bool EnableAutoPaySavePaymentEnable))
                {
                    IsAutoPaySavePaymentEnable = EnableAutoPaySavePaymentEnable;
                    // Both toggles follow FromBillPref; with true, the setter sees a real change
                    // while not loading, counts it as a save request and arms suppression.
                    IsSavePaymentEnable = EnableAutoPaySavePaymentEnable;
                }
            }
            // The account indicator shows only when the profile has more than one contract
            // account.
            IsCAVisible = UserProfile.ContractAccounts != null && UserProfile.ContractAccounts.Count > 1;
            IsViewModelLoading = false;
            ShowOnetimePaymentOption = IsOriginatingFromPaymentPage;
            // Since ShowOnetimePaymentOption equals IsOriginatingFromPaymentPage here, this yields
            // its opposite: from the payment page the one-time option shows and autopay hides;
            // otherwise the reverse.
            ShowAutoPayOption = !ShowOnetimePaymentOption ? true : !IsOriginatingFromPaymentPage;
            // The button reads Continue on the one-time path and Save elsewhere.
            SaveButtonText = IsOriginatingFromPaymentPage ? CurrentItem.GetValue("ButtonTextContinue") : CurrentItem.GetValue("ButtonTextSave");

            base.Initialize(parameters);
        }

        /// <summary>
        /// Starts the bank search once the profile is available; each InputSearchText value,
        /// including the current one on subscribe, queries the service.
        /// </summary>
        protected override void OnUserProfileLoaded(Core.Models.UserProfile profile)
        {
            if (this != null)
            {
                this.WhenAnyValue(r => r.InputSearchText).Subscribe(async searchText =>
                {
                    try
                    {
                        //calling the Api to get the data
                        var response = await bankSearchService.PaymentMethodsSearchBank(searchText,10);

                        // Clearing and refilling inside one Edit emits a single changeset, so the
                        // bound list is replaced in one step; a null response leaves it empty.
                        sourceCache.Edit(innerCache =>
                        {
                            innerCache.Clear();

                            if (response != null)
                            {
                                //from response to model mapping
                                var hits = mapper.Map<List<BankSearchHit>>(response.SearchResults.Hits);
                                innerCache.AddOrUpdate(hits);
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        ExceptionsManager.RecordException(this, ex);
                        ExceptionsManager.RecordEvent("Bank_Search_Failure", this);
                    }
                }, ex => {
                    // Handles errors raised by the observable itself; errors from the search call
                    // are caught inside the handler above.
                    ExceptionsManager.RecordException(this, ex);
                    ExceptionsManager.RecordEvent("Bank_Search_Failure", this);
                });
            }
        }
    }
}
