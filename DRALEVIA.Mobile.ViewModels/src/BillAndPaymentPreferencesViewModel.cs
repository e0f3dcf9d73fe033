/*
 * Drives the bill and payment preferences screen, where the customer switches AutoPay, paperless
 * billing and Average Monthly Billing (AMB) on or off for the selected account. When a user
 * profile arrives, LoadMainData fetches recurring payments, e-Saver details, AMB status and
 * billing types in parallel and seeds the toggles while viewModelLoading is true. After that,
 * ReactiveUI subscriptions set up in the constructor turn each toggle change into server work
 * (AMBEnabledUpdate, PaperlessBillingUpdate, AutopayEnableCheck). Code that sets the AutoPay or
 * AMB toggle itself wraps the assignment in suppressPropertyChangedUpdates so those handlers skip
 * it. AutoPay changes go through an edit view with terms acceptance and a payment method choice,
 * and AllSave then either enrolls or cancels.
 */
using AutoMapper;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using ReactiveUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Common.Settings;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using static DRALEVIA.Mobile.Models.AppEnums;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Lifecycle comes from navigation: InitializeAsync defers to the base, OnUserProfileLoaded
    /// starts the data load, and OnNavigatedTo refreshes state when another page returns here.
    /// </summary>
    public class BillAndPaymentPreferencesViewModel : BaseViewModel, IInitializeAsync, INavigatedAware
    {

        #region Private Members

        #region Service Managers
        /// <summary>
        /// Each injected API client is wrapped in a ServiceManager in the constructor; calls go
        /// through InvokeAsync, and callers read Response, HasError and Exception on the
        /// ServiceResult it returns.
        /// </summary>
        private readonly IServiceManager<IPaymentMethodsApi> setupAutoPayApiClientManager;
        private readonly IServiceManager<ICustomerApi> customerApiClientManager;
        private readonly IServiceManager<IProfileAndSettingsApi> profileAndSettingsApiClientManager;
        private readonly IServiceManager<IPlanApi> planApiClientManager;
        private readonly IServiceManager<IBillingApi> billingApiClientManager;
        #endregion

        #region Private fields
        private readonly ICustomerService customerService;
        private readonly IPageDialogService pageDialogService;
        private readonly IMapper mapper;
        /// <summary>
        /// Resolved from the Xamarin DependencyService instead of being injected; every use below
        /// checks it for null first, so tracking is skipped when no implementation is registered.
        /// </summary>
        private readonly IAnalyticsTracker analyticsTracker;
        private readonly IAutopayService autopayService;
        #endregion

        #endregion

        #region Commands
        public CustomDelegateCommand TermsAndConditionCommand { get; set; }
        public CustomDelegateCommand TermsCancelCommand { get; set; }
        public CustomDelegateCommand AllCancelCommand { get; set; }
        public CustomDelegateCommand EditAutoPayClick { get; set; }
        public CustomDelegateCommand AllSaveCommand { get; set; }
        public CustomDelegateCommand<PaymentMethodInformation> EditPaymentMethodCommand { get; set; }
        public CustomDelegateCommand AddDefaultPaymentMethodCommand { get; set; }
        public CustomDelegateCommand EditMailingAddressTapCommand { get; set; }
        public CustomDelegateCommand EditEmailTapCommand { get; set; }
        #endregion

        #region Constructors

        /// <summary>Constructor.</summary>
        /// <param name="sitecoreService">The content service.</param>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="autopayService">The autopay service.</param>
        /// <param name="paymentApi">The payment methods API.</param>
        /// <param name="dialogService">The page dialog service.</param>
        /// <param name="customerApi">The customer API.</param>
        /// <param name="billingApi">The billing API.</param>
        /// <param name="profileAndSettingsApi">The profile and settings API.</param>
        /// <param name="planApi">Plan Api</param>
        /// <param name="customerService">Customer service.</param>
        /// <param name="mapper">The mapper.</param>
        public BillAndPaymentPreferencesViewModel(ISitecoreService sitecoreService,
                                                       INavigationService navigationService,
                                                       IAutopayService autopayService,
                                                       IPaymentMethodsApi paymentApi,
                                                       IPageDialogService dialogService, ICustomerApi customerApi,
                                                       IBillingApi billingApi, IProfileAndSettingsApi profileAndSettingsApi, IPlanApi planApi,
                                                       ICustomerService customerService, IMapper mapper)
            : base(sitecoreService, navigationService)
        {
            this.pageDialogService = dialogService;
            this.setupAutoPayApiClientManager = new ServiceManager<IPaymentMethodsApi>(paymentApi);
            this.customerApiClientManager = new ServiceManager<ICustomerApi>(customerApi);
            this.billingApiClientManager = new ServiceManager<IBillingApi>(billingApi);
            this.planApiClientManager = new ServiceManager<IPlanApi>(planApi);
            this.profileAndSettingsApiClientManager = new ServiceManager<IProfileAndSettingsApi>(profileAndSettingsApi);
            this.customerService = customerService;
            analyticsTracker = DependencyService.Get<IAnalyticsTracker>();
            this.mapper = mapper;
            IsAutoPayEditViewVisible = false;
            IsAutoPayTermsAndConditionsVisible = false;
            IsBillAndPrefVisible = true;
            IsEsaverErrorMessageVisible = false;
            // Initial document name for the PDF view; no other code in this class assigns it.
            PDfUri = "bill.pdf";
            TermsAndConditionCommand = new CustomDelegateCommand(TermsAndCondition);
            TermsCancelCommand = new CustomDelegateCommand(TermsCancel);
            EditAutoPayClick = new CustomDelegateCommand(async () => { await ShowEditAutoPay(); });
            AllCancelCommand = new CustomDelegateCommand(async () => await AllCancel()); //AllCancel
            EditPaymentMethodCommand = new CustomDelegateCommand<PaymentMethodInformation>(EditPaymentMethod);
            AllSaveCommand = new CustomDelegateCommand(async () => { await AllSave(); });
            AddDefaultPaymentMethodCommand = new CustomDelegateCommand(AddPaymentMethod);
            EditMailingAddressTapCommand = new CustomDelegateCommand(EditMailingAddress);
            EditEmailTapCommand = new CustomDelegateCommand(EditEmail);
           
            this.autopayService = autopayService;
            IsTermsAndConditionNotVisible = false;
            TermsAndConditionsAccepted = false;
            // The field initializer has already set viewModelLoading to true, so the current
            // values that WhenAnyValue emits as soon as each subscription below is made are
            // ignored by every handler.
            suppressPropertyChangedUpdates = false;

            // Both flags must be clear for a change to count as the user's, because
            // PopulateAmbResultsAsync, CheckPendingAMBDate and AMBEnabledUpdate itself assign this
            // property under suppression.
            this.WhenAnyValue(x => x.IsAMBEnabled).Subscribe(async ambEnabled =>
            {
                if (!viewModelLoading && !suppressPropertyChangedUpdates)
                    await AMBEnabledUpdate();
            });

            // Gated only by viewModelLoading, not by suppressPropertyChangedUpdates, so any
            // assignment to IsPaperlessBillingEnable after loading, whatever its source, sends the
            // new value to the billing API and shows a pop-up.
            this.WhenAnyValue(x => x.IsPaperlessBillingEnable).Subscribe(async paperlessBillingEnable =>
            {
                if (!viewModelLoading)
                    await PaperlessBillingUpdate();
            });
            // IsAutoPaySetFailed acts as a one-shot skip: when it is set, this notification clears
            // it and is not handled as a user action, even with both other flags clear.
            // GetOffBalanceMessage and the failure path of SetUpAutoPayCard set it before changing
            // the toggle.
            this.WhenAnyValue(x => x.IsAutopayEnable).Subscribe(async autopayEnable =>
            {
                // True only when the change should be handled as a user action.
                var isUserChange = !viewModelLoading && !suppressPropertyChangedUpdates;
                // The chained assignment clears the marker and forces isUserChange to false in one
                // step.
                if (IsAutoPaySetFailed) isUserChange = IsAutoPaySetFailed = false;
                if (isUserChange)
                    await AutopayEnableCheck();
            });
        }
        #endregion

        #region AutoPay Backing Variables and Properties

        /// <summary>
        /// The recurring AutoPay method stored on the server, as applied by GetRecurringPayment;
        /// null means no AutoPay method exists. The successful cancel path sets it back to null.
        /// </summary>
        public StoredPaymentMethodInformation SelectedStoredPaymentMethod
        {
            get => selectedStoredPaymentMethod;
            set
            {
                SetProperty(ref selectedStoredPaymentMethod, value);
            }
        }

        /// <summary>
        /// Computed from SelectedStoredPaymentMethod and raises no notification of its own;
        /// AllCancel uses it to restore the toggle, and the cancel paths use it to decide whether a
        /// server cancel is needed.
        /// </summary>
        public bool IsRecurringPaymentMethodSelected => SelectedStoredPaymentMethod != null;

        /// <summary>
        /// The method chosen in the edit view; GetPaymentMethods preselects it and SetUpAutoPayCard
        /// enrolls with it.
        /// </summary>
        private PaymentMethodModel selectedPaymentMethod;
        public PaymentMethodModel SelectedPaymentMethod { get => selectedPaymentMethod; set => SetProperty(ref selectedPaymentMethod, value); }

        private StoredPaymentMethodInformation selectedStoredPaymentMethod;
        /// <summary>
        /// Stored by GetOffBalanceMessage; SetUpAutoPayCard passes it to enrollment and uses it to
        /// decide whether a one-time payment is needed.
        /// </summary>
        private decimal pendingBalanceAmount;
        /// <summary>
        /// Null when no e-Saver data came back, otherwise the first e-Saver entry's status;
        /// DefaultAutoPay treats null the same as false.
        /// </summary>
        private bool? esaverEnabled;
        /// <summary>
        /// Discount rate from the first e-Saver entry, formatted into the e-Saver messages; set to
        /// 0 when there is no e-Saver data.
        /// </summary>
        private decimal? esaverDiscountAmt;
        /// <summary>
        /// Mirrors HasRecurringPayments from the last recurring-payment load; when true,
        /// SetUpAutoPayCard requests no one-time payment.
        /// </summary>
        private bool? paymentMethodChanging;
        /// <summary>
        /// Set by the add and edit payment method commands so that OnNavigatedTo reruns the AutoPay
        /// check when this page is shown again.
        /// </summary>
        bool? paymentMethodNavigationRequested = false;
        /// <summary>Backing field for the IsEditingModeEnabled flag.</summary>
        private bool editingModeEnabled;
        /// <summary>
        /// Recomputed on each enrollment in SetUpAutoPayCard and passed to the autopay service.
        /// </summary>
        bool oneTimePaymentRequired;
        /// <summary>Backing field for the IsTermsAndConditionNotVisible flag.</summary>
        private bool isTermsAndConditionNotVisible;

        /// <summary>
        /// True while AutoPay is regarded as saved: set from a recurring-payment load, at the start
        /// of every save attempt and when a cancel is declined; cleared when AutoPayCancelSave
        /// starts. When the user switches the toggle off, AutopayEnableCheck runs the cancel flow
        /// only if this is true and otherwise just hides the views.
        /// </summary>
        private bool isAutoPaySaved = false;

        /// <summary>
        /// The setter stores the value without raising a change notification. When true,
        /// SetUpAutoPayCard cancels the existing recurring method before enrolling the new one;
        /// ShowEditAutoPay sets it, and the save, cancel and close paths clear it.
        /// </summary>
        public bool IsEditingModeEnabled
        {
            get => editingModeEnabled;
            set
            {
                editingModeEnabled = value;
            }
        }

        /// <summary>
        /// ShowEditAutoPay sets this together with TermsAndConditionsAccepted, so saving an edit of
        /// an active AutoPay passes the acceptance check without showing the terms.
        /// </summary>
        public bool IsTermsAndConditionNotVisible
        {
            get => isTermsAndConditionNotVisible;
            set => SetProperty(ref isTermsAndConditionNotVisible, value);
        }


        private string _ambResultMessage;
        private string _pendingBalanceMessage;
        /// <summary>
        /// The four load tasks are kept as fields so LoadMainData can read each Result after
        /// Task.WhenAll has completed them, which does not block.
        /// </summary>
        private Task<ServiceResult<StoredPaymentMethodInformation>> recurringPaymentsResult;
        private Task<ServiceResult<List<ESaverDetails>>> eSaverResult;
        private Task<ServiceResult<AverageMonthlyBillingResult>> ambResult;
        private Task<ServiceResult<List<BillingTypeInformation>>> paperlessBillingResult;
        /// <summary>
        /// Set to true around every assignment this code makes to the AutoPay or AMB toggle so
        /// their subscriptions ignore it, and reset right after. The change notification runs the
        /// subscription synchronously, so the flag is read before any await in the handler.
        /// </summary>
        private bool suppressPropertyChangedUpdates = false;
        /// <summary>
        /// True from construction until LoadMainData finishes, and again while OnNavigatedTo reruns
        /// the AutoPay check; the three toggle subscriptions do nothing while it is set.
        /// </summary>
        private bool viewModelLoading = true;

        public string AMBResultMessage { get { return _ambResultMessage; } set => SetProperty(ref _ambResultMessage, value); }

        public string PendingBalanceMessage { get { return _pendingBalanceMessage; } set => SetProperty(ref _pendingBalanceMessage, value); }

        private bool _isAMBEligible;
        public bool IsAMBEligible
        {
            get => _isAMBEligible;
            set => SetProperty(ref _isAMBEligible, value);
        }

        /// <summary>
        /// One-shot marker read and cleared by the IsAutopayEnable subscription; AllCancel and a
        /// successful enrollment also clear it.
        /// </summary>
        private bool _IsAutoPaySetFailed = false;
        public bool IsAutoPaySetFailed
        {
            get => _IsAutoPaySetFailed;
            set => SetProperty(ref _IsAutoPaySetFailed, value);
        }

        /// <summary>
        /// Set by CheckPendingAMBDate when it turns AMB off because the current time is outside the
        /// plan's contract window.
        /// </summary>
        private bool _checkAMBPendingDate;
        public bool CheckAMBPendingDate
        {
            get => _checkAMBPendingDate;
            set => SetProperty(ref _checkAMBPendingDate, value);
        }

        private string _EsaverPlanName;
        public string EsaverPlanName
        {
            get => _EsaverPlanName;
            set => SetProperty(ref _EsaverPlanName, value);
        }

        private bool _isAMBEnabled;
        public bool IsAMBEnabled
        {
            get => _isAMBEnabled;
            set => SetProperty(ref _isAMBEnabled, value);
        }

        private bool _isPaperlessBillingEnable;
        public bool IsPaperlessBillingEnable
        {
            get => _isPaperlessBillingEnable;
            set => SetProperty(ref _isPaperlessBillingEnable, value);
        }

        private bool _isEsaver;
        public bool IsEsaver
        {
            get => _isEsaver;
            set => SetProperty(ref _isEsaver, value);
        }

        private bool _isAutopayEnable;
        public bool IsAutopayEnable
        {
            get => _isAutopayEnable;
            set => SetProperty(ref _isAutopayEnable, value);
        }

        private string _emailAddress;
        public string EmailAddress
        {
            get => _emailAddress;
            set => SetProperty(ref _emailAddress, value);
        }

        private string _serviceAddress;
        public string ServiceAddress
        {
            get => _serviceAddress;
            set => SetProperty(ref _serviceAddress, value);
        }

        private bool autoPayEnabledViewVisible;
        public bool IsAutoPayEnabledViewVisible
        {
            get => autoPayEnabledViewVisible;
            set => SetProperty(ref autoPayEnabledViewVisible, value);
        }


        private bool autoPayEditViewVisible;
        public bool IsAutoPayEditViewVisible
        {
            get => autoPayEditViewVisible;
            set => SetProperty(ref autoPayEditViewVisible, value);
        }


        private List<PaymentMethodModel> _paymentDataSource;
        public List<PaymentMethodModel> PaymentDataSource
        {
            get => _paymentDataSource;
            set => SetProperty(ref _paymentDataSource, value);
        }


        private bool _isAutoPayTermsAndConditionsVisible;
        public bool IsAutoPayTermsAndConditionsVisible
        {
            get => _isAutoPayTermsAndConditionsVisible;
            set => SetProperty(ref _isAutoPayTermsAndConditionsVisible, value);
        }


        private bool _isBillAndPrefVisible;
        public bool IsBillAndPrefVisible
        {
            get => _isBillAndPrefVisible;
            set => SetProperty(ref _isBillAndPrefVisible, value);
        }

        private string _pDfUri;
        public string PDfUri
        {
            get => _pDfUri;
            set => SetProperty(ref _pDfUri, value);
        }

        /// <summary>
        /// SetUpAutoPayCard proceeds only when this is true; a successful enrollment resets it, so
        /// the next edit asks again unless ShowEditAutoPay pre-accepts it.
        /// </summary>
        private bool termsAndConditionsAccepted;
        public bool TermsAndConditionsAccepted
        {
            get => termsAndConditionsAccepted;
            set => SetProperty(ref termsAndConditionsAccepted, value);
        }

        private string _creditCardName;
        public string CreditCardName
        {
            get => _creditCardName;
            set => SetProperty(ref _creditCardName, value);
        }

        private string _backGroundColor;
        public string BackGroundColor
        {
            get => _backGroundColor;
            set => SetProperty(ref _backGroundColor, value);
        }

        private bool _isEsaverErrorMessageVisible;
        public bool IsEsaverErrorMessageVisible
        {
            get => _isEsaverErrorMessageVisible;
            set => SetProperty(ref _isEsaverErrorMessageVisible, value);
        }

        private string _esaverErrorMessage;
        public string EsaverErrorMessage
        {
            get => _esaverErrorMessage;
            set => SetProperty(ref _esaverErrorMessage, value);
        }

        private string _esaverErrorMessageHeader;
        public string EsaverErrorMessageHeader
        {
            get => _esaverErrorMessageHeader;
            set => SetProperty(ref _esaverErrorMessageHeader, value);
        }
        #endregion

        /// <summary>
        /// The content item is fetched only while CurrentItem is still null; every message looked
        /// up by key through CurrentItem later depends on it.
        /// </summary>
        public override async void OnViewLoaded()
        {
            if (CurrentItem is null)
            {
                await GetSitecoreContentByName(this.ViewModelName);
            }

            base.OnViewLoaded();
        }

        /// <summary>
        /// Each delivered user profile refreshes all toggles through LoadMainData inside a busy
        /// action.
        /// </summary>
        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            await PerformBusyActionAsync(async () =>
            {
                await LoadMainData(profile);
            }, false);
        }


        /// <summary>
        /// All four requests run in parallel and the toggles are seeded only after every one has
        /// finished. EsaverUserCheck must run before PaperlessBillingEnableCheckAsync, because the
        /// latter does nothing for e-Saver customers, whose paperless flag EsaverUserCheck has
        /// already set. With a null profile the email, address and recurring-payment results are
        /// skipped and the AutoPay toggle keeps its previous value.
        /// </summary>
        private async Task LoadMainData(UserProfile profile)
        {
            // Raised first so the toggle assignments below never reach the subscriptions; it is
            // lowered only after the AMB results, including the plan-date check, have been
            // applied.
            this.viewModelLoading = true;
            //Load All Task
            await Task.WhenAll(
                    recurringPaymentsResult = autopayService.GetRecurringPayments(),
                    eSaverResult = autopayService.GeteSaverResult(),
                    ambResult = GetAMBStatus(),
                    paperlessBillingResult = GetPaperllessBillingStatus());
            if (profile != null)
            {
                EmailAddress = profile.EmailAddress;
                GetRecurringPayment(recurringPaymentsResult.Result);
                ServiceAddress = profile.MailingAddress.GetFormattedString();
            }
            EsaverUserCheck(eSaverResult.Result);
            PaperlessBillingEnableCheckAsync(paperlessBillingResult.Result);
            await PopulateAmbResultsAsync(ambResult.Result);
            viewModelLoading = false;
        }

        protected override void OnSelectedAccountChanged(UserProfile profile)
        {
        }
        /// <summary>
        /// Applies an AMB status result on the main thread. Only the IsAMBEnabled assignment is
        /// suppressed, so applying it never re-enters AMBEnabledUpdate, which itself calls this
        /// method after a successful change. When AMB is on, the plan dates are checked next and
        /// may switch it back off.
        /// </summary>
        private async Task PopulateAmbResultsAsync(ServiceResult<AverageMonthlyBillingResult> averageBillingResult)
        {
            if (averageBillingResult != null && averageBillingResult.Response != null)
            {
                await Device.InvokeOnMainThreadAsync(async () =>
                {
                    suppressPropertyChangedUpdates = true;

                    IsAMBEnabled = averageBillingResult.Response.IsAMBEnabled.GetValueOrDefault();

                    suppressPropertyChangedUpdates = false;

                    IsAMBEligible = averageBillingResult.Response.IsAMBEligibile.GetValueOrDefault();
                    // AMBResultMessage is later used as the confirmation text when the user
                    // switches AMB off.
                    AMBResultMessage = averageBillingResult.Response.AMBResultMessage.ToString();
                    if (IsAMBEnabled)
                    {
                        await CheckPendingAMBDate();
                    }
                });
            }
            if (averageBillingResult.HasError)
            {
                ExceptionsManager.Manage(this, averageBillingResult.Exception);
            }
        }

        /// <summary>
        /// Loads the plans for the selected account and switches AMB off when the current time is
        /// outside the first plan's contract start and move-out dates. For example, with a contract
        /// start of tomorrow, DateTime.Now is before the start, the window test fails, and AMB is
        /// turned off with CheckAMBPendingDate set. If either date fails to parse, nothing changes.
        /// Exceptions that reach the catch are passed to ExceptionsManager.Manage.
        /// </summary>
        private async Task CheckPendingAMBDate()
        {
            try
            {
                var result = await this.PerformBusyActionAsync(async () =>
                {
                    var planAndProducts = await planApiClientManager.InvokeAsync(async (cl) =>
                    {
                        return await cl.PlanGetPlansAndProductsAsync(UserProfile.PartnerNumber, UserProfile.SelectedAccountNumber, UserProfile.SelectedEsiId);
                    });

                    // Each failure case is logged and then thrown; an empty plan list counts as
                    // failure as well. The exception texts are looked up in CurrentItem.
                    if (planAndProducts == null)
                    {
                        ExceptionsManager.RecordEvent("Plan and Product is null  throws exception", this);
                        throw new NullReferenceException(CurrentItem["GetPlansAndProductsNull"]);
                    }

                    if (planAndProducts.HasError)
                    {
                        ExceptionsManager.Manage(this, planAndProducts.Exception);
                        throw planAndProducts.Exception;
                    }

                    if (planAndProducts.Response == null || planAndProducts.Response.PlanDetails.NullOrEmpty())
                    {
                        ExceptionsManager.RecordEvent("Plan and Product response null throws exception", this);
                        throw new Exception(CurrentItem["GetPlansAndProductsResponseNull"]);
                    }

                    return planAndProducts.Response;
                });
                // Only the first plan's dates are considered.
                var planDetail = result.Response.PlanDetails.First();
                var isMoveOutAvailable = DateTime.TryParse(planDetail.MoveOutDate, out DateTime moveOutDate);
                var isContractStartdateAvailable = DateTime.TryParse(planDetail.ContractStartDate, out DateTime contractStartdate);
                if (isMoveOutAvailable && isContractStartdateAvailable)
                {
                    // if not using/expired .
                    if (!(contractStartdate <= DateTime.Now && DateTime.Now <= moveOutDate))
                    {
                        // Suppressed so that switching AMB off here sends no cancel request; only
                        // the displayed state changes.
                        suppressPropertyChangedUpdates = true;
                        IsAMBEnabled = false;
                        suppressPropertyChangedUpdates = false;
                        CheckAMBPendingDate = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionsManager.Manage(this, ex);
            }
        }

        /// <summary>
        /// Handles a user change of the AMB toggle in three cases: switched on while eligible
        /// enrolls through SetAMBStatus; switched on while not eligible explains why and switches
        /// back off; switched off asks for confirmation and cancels through CancelAMB. Each failed
        /// or declined path restores the toggle under suppression, so this handler is not
        /// re-entered. Exceptions are recorded, not shown to the user.
        /// </summary>
        private async Task AMBEnabledUpdate()
        {
            try
            {
                if (IsAMBEligible == true && IsAMBEnabled == true)
                {
                    await PerformBusyActionAsync(async () =>
                    {
                        var setAMBStatusResponse = await profileAndSettingsApiClientManager.InvokeAsync(async (cl) =>
                        {
                            return await this.InvokeSetAMBStatusApi(cl);
                        });

                        //Send billing change request
                        if (setAMBStatusResponse == null || setAMBStatusResponse.HasError || setAMBStatusResponse.Response == null)
                        {
                            // The set call counts as failed when the result is missing, carries an
                            // error or has no response; the toggle then goes back off.
                            await AlertAsync("Error!", CurrentItem["AutoPayErrorMessageText"], "Done");

                            suppressPropertyChangedUpdates = true;
                            IsAMBEnabled = false;
                            suppressPropertyChangedUpdates = false;
                        }
                        else
                        {
                            // On success the status is read again and applied, which can still
                            // switch AMB off if the plan dates fall outside the contract window.
                            var response = await GetAMBStatus();
                            await PopulateAmbResultsAsync(response);
                            analyticsTracker?.TrackAction("AverageMonthlyBillingOn", new Dictionary<string, object>
                            {
                                { "dralevia.mobile.average_monthly_billing_on", 1 }
                            });
                            await AlertAsync("Success!", CurrentItem["SuccessAvgMonthlyBillingOn"], "Done");
                        }
                    }, false);
                }
                else if (IsAMBEligible == false && IsAMBEnabled == true)
                {
                    await PerformBusyActionAsync(async () =>
                    {
                        // Not eligible: the selected account's amount due decides which alert is
                        // shown. For example, an AmountDue of 120 gives a balance of 120 > 0, so
                        // the outstanding-balance alert offers a payment; a null or zero amount
                        // shows the ineligible alert. In both cases the toggle goes back off.
                        var accountResult = await this.customerService.GetAccounts();
                        if (accountResult != null && accountResult.Response.NotNullOrEmpty())
                        {
                            var account = accountResult.Response.FirstOrDefault(acct => acct.ContractAccountNumber == UserProfile.SelectedAccountNumber);
                            decimal balance = Convert.ToDecimal(account.AmountDue ?? 0);
                            suppressPropertyChangedUpdates = true;
                            if (balance > 0)
                            {
                                // The alert methods are async void, so the toggle is reset at
                                // once, without waiting for the user to close the dialog.
                                ShowAverageMonthlyBillingBalanceDueAlert(balance);
                                IsAMBEnabled = false;
                            }
                            else
                            {
                                ShowAverageMonthlyBillingIneligibleAlert();
                                IsAMBEnabled = false;
                            }
                            suppressPropertyChangedUpdates = false;
                        }
                        if (accountResult.HasError)
                        {
                            ExceptionsManager.Manage(this, accountResult.Exception);
                        }
                    }, false);
                }
                else
                {
                    // The prompt text is the AMBResultMessage from the last status load.
                    bool returnValue = await ConfirmAsync(string.Empty, this.AMBResultMessage, "Yes", "No");

                    if (returnValue)
                    {
                        await PerformBusyActionAsync(async () =>
                        {
                            var setAMBStatusResponse = await profileAndSettingsApiClientManager.InvokeAsync(async (cl) =>
                            {
                                return await this.InvokeCancelAMBApi(cl);
                            });

                            //Send billing change request
                            if (setAMBStatusResponse == null || setAMBStatusResponse.Response == null || !setAMBStatusResponse.Response.Success.GetValueOrDefault(false))
                            {
                                await AlertAsync("Error!", CurrentItem["AutoPayErrorMessageText"], "Done");

                                suppressPropertyChangedUpdates = true;
                                IsAMBEnabled = true;
                                suppressPropertyChangedUpdates = false;

                            }
                            else
                            {
                                var response = await GetAMBStatus();
                                await PopulateAmbResultsAsync(response);
                                await AlertAsync("Success!", CurrentItem["SuccessAvgMonthlyBillingOff"], "Done");
                            }
                        }, false);
                    }
                    else
                    {
                        // Declining the confirmation keeps AMB on.
                        suppressPropertyChangedUpdates = true;
                        IsAMBEnabled = true;
                        suppressPropertyChangedUpdates = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionsManager.RecordException(this, ex);
            }
        }

        /// <summary>
        /// The balance is formatted as currency in the current culture, e.g. 120 becomes $120.00
        /// under en-US; accepting navigates to the bill payment page.
        /// </summary>
        private async void ShowAverageMonthlyBillingBalanceDueAlert(decimal balanceDue)
        {
            Task<bool> checkPendingBlance = ConfirmAsync("Outstanding Balance", "This account has an outstanding balance of " + balanceDue.ToString("C") + " that must be paid in full to become eligible for Average Monthly Billing. \n Please Make a Payment or contact Customer Care at 1-800-555-0100 for further assistance.", "Make Payment", "Cancel");
            bool returnValue = await checkPendingBlance;

            if (returnValue)
            {
                await NavigateAsync("PayMyBillPage");
            }
        }

        private async void ShowAverageMonthlyBillingIneligibleAlert()
        {
            await AlertAsync("Outstanding Balance", CurrentItem["NotEligibleAMBErrorMessage"], "Close");
        }

        /// <summary>
        /// Call the SetAMBStatus API to get setup AMB on the account 
        /// </summary>
        /// <param name="profileAndSettingsApi">The ProfileAndSettings api client</param>
        /// <returns></returns>
        private async Task<HttpStatusResult> InvokeSetAMBStatusApi(IProfileAndSettingsApi profileAndSettingsApi)
        {
            // Selects the contract accounts that match the selected account number; the first
            // match supplies the service address sent with the request.
            var selectedAccount = UserProfile.ContractAccounts.Where(c => c.AccountNumber == UserProfile.SelectedAccountNumber);

            if (selectedAccount == null)
            {
                return null;
            }

            ServiceAddress serviceAddress = selectedAccount.FirstOrDefault().ServiceAddress;
            // Language is fixed to English; the channel comes from the running platform, and any
            // platform other than iOS is reported as Android.
            SetAMBStatusRequest request = new SetAMBStatusRequest()
            {
                OrganizationBPNumber = string.Empty,
                BPNumber = UserProfile.PartnerNumber,
                CANumber = UserProfile.SelectedAccountNumber,
                ServiceContractAddress = new Services.Client.Models.Address()
                {
                    City = serviceAddress.City,
                    ESIID = serviceAddress.EsiId,
                    POBox = serviceAddress.PostOfficeBoxNumber,
                    State = serviceAddress.State,
                    PostalCode = serviceAddress.PostalCode,
                    StreetName = serviceAddress.StreetName,
                    StreetNumber = serviceAddress.StreetNumber,
                    UnitNumber = serviceAddress.UnitNumber
                },
                LanguagePreference = SetAMBStatusRequest.LanguagePreferenceEnum.EN,
                Channel = Xamarin.Forms.Device.RuntimePlatform.Equals("iOS")
                            ? SetAMBStatusRequest.ChannelEnum.MOBILEIOS
                            : SetAMBStatusRequest.ChannelEnum.MOBILEANDROID
            };
            var response = await profileAndSettingsApi.ProfileAndSettingsSetAMBStatusAsync(request);
            if (response != null)
            {
                return response;
            }
            return null;
        }

        /// <summary>
        /// The cancel request needs only the partner and selected account numbers; no service
        /// address is sent.
        /// </summary>
        private async Task<HttpStatusResult> InvokeCancelAMBApi(IProfileAndSettingsApi profileAndSettingsApi)
        {
            CancelAMBRequest request = new CancelAMBRequest()
            {
                BPNumber = UserProfile.PartnerNumber,
                CANumber = UserProfile.SelectedAccountNumber,
                LanguagePreference = CancelAMBRequest.LanguagePreferenceEnum.EN,
                Channel = Xamarin.Forms.Device.RuntimePlatform.Equals("iOS")
                            ? CancelAMBRequest.ChannelEnum.MOBILEIOS
                            : CancelAMBRequest.ChannelEnum.MOBILEANDROID
            };

            var response = await profileAndSettingsApi.ProfileAndSettingsCancelAMBStatusAsync(request);
            if (response != null)
            {
                return response;
            }
            return null;
        }

        /// <summary>
        /// Customers on the e-Saver plan skip this step, because EsaverUserCheck has already set
        /// paperless billing from their e-Saver status. The billing type of the selected account
        /// decides the toggle.
        /// </summary>
        private void PaperlessBillingEnableCheckAsync(ServiceResult<List<BillingTypeInformation>> paperlessResult)
        {
            if (!IsEsaver)
            {
                if (paperlessResult != null && !paperlessResult.HasError && paperlessResult.Response != null && paperlessResult.Response.Any())
                {
                    // The toggle is on only when the selected account's entry has the
                    // BILLONLINEBILLNOT billing type; when no entry matches, the null-conditional
                    // comparison yields false. An empty or failed result leaves the toggle
                    // untouched.
                    IsPaperlessBillingEnable = paperlessResult.Response.FirstOrDefault(t => t.AccountNumber == UserProfile.SelectedAccountNumber)?.BillingType == BillingTypeInformation.BillingTypeEnum.BILLONLINEBILLNOT;
                }
                if (paperlessResult.HasError)
                {
                    ExceptionsManager.Manage(this, paperlessResult.Exception);
                }
            }
        }

        /// <summary>
        /// Sends the current toggle value to the billing API for the selected account, then shows a
        /// pop-up chosen by SetPopUpInformation. The pop-up follows the busy action whichever
        /// branch ran inside it, so a null result shows the warning and then the pop-up.
        /// </summary>
        private async Task PaperlessBillingUpdate()
        {
            var userlevel = AddPaperlessBillingRequest.UserLevelEnum.PAYLATERSOFT;
            var language = AddPaperlessBillingRequest.LanguagePreferenceEnum.EN;
            var channel = Xamarin.Forms.Device.RuntimePlatform.Equals("iOS")
                          ? AddPaperlessBillingRequest.ChannelEnum.MOBILEIOS
                          : AddPaperlessBillingRequest.ChannelEnum.MOBILEANDROID;
            var paymentAccountInformation = new PaymentAccountInformation
            {
                BusinessPartnerNumber = UserProfile.PartnerNumber,
                ContractAccountNumber = UserProfile.SelectedAccountNumber,
                TenderType = PaymentAccountInformation.TenderTypeEnum.ONLINE,
                Username = UserProfile.UserName,
                PayChannel = Helper.CurrentDeviceOS().Equals(DeviceOSEnum.IOS) ? "iOS" : "Android"
            };
            // IsPaperlessBillingEnable is read when the request is built, before the busy action
            // starts.
            var request = new AddPaperlessBillingRequest(paymentAccountInformation, IsPaperlessBillingEnable, userlevel, language, channel);
            await PerformBusyActionAsync(async () =>
            {
                var serviceResult = await billingApiClientManager.InvokeAsync(async (cl) =>
                {
                    return await cl.BillingSetPaperLessBillingAsync(request);
                });

                if (serviceResult == null)
                {
                    await AlertAsync("Warning!", CurrentItem["BillingVerifyErrorMessage"], "OK");
                }
                else
                {
                    bool success = serviceResult.Response.Success.GetValueOrDefault(false);
                    // Analytics is tracked only when the toggle is on and a result came back.
                    if (IsPaperlessBillingEnable)
                    {
                        analyticsTracker?.TrackAction("PaperlessBillingOn", new Dictionary<string, object>
                        {
                            { "dralevia.mobile.paperless_billing_on", 1 }
                        });
                    }
                }
            }, false);

            string message = string.Empty;
            string title = string.Empty;
            SetPopUpInformation(ref message, ref title);
            await AlertAsync(title, message, "Done");
        }

        /// <summary>
        /// Three outcomes: switched on for an e-Saver customer gives the Heads Up! title with
        /// AskPaperlessBillingMessage; switched on otherwise gives SuccessPaperlessBillingOn;
        /// switched off gives SuccessPaperlessBillingOff. Results return through the ref
        /// parameters.
        /// </summary>
        private void SetPopUpInformation(ref string message, ref string title)
        {
            if (IsPaperlessBillingEnable)
            {
                if (IsEsaver)
                {
                    title = "Heads Up!";
                    message = CurrentItem["AskPaperlessBillingMessage"];
                }
                else
                {
                    title = "Success!";
                    message = CurrentItem["SuccessPaperlessBillingOn"];
                }
            }
            else
            {
                title = "Success!";
                message = CurrentItem["SuccessPaperlessBillingOff"];
            }
        }
        /// <summary>
        /// Used by AutopayEnableCheck: the fraud flag, notice-disconnect and final-notice dunning
        /// levels count as the disconnect path; null and every other level do not.
        /// </summary>
        public bool IsAccountInDisconnectPath(ContractAccountDetail.DunningLevelEnum? dunningLevel)
        {
            if (dunningLevel != null)
            {
                switch (dunningLevel)
                {
                    case ContractAccountDetail.DunningLevelEnum.FRAUDFLAG:
                    case ContractAccountDetail.DunningLevelEnum.NOTICEDISCONNECT:
                    case ContractAccountDetail.DunningLevelEnum.FINALNOTICE:
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Handles a user change of the AutoPay toggle and reruns after returning from the payment
        /// method page. Payment methods load when none are cached or AutoPay is being switched on;
        /// if the list is still null, AutoPay is switched back off and the user is asked to add a
        /// method. Disconnect-path accounts are switched off, cash-only accounts see the edit view
        /// without bank methods, others get the pending-balance prompt and the edit view. Switching
        /// off runs the cancel flow when AutoPay counts as saved, otherwise hides the views.
        /// </summary>
        private async Task AutopayEnableCheck()
        {
            await PerformBusyActionAsync(async () =>
            {
                // For e-Saver customers the e-Saver message is shown on every run, whichever way
                // the toggle went.
                IsEsaverErrorMessageVisible = esaverEnabled.GetValueOrDefault();
                CustomerAccountModel selectedAccount = UserProfile.GetSelectedAccount();
                var currentLevel = selectedAccount.DunningLevel;

                if (PaymentDataSource is null || IsAutopayEnable)
                {
                    await PerformBusyActionAsync(async () =>
                    {
                        await GetPaymentMethods();
                    }, false);

                    if (PaymentDataSource == null)
                    {
                        suppressPropertyChangedUpdates = true;
                        IsAutopayEnable = false;
                        suppressPropertyChangedUpdates = false;

                        await ShowPaymentMethodRequiredAlert();

                        return;
                    }
                }
                var isPathToDisconnect = IsAccountInDisconnectPath(currentLevel);
                bool isCashOnly = UserProfile.IsCashOnly;
                // Full options only for accounts neither on the disconnect path nor cash-only;
                // e.g. a FINALNOTICE account with AutoPay switched on takes the restricted branch
                // below even when it is not cash-only.
                var populateAutoPayOptions = !isPathToDisconnect && !isCashOnly;
                //Activate options
                if (IsAutopayEnable && populateAutoPayOptions)
                {
                    await GetOffBalanceMessage();
                    IsAutoPayEditViewVisible = true;
                }
                //Restricted payment paths
                else if (IsAutopayEnable && !populateAutoPayOptions)
                {
                    IsAutoPayEditViewVisible = false;
                    if (isPathToDisconnect)
                    {
                        suppressPropertyChangedUpdates = true;
                        IsAutopayEnable = false;
                        suppressPropertyChangedUpdates = false;
                        DialogService.ToggleLoading(false, null);
                        // The pending-balance prompt runs even after switching off; a Yes there
                        // switches AutoPay back on and shows the edit view.
                        await GetOffBalanceMessage();
                    }
                    else if (isCashOnly)
                    {
                        IsAutoPayEditViewVisible = true;
                        // Bank methods are removed so a cash-only account can choose only non-bank
                        // methods; the list was loaded above because the toggle is on.
                        PaymentDataSource = PaymentDataSource?.Where(x => !x.IsBank).ToList();
                        await ShowRestrictedCustomerCashOnlyAlert();
                    }
                }

                else
                {
                    // With a saved enrollment, switching off goes through AllSave, which with the
                    // toggle off runs AutoPayCancelSave and its confirmation.
                    if (isAutoPaySaved)
                        await AllSave();
                    else
                    {
                        IsAutoPayEnabledViewVisible = false;
                        IsAutoPayEditViewVisible = false;
                    }
                }
            }, false);
            // Clears suppression once the whole check has finished, whatever branch ran.
            suppressPropertyChangedUpdates = false;
        }

        /// <summary>
        /// Accepting navigates to payment method management; unlike AddPaymentMethod this does not
        /// set paymentMethodNavigationRequested, so returning does not rerun the AutoPay check.
        /// </summary>
        private async Task ShowPaymentMethodRequiredAlert()
        {
            bool returnResult = await ConfirmAsync("Attention", CurrentItem["PaymentMethodRequiredMessageText"], "Add Payment Method", "Cancel");

            if (returnResult)
            {
                await NavigateAsync("ManagePaymentMethodPage");
            }
        }

        private async Task ShowRestrictedCustomerCashOnlyAlert()
        {
            bool returnResult = await ConfirmAsync("Attention", CurrentItem["CashOnlyWarningMessageText"], "Add Payment Method", "Close");
            if (returnResult)
            {
                await NavigateAsync("ManagePaymentMethodPage");
            }
        }

        /// <summary>
        /// Called without await from SetUpAutoPayCard; after the alert closes, navigates to the
        /// account dashboard.
        /// </summary>
        private async void ShowRestrictedCustomerIsFraudAlert()
        {
            await AlertAsync("", CurrentItem["IsFraudWarningMessageText"], "Ok");

            await NavigateAsync("AccountDashboardPage");
        }

        /// <summary>
        /// Sets the AutoPay views from the toggle and e-Saver status after loading. AutoPay on
        /// without an active e-Saver (false or null) shows the enrolled summary; AutoPay off with
        /// an active e-Saver shows the savings message, e.g. a discount of 0.01 reads as extra
        /// $0.01 per/kWh. The other two combinations leave the views unchanged.
        /// </summary>
        private void DefaultAutoPay()
        {
            if (IsAutopayEnable)
            {
                if (esaverEnabled == false || !esaverEnabled.HasValue)
                {
                    IsAutoPayEditViewVisible = false;
                    IsAutoPayEnabledViewVisible = true;
                    IsEsaverErrorMessageVisible = false;
                }
            }
            else if (!IsAutopayEnable && (esaverEnabled == true))
            {
                IsEsaverErrorMessageVisible = true;
                EsaverErrorMessageHeader = "Don't miss out on savings!";
                EsaverErrorMessage = $"Get an extra ${esaverDiscountAmt} per/kWh discount on your DRALEVIA Energy e-Saver 10 plan by turning on AutoPay.";
                IsAutoPayEnabledViewVisible = false;
                IsAutoPayEditViewVisible = false;
            }
        }

        /// <summary>
        /// Swaps the preferences view for the terms view; TermsCancel swaps them back.
        /// </summary>
        private void TermsAndCondition()
        {
            IsAutoPayTermsAndConditionsVisible = true;
            IsBillAndPrefVisible = false;
        }

        /// <summary>
        /// Reads the pending balance from the autopay service and stores it for SetUpAutoPayCard. A
        /// positive amount is formatted with two decimals into PendingBalanceMsgText, e.g. 42.5
        /// becomes 42.50, and the user is asked to confirm. A zero or negative balance shows
        /// nothing and changes no toggle.
        /// </summary>
        private async Task GetOffBalanceMessage()
        {
            pendingBalanceAmount = await autopayService.GetPendingBalance();
            if (pendingBalanceAmount > 0)
            {
                PendingBalanceMessage = string.Format(CurrentItem["PendingBalanceMsgText"], $"{pendingBalanceAmount:0.00}");
                bool returnValue = await ConfirmAsync(string.Empty, PendingBalanceMessage, "Yes", "No");

                // Both answers set IsAutoPaySetFailed before changing the toggle, with suppression
                // on, so the next AutoPay notification is handled as programmatic and clears the
                // marker. Yes keeps AutoPay on with the edit view shown; No switches it off and
                // hides the edit view.
                suppressPropertyChangedUpdates = true;
                if (returnValue)
                {
                    IsAutoPaySetFailed = true;
                    IsAutopayEnable = true;
                    IsAutoPayEditViewVisible = true;
                }
                else
                {
                    IsAutoPaySetFailed = true;
                    IsAutopayEnable = false;
                    IsAutoPayEditViewVisible = false;
                }
                suppressPropertyChangedUpdates = false;
            }
        }

        private void TermsCancel()
        {
            IsAutoPayTermsAndConditionsVisible = false;
            IsBillAndPrefVisible = true;
        }

        /// <summary>
        /// Opens the edit view on the main thread. Payment methods are reloaded, and editing mode
        /// makes SetUpAutoPayCard cancel the current recurring method before enrolling the new
        /// choice.
        /// </summary>
        private async Task ShowEditAutoPay()
        {
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                if (IsAutopayEnable)
                {
                    //if autopay is enabled then not show Terms of conditions for edit view
                    IsTermsAndConditionNotVisible = true;
                    TermsAndConditionsAccepted = true;
                }
                await PerformBusyActionAsync(async () =>
                {
                    await GetPaymentMethods();
                }, false);
                IsEditingModeEnabled = true;
                IsAutoPayEnabledViewVisible = false;
                IsAutoPayEditViewVisible = true;
            });
        }

        /// <summary>
        /// Discards the edit: toggle and enrolled summary are reset to whether a stored recurring
        /// method exists, under suppression so no AutoPay handling runs. For example, switching
        /// AutoPay on without a stored method and then cancelling leaves the toggle off.
        /// </summary>
        private async Task AllCancel()
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                suppressPropertyChangedUpdates = true;
                IsAutoPayEnabledViewVisible = IsAutopayEnable = IsRecurringPaymentMethodSelected;
                suppressPropertyChangedUpdates = false;
                IsAutoPayEditViewVisible = false;
                IsEditingModeEnabled = false;
                IsAutoPaySetFailed = false;
            });
        }

        void NotificationOk()
        {
            IsEsaverErrorMessageVisible = false;
        }

        /// <summary>
        /// Clears the header and picks the enabled or disabled e-Saver text from the current
        /// toggle, with the discount filled in.
        /// </summary>
        void ShowEsaverAfterSaveMessage()
        {
            EsaverErrorMessageHeader = null;
            if (IsAutopayEnable)
            {
                EsaverErrorMessage = string.Format(CurrentItem["EnabledESaveErrorMsgText"], esaverDiscountAmt);
            }
            else
            {
                EsaverErrorMessage = string.Format(CurrentItem["DisabledESaverErrorMsgText"], esaverDiscountAmt);
            }
        }

        /// <summary>
        /// The flag makes OnNavigatedTo rerun the AutoPay check when this page is shown again.
        /// </summary>
        private async void AddPaymentMethod()
        {
            paymentMethodNavigationRequested = true;
            await NavigateAsync("ManagePaymentMethodPage");
        }

        private async void EditPaymentMethod(PaymentMethodInformation pm)
        {
            paymentMethodNavigationRequested = true;
            await NavigateAsync("ManagePaymentMethodPage");
        }

        /// <summary>
        /// Passes a ProfileParameter entry to the address page; OnNavigatedTo refreshes the address
        /// when UserProfileUpdated comes back as true.
        /// </summary>
        private async void EditMailingAddress()
        {
            var navParams = new NavigationParameters
            {
                { "ProfileParameter", "profile" }
            };
            await NavigateAsync("EditMailingAddressPage", navParams);
        }

        private async void EditEmail()
        {
            await NavigateAsync("EditEmailPage");
        }
        /// <summary>
        /// Dispatches on the toggle: on enrolls the selected method, off runs the cancel
        /// confirmation. AutopayEnableCheck also calls it when a saved AutoPay is switched off.
        /// </summary>
        private async Task AllSave()
        {
            if (IsAutopayEnable)
            {
                await SetUpAutoPayCard();
            }
            else
            {
                await AutoPayCancelSave();
            }
        }

        /// <summary>
        /// Enrolls the selected payment method in AutoPay. isAutoPaySaved is set before any check,
        /// so even a save stopped by validation counts as saved for the switch-off path. Checks run
        /// in order: terms accepted, account not flagged as fraud, a method selected. In editing
        /// mode the existing recurring method is cancelled first, and a cancel failure stops the
        /// save.
        /// </summary>
        private async Task SetUpAutoPayCard()
        {
            isAutoPaySaved = true;
            if (!TermsAndConditionsAccepted)
            {
                await AlertAsync(null, "Please accept the Terms & Conditions to proceed.", "Close");
                return;
            }
            if (UserProfile.IsFraud)
            {
                // Not awaited: this method returns at once while the alert and dashboard
                // navigation continue.
                ShowRestrictedCustomerIsFraudAlert();
                return;
            }
            if (SelectedPaymentMethod == null)
            {
                await AlertAsync(null, "Please select one payment method to proceed.", "Close");
                return;
            }
            await PerformBusyActionAsync(async () =>
            {
                if (IsEditingModeEnabled)
                {
                    var cancelResult = await InvokeCancelRecurringPaymentCardMethodsApi();
                    if (cancelResult.HasError || cancelResult.Response == null)
                    {
                        SetErrorResult(CurrentItem["CancelPreviousPaymentErrorMessageText"]);
                        // UserProperty carries context for the event recorded next; the account
                        // reported is the first contract account in the profile.
                        UserProperty = new Dictionary<string, string>()
                        {
                            { "CA", this.UserProfile?.ContractAccounts?.FirstOrDefault()?.AccountNumber },
                            { "Payment Method", CreditCardName },
                            { "Failure Message", cancelResult?.Response?.Messages?.Count > 0 ? cancelResult?.Response?.Messages?.FirstOrDefault() : string.Empty }
                        };
                        ExceptionsManager.RecordEvent("AutoPay_Turn_Off_ Bill_and_Payment_Prefs_Failure", this);
                        return;
                    }
                    editingModeEnabled = false;
                }
                ServiceResult<HttpStatusResult> serviceResult = null;
                // A one-time payment is requested only for a first enrollment with a balance
                // pending. For example, with no existing recurring payment and a pending balance
                // of 25, both tests pass and 25 is sent as the one-time amount; with an existing
                // recurring payment the flag is false whatever the balance.
                oneTimePaymentRequired = !paymentMethodChanging.GetValueOrDefault(false);
                if (oneTimePaymentRequired)
                {
                    oneTimePaymentRequired = pendingBalanceAmount > 0;
                }
                if (SelectedPaymentMethod == null)
                {
                    ExceptionsManager.RecordEvent("Set Autopay card null throws exception", this);
                    throw new NullReferenceException(CurrentItem["SetupAutoPayCardNull"]);
                }

                bool success = false;
                serviceResult = await autopayService.CompleteAutoPayEnrollment(SelectedPaymentMethod, oneTimePaymentRequired, pendingBalanceAmount);

                if (serviceResult != null && serviceResult.Response != null)
                {
                    success = serviceResult.Response.Success.GetValueOrDefault(false);
                    if (success)
                    {
                        // Success updates the UI on the main thread and reloads the recurring
                        // payment, which sets the toggle and enrolled summary under suppression.
                        await Xamarin.Forms.Device.InvokeOnMainThreadAsync(async () =>
                        {
                            await ShowAutoPayEnrollmentSuccessMessage(esaverEnabled.GetValueOrDefault(false));
                            IsEditingModeEnabled = false;
                            TermsAndConditionsAccepted = false;
                            IsAutoPaySetFailed = false;
                            IsAutoPayEditViewVisible = false;
                            var recurringResult = await autopayService.GetRecurringPayments();
                            GetRecurringPayment(recurringResult);
                            if (analyticsTracker != null)
                            {
                                analyticsTracker.TrackAction("AutoPayOn", new Dictionary<string, object>
                                {
                                    { "dralevia.mobile.autopay_on", 1 }
                                });
                            };
                            UserProperty = new Dictionary<string, string>()
                            {
                                { "CA", this.UserProfile?.ContractAccounts?.FirstOrDefault()?.AccountNumber },
                                { "Payment Method",SelectedPaymentMethod?.PaymentType?.ToString() }
                            };
                            ExceptionsManager.RecordEvent("AutoPay_Turn_On_ Bill_and_Payment_Prefs_Success", this);
                        });
                        return;
                    }
                    // Failure detail comes from the response messages when present, joined by
                    // ToMultilineString; otherwise an error result is passed to the exceptions
                    // manager.
                    if (serviceResult.Response.Messages.NotNullOrEmpty())
                    {
                        SetErrorResult(serviceResult.Response.Messages.ToMultilineString());
                    }
                    else if (serviceResult.HasError)
                    {
                        ExceptionsManager.Manage(this, serviceResult.Exception);
                    }
                }
                else
                {
                    SetErrorResult(CurrentItem["AutoPayErrorMessageText"]);
                }
                // Any failure hides both AutoPay views, sets the one-shot marker and switches the
                // toggle off under suppression, so no new AutoPay handling starts.
                if (!success)
                {
                    IsAutoPayEditViewVisible = false;
                    IsAutoPayEnabledViewVisible = false;
                    IsAutoPaySetFailed = true;
                    suppressPropertyChangedUpdates = true;
                    IsAutopayEnable = false;
                    suppressPropertyChangedUpdates = false;
                }
            }, false);

        }
        /// <summary>
        /// Applies a recurring-payment result with suppression on for the whole method, so setting
        /// the toggle here never triggers AutopayEnableCheck. A response sets the toggle, enrolled
        /// summary, saved flag, card nickname and stored method from HasRecurringPayments;
        /// otherwise AutoPay is switched off and treated as unsaved.
        /// </summary>
        private void GetRecurringPayment(ServiceResult<StoredPaymentMethodInformation> serviceResult)
        {
            suppressPropertyChangedUpdates = true;
            if (!serviceResult.HasError && serviceResult != null && serviceResult.Response != null)
            {
                IsAutopayEnable = serviceResult.Response.HasRecurringPayments.Value;
                IsAutoPayEnabledViewVisible = IsAutopayEnable;
                isAutoPaySaved = IsAutopayEnable;
                CreditCardName = serviceResult.Response.Nickname;
                SelectedStoredPaymentMethod = serviceResult.Response;
                paymentMethodChanging = serviceResult.Response.HasRecurringPayments;
            }
            else
            {
                IsAutopayEnable = false;
                paymentMethodChanging = false;
                isAutoPaySaved = false;
                if (serviceResult.HasError)
                {
                    ExceptionsManager.Manage(this, serviceResult.Exception);
                }
            }
            suppressPropertyChangedUpdates = false;
        }


        /// <summary>
        /// Cancels the stored recurring method by its profile ID. With no stored method it records
        /// an event and throws InvalidOperationException; AutoPayCancelSave checks
        /// IsRecurringPaymentMethodSelected before calling.
        /// </summary>
        private async Task<ServiceResult<HttpStatusResult>> InvokeCancelRecurringPaymentCardMethodsApi()
        {
            if (IsRecurringPaymentMethodSelected)
            {
                return await autopayService.CancelRecurringPaymentCardMethod(SelectedStoredPaymentMethod.ProfileId);
            }
            ExceptionsManager.RecordEvent("Cancel Recurring payment card method throws exception", this);
            throw new InvalidOperationException(CurrentItem["NoRecurringPaymentMethodExists"]);
        }

        /// <summary>
        /// Loads payment methods on a background thread and appends a digital wallet entry marked
        /// as AutoPay-enabled. Exceptions are caught and dropped, so callers check
        /// PaymentDataSource for null to see whether anything was loaded.
        /// </summary>
        private async Task GetPaymentMethods(bool avoidBankAccounts = false)
        {
            try
            {
                PaymentDataSource = await Task.Run(async () =>
                {
                    return await autopayService.GetPaymentMethods();
                });

                PaymentDataSource.Add(new PaymentMethodModel() { Nickname = "Google Pay", IsAutopayEnabled = true, PaymentType = PaymentMethodInformation.PaymentTypeEnum.DIGITALWALLET });

                if (PaymentDataSource != null && PaymentDataSource.Any())
                {
                    if (SelectedStoredPaymentMethod != null)
                    {
                        // Matches the stored method by the last four characters of its account ID,
                        // only when that ID is longer than four characters. For example, a stored
                        // ID of 987654321 gives the suffix 4321, and the first entry whose
                        // AccountId ends with 4321 is selected; with no match the previous
                        // selection stays.
                        var selectedPaymentMethod = PaymentDataSource.Where(a => SelectedStoredPaymentMethod.AccountId.Length > 4 && a.AccountId.EndsWith(SelectedStoredPaymentMethod.AccountId.Substring(SelectedStoredPaymentMethod.AccountId.Length - 4)));
                        if (selectedPaymentMethod != null && selectedPaymentMethod.Any())
                        {
                            SelectedPaymentMethod = selectedPaymentMethod.FirstOrDefault();
                        }
                    }
                    else
                    {
                        // Without a stored method the first entry is preselected.
                        SelectedPaymentMethod = PaymentDataSource.FirstOrDefault();
                    }
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Turns the HTML entity into the registered sign and splits on superscript tags, rejoining
        /// the pieces with single spaces. For example, Plan&lt;sup&gt;&amp;reg;&lt;/sup&gt; 10
        /// becomes Plan&lt;sup&gt;®&lt;/sup&gt; 10, splits into Plan, ® and " 10", and joins to
        /// "Plan ®  10". Null or empty input gives an empty string.
        /// </summary>
        private string GetFormatedPlanName(string planName)
        {
            var formatPlanName = string.Empty;
            if (!string.IsNullOrEmpty(planName))
            {
                planName = planName.Contains("&reg;") ? planName.Replace("&reg;", "®") : planName;
                var separator = new string[] { "<sup>", "</sup>", "<SUP>", "</SUP>" };
                var retArray = planName.Split(separator, StringSplitOptions.None);
                formatPlanName = retArray.Aggregate((current, next) => current + " " + next);
                return formatPlanName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Only the first e-Saver entry is used; its status sets esaverEnabled, IsEsaver and the
        /// paperless toggle alike, so an active e-Saver plan shows paperless billing on. With no
        /// data, esaverEnabled becomes null and the paperless toggle is left for
        /// PaperlessBillingEnableCheckAsync. DefaultAutoPay runs in both cases, after LoadMainData
        /// has seeded the AutoPay toggle when a profile was supplied.
        /// </summary>
        private void EsaverUserCheck(ServiceResult<List<ESaverDetails>> esaverResults)
        {
            if (esaverResults != null && esaverResults.Response.NotNullOrEmpty())
            {
                esaverEnabled = esaverResults.Response.FirstOrDefault().Status;
                esaverDiscountAmt = Convert.ToDecimal(esaverResults.Response.FirstOrDefault().DiscountRate);
                EsaverPlanName = GetFormatedPlanName(esaverResults.Response.FirstOrDefault().PlanName);
                IsEsaver = esaverEnabled.Value;
                IsPaperlessBillingEnable = esaverEnabled.Value;
            }
            else
            {
                esaverEnabled = null;
                IsEsaver = false;
                esaverDiscountAmt = 0;
                EsaverPlanName = string.Empty;
            }
            DefaultAutoPay();
        }

        /// <summary>
        /// Fetches billing types for all accounts of the business partner;
        /// PaperlessBillingEnableCheckAsync picks out the selected account's entry.
        /// </summary>
        private async Task<ServiceResult<List<BillingTypeInformation>>> GetPaperllessBillingStatus()
        {
            return await billingApiClientManager.InvokeAsync(async (cl) =>
            {
                return await cl.BillingGetBillingTypeAsync(UserProfile.PartnerNumber);
            });

        }

        /// <summary>
        /// Fetches AMB status for the selected account; used at load and after every successful AMB
        /// change.
        /// </summary>
        private async Task<ServiceResult<AverageMonthlyBillingResult>> GetAMBStatus()
        {
            return await profileAndSettingsApiClientManager.InvokeAsync(async (cl) =>
            {
                return await cl.ProfileAndSettingsGetAMBStatusAsync(UserProfile.PartnerNumber, UserProfile.SelectedAccountNumber);
            });
        }

        /// <summary>
        /// e-Saver customers get a warning with the discount and plan name filled in; others get a
        /// fixed text.
        /// </summary>
        private string GetCancelWarningMssg()
        {
            if (IsEsaver)
                return string.Format(CurrentItem["CancelAutopayESaveWarningMsgText"], esaverDiscountAmt, EsaverPlanName);
            return CurrentItem["CancelAutopayNonESaveWarningMsgText"];
        }

        private string GetCancelSuccessMssg()
        {
            if (IsEsaver)
                return string.Format(CurrentItem["CancelAutopayESaveSuccessMsgText"], esaverDiscountAmt);
            return CurrentItem["CancelAutopayNonESaveSuccessMsgText"];
        }

        /// <summary>
        /// Runs the switch-off confirmation on the main thread, clearing isAutoPaySaved before
        /// asking. Submit with no stored method only closes the views with a success message; with
        /// one, the server cancel runs. Cancel restores the enrolled state: toggle on, summary
        /// shown, saved flag back to true.
        /// </summary>
        private async Task AutoPayCancelSave()
        {
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                //show WARNING if save button is clicked
                isAutoPaySaved = false;
                string cancelMssg = GetCancelWarningMssg();
                bool returnValue = await ConfirmAsync(string.Empty, cancelMssg, "Submit", "Cancel");
                if (returnValue)
                {
                    if (!IsRecurringPaymentMethodSelected)
                    {
                        await CloseAutoPayEditView();
                    }
                    else
                    {
                        await PerformBusyActionAsync(async () =>
                        {

                            var serviceResult = await InvokeCancelRecurringPaymentCardMethodsApi();
                            // A missing, errored or empty result counts as failure: the toggle
                            // goes back on, and the failure is logged with the first server
                            // message when there is one.
                            if (serviceResult == null || serviceResult.HasError || serviceResult.Response == null)
                            {
                                suppressPropertyChangedUpdates = true;
                                IsAutopayEnable = true;
                                suppressPropertyChangedUpdates = false;

                                UserProperty = new Dictionary<string, string>()
                                {
                                    { "CA", this.UserProfile?.ContractAccounts?.FirstOrDefault()?.AccountNumber },
                                    { "Payment Method",CreditCardName},
                                    {"Failure Message",serviceResult?.Response?.Messages?.Count>0?serviceResult?.Response?.Messages?.FirstOrDefault():string.Empty },
                                };
                                ExceptionsManager.RecordEvent("AutoPay_Turn_Off_Bill_and_Payment_Prefs_Failure", this);
                            }
                            else
                            {
                                editingModeEnabled = false;
                                UserProperty = new Dictionary<string, string>()
                                {
                                    { "CA", this.UserProfile?.ContractAccounts?.FirstOrDefault()?.AccountNumber },
                                    {"Payment Method",CreditCardName},
                                    {"Success Message", IsEsaver ? string.Format(CurrentItem["CancelAutopayESaveSuccessMsgText"], esaverDiscountAmt) : CurrentItem["CancelAutopayNonESaveSuccessMsgText"]}
                                };
                                ExceptionsManager.RecordEvent("AutoPay_Turn_Off_ Bill_and_Payment_Prefs_Success", this);
                                // A missing Success flag counts as success here; only an explicit
                                // false leaves the stored method and views in place.
                                if (serviceResult.Response.Success.GetValueOrDefault(true))
                                {
                                    await Device.InvokeOnMainThreadAsync(async () =>
                                    {
                                        // Clearing the stored method makes
                                        // IsRecurringPaymentMethodSelected false, so a later
                                        // AllCancel or cancel treats AutoPay as not enrolled.
                                        SelectedStoredPaymentMethod = null;
                                        await CloseAutoPayEditView(false);
                                    });
                                }
                            }
                        }, false);
                    }
                }
                else
                {
                    suppressPropertyChangedUpdates = true;
                    IsAutoPayEnabledViewVisible = true;
                    IsAutoPayEditViewVisible = false;
                    IsAutopayEnable = true;
                    isAutoPaySaved = true;
                    suppressPropertyChangedUpdates = false;
                }
            });
        }

        /// <summary>
        /// The success message is chosen before any state changes; the toggle is set to the
        /// argument, false by default, and the edit state is cleared under suppression.
        /// </summary>
        private async Task CloseAutoPayEditView(bool autoPayEnabled = false)
        {
            string message = GetCancelSuccessMssg();
            suppressPropertyChangedUpdates = true;
            IsAutopayEnable = autoPayEnabled;
            IsAutoPayEnabledViewVisible = false;
            IsAutoPayEditViewVisible = false;
            IsEditingModeEnabled = false;
            suppressPropertyChangedUpdates = false;
            await AlertAsync("Success!", message, "Done");
        }

        /// <summary>
        /// Uses the selected payment method's nickname; the e-Saver variant also fills in the
        /// discount.
        /// </summary>
        public async Task ShowAutoPayEnrollmentSuccessMessage(bool esaverEnabled)
        {
            var paymentName = SelectedPaymentMethod.Nickname;
            if (esaverEnabled)
            {
                await AlertAsync("Success!", string.Format(CurrentItem["AutoPayEnrollESaverSucessMsgText"], paymentName, esaverDiscountAmt), "Done");
            }
            else
            {
                await AlertAsync("Success!", string.Format(CurrentItem["AutoPayEnrollNonESaverSucessMsgText"], paymentName), "Done");
            }
        }

        #region Life Cycle Methods
        public override async Task InitializeAsync(INavigationParameters parameters)
        {
            await base.InitializeAsync(parameters);

        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {

        }

        /// <summary>
        /// When the parameters carry UserProfileUpdated as true, email and mailing address are
        /// refreshed from the profile. When the page was left through the add or edit payment
        /// method commands, the AutoPay check reruns with viewModelLoading raised, so toggle
        /// changes it makes start no further handling, and the edit view is then shown.
        /// </summary>
        public async void OnNavigatedTo(INavigationParameters parameters)
        {
            if(parameters.TryGetValue("UserProfileUpdated", out bool userProfileUpdated))
            {
                if(userProfileUpdated)
                {
                    EmailAddress = UserProfile.EmailAddress;
                    ServiceAddress = UserProfile.MailingAddress.GetFormattedString();
                }
            }

            if (paymentMethodNavigationRequested.GetValueOrDefault(false))
            {
                paymentMethodNavigationRequested = false;
                viewModelLoading = true;
                await AutopayEnableCheck();
                viewModelLoading = false;
                //Defect 87018: Payment Method -> auto pay disabled but edit Auto Pay screen is seen.
                IsAutoPayEditViewVisible = true;
            }

        }
        #endregion
    }
}
