/*
 * Shows the user's stored payment methods and opens the pages for editing a method or adding a
 * card or bank account. Once the user profile loads, PopulatePaymentMethods runs three API
 * requests at the same time: the recurring method, the payment history and the full list of
 * methods. It merges them into models, flagging the autopay method and any method used by a
 * scheduled payment as deletable, and keeps only bank methods for cash-only users. OnNavigatedTo
 * stores the payment date, the referral flags and the total amount, and the add and edit commands
 * pass them on. A "paymentMethodChanged" flag triggers a reload, and the reloaded list is handed
 * back when navigating away.
 */
using AutoMapper;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.ViewModels
{
    public class ManagePaymentMethodViewModel : BaseViewModel, INavigationAware, INavigatedAware
    {
        /// <summary>
        /// Passed as the second argument of the payment history request.
        /// </summary>
        private const int MaximumBillingPeriods = 27;

        /// <summary>
        /// Wrappers built in the constructor around the injected APIs. Their InvokeAsync results
        /// expose Response, HasError and Exception, which PopulatePaymentMethods checks separately
        /// for each request.
        /// </summary>
        private readonly IServiceManager<IPaymentMethodsApi> paymentMethodsManager;
        private readonly IServiceManager<IPaymentApi> paymentManager;

        private readonly IMapper mapper;

        /// <summary>
        /// Set to true only after a reload triggered by "paymentMethodChanged". OnNavigatedFrom
        /// reads it to decide whether to return the list.
        /// </summary>
        private bool isPaymentMethodsUpdated;
        private string _bankAccountNo;
        private string _cardHolderName;
        private string _cardNumber;
        private string _expDate;
        private List<PaymentMethodModel> paymentDataSource;
        private bool _isCashOnly;
        private DateTime _selectedPaymentDate;
        private decimal _totalAmountToPay;
        private StoredPaymentMethodInformation storedPaymentMethodInformation;

        /// <summary>
        /// Filled from the "FromPayMyBill" navigation parameter and passed back out as the same key
        /// by Edit, AddCard and AddBankAccount.
        /// </summary>
        private bool ReferredFromPaymentPage { get; set; }

        /// <summary>
        /// Filled from "FromBillPref" and passed on by AddCard and AddBankAccount only.
        /// </summary>
        private bool ReferredFromBillPrefPage { get; set; }

        public string BankAccountNo
        {
            get => _bankAccountNo;
            set => SetProperty(ref _bankAccountNo, value);
        }

        public string CardHolderName
        {
            get => _cardHolderName;
            set => SetProperty(ref _cardHolderName, value );
        }

        public string CardNumber
        {
            get => _cardNumber;
            set => SetProperty(ref _cardNumber, value);
        }

        public string ExpDate
        {
            get => _expDate;
            set => SetProperty(ref _expDate, value);
        }

        public List<PaymentMethodModel> PaymentDataSource
        {
            get => paymentDataSource;
            set => SetProperty(ref paymentDataSource, value);
        }

        public bool IsCashOnly
        {
            get => _isCashOnly;
            set => SetProperty(ref _isCashOnly, value);
        }

        public DateTime SelectedPaymentDate
        {
            get => _selectedPaymentDate;
            set => SetProperty(ref _selectedPaymentDate, value);
        }

        public decimal TotalAmountToPay
        {
            get => _totalAmountToPay;
            set => SetProperty(ref _totalAmountToPay, value);
        }

        public CustomDelegateCommand<PaymentMethodModel> EditCommand { get; set; }
        public CustomDelegateCommand AddCardCommand { get; set; }
        public CustomDelegateCommand AddBankAccountCommand { get; set; }

        public ManagePaymentMethodViewModel(ISitecoreService sitecoreService, INavigationService navigationService, IPaymentMethodsApi paymentMethodsApi, IPaymentApi paymentApi, IMapper mapper)
            : base(sitecoreService, navigationService)
        {
            this.navigationService = navigationService;
            this.mapper = mapper;
            EditCommand = new CustomDelegateCommand<PaymentMethodModel>(Edit);
            AddCardCommand = new CustomDelegateCommand(AddCard);
            AddBankAccountCommand = new CustomDelegateCommand(AddBankAccount);

            this.paymentMethodsManager = new ServiceManager<IPaymentMethodsApi>(paymentMethodsApi);
            this.paymentManager = new ServiceManager<IPaymentApi>(paymentApi);
        }

        public override async void OnViewLoaded()
        {
            if (this.CurrentItem == null)
            {
                await this.GetSitecoreContentByName(this.ViewModelName);
            }

            base.OnViewLoaded();
        }

        /// <summary>
        /// The method list is loaded first, and IsCashOnly is then read from the UserProfile
        /// property.
        /// </summary>
        protected async override void OnUserProfileLoaded(UserProfile profile)
        {
            await PopulatePaymentMethods();
            IsCashOnly = UserProfile.IsCashOnly;
        }

        /// <summary>
        /// Any exception is recorded rather than rethrown, and PaymentDataSource then keeps
        /// whatever it held before.
        /// </summary>
        private async Task PopulatePaymentMethods()
        {
            try
            {
                var scheduledPaymentMethods = new List<string>();

                // All three tasks start before anything is awaited, so the requests run at the
                // same time. The busy indicator covers only the combined wait.
                var recurringPaymentMethodTask = paymentMethodsManager.InvokeAsync((api) => api.PaymentMethodsGetRecurringPaymentMethodsAsync(UserProfile.SelectedAccountNumber, UserProfile.PartnerNumber));
                var paymentHistoryTask = paymentManager.InvokeAsync((api) => api.PaymentGetPaymentHistoryAsync(UserProfile.SelectedAccountNumber, MaximumBillingPeriods));
                var paymentMethodsTask = paymentMethodsManager.InvokeAsync((api) => api.PaymentMethodsGetPaymentMethodsAsync(UserProfile.PartnerNumber));

                await PerformBusyActionAsync(async () => await Task.WhenAll(recurringPaymentMethodTask, paymentHistoryTask, paymentMethodsTask));

                // These tasks have already finished, so awaiting them just unwraps the results. A
                // task that threw would already have made WhenAll throw into the catch below.
                var recurringPaymentMethodResult = await recurringPaymentMethodTask;
                var paymentHistoryResult = await paymentHistoryTask;
                var paymentMethodsResult = await paymentMethodsTask;

                // If the response is null and there is no error, storedPaymentMethodInformation
                // keeps its earlier value.
                if (recurringPaymentMethodResult.Response != null)
                {
                    this.storedPaymentMethodInformation = recurringPaymentMethodResult.Response;
                }
                else if (recurringPaymentMethodResult.HasError)
                {
                    this.ExceptionsManager.RecordException(this, recurringPaymentMethodResult.Exception);
                }

                if (paymentHistoryResult.Response != null && paymentHistoryResult.Response.Any())
                {
                    // A null Status becomes the enum's default value, so only payments with an
                    // explicit scheduled status match.
                    var scheduledPayments = paymentHistoryResult.Response.Where(p => p.Status.GetValueOrDefault() == PaymentData.StatusEnum.scheduled);
                    if (scheduledPayments != null && scheduledPayments.Any())
                    {
                        // Keeps the last four characters of each account, without duplicates; for
                        // example, two scheduled payments from "****1234" add "1234" once.
                        scheduledPaymentMethods.AddRange(scheduledPayments.Select(a => a.DisplayAccountNumber.Right(4)).Distinct());
                    }
                }
                else if (paymentHistoryResult.HasError)
                {
                    this.ExceptionsManager.RecordException(this, paymentHistoryResult.Exception);
                }

                if (paymentMethodsResult.Response != null)
                {
                    var paymentData = mapper.Map<List<PaymentMethodModel>>(paymentMethodsResult.Response);

                    if (this.storedPaymentMethodInformation != null)
                    {
                        // The recurring method is found by ProfileId, flagged for autopay and made
                        // deletable.
                        PaymentMethodModel recurringPaymentMethod = paymentData.FirstOrDefault(p => p.ProfileId == this.storedPaymentMethodInformation.ProfileId);
                        if (recurringPaymentMethod != null)
                        {
                            recurringPaymentMethod.IsAutopayEnabled = true;
                            recurringPaymentMethod.CanDelete = true;
                        }
                    }

                    if (scheduledPaymentMethods != null && scheduledPaymentMethods.Any())
                    {
                        foreach (var id in scheduledPaymentMethods)
                        {
                            // Matched, as the scheduled payments were, by the last four digits
                            // of the account shown.
                            var deletablePaymentMethod = paymentData.FirstOrDefault(p => p.DisplayAccountNumber.Right(4) == id);
                            if (deletablePaymentMethod != null)
                            {
                                deletablePaymentMethod.CanDelete = true;
                            }
                        }                        
                    }
                    // Filtering happens after the flags are set, so the bank methods that remain
                    // keep their flags.
                    if (UserProfile.IsCashOnly)
                    {
                        paymentData = paymentData.Where(x => x.PaymentType.Value == PaymentMethodInformation.PaymentTypeEnum.Bank).ToList();
                    }

                    this.PaymentDataSource = paymentData;
                }
                else if (!paymentMethodsResult.HasError && paymentMethodsResult.Response == null && this.PaymentDataSource != null)
                {
                    this.PaymentDataSource = new List<PaymentMethodModel>();
                }
                else if (this.PaymentDataSource == null)
                {
                    this.PaymentDataSource = new List<PaymentMethodModel>();
                }
            }
            catch (Exception exception)
            {
                this.ExceptionsManager.RecordException(this, exception);
            }
        }

        /// <summary>
        /// Passes the selected model and the payment-page referral flag to the edit page.
        /// </summary>
        private async void Edit(PaymentMethodModel paymentMethodInformation)
        {
            NavigationParameters par = new NavigationParameters();
            par.Add("FromPayMyBill", ReferredFromPaymentPage);
            par.Add("paymentMethod", paymentMethodInformation);
            await NavigateAsync("EditPaymentMethodPage",par);
        }
        
        private async void AddCard()
        {
            NavigationParameters par = new NavigationParameters();
            // Only bank methods are passed on; the value is null when the list has not been
            // loaded.
            par.Add("PaymentMethods", PaymentDataSource?.Where(p => p.PaymentType == PaymentMethodInformation.PaymentTypeEnum.Bank)?.ToList());
            par.Add("PaymentDate", SelectedPaymentDate);
            par.Add("FromPayMyBill", ReferredFromPaymentPage);
            par.Add("TotalAmountToPay", TotalAmountToPay);
            par.Add("FromBillPref", ReferredFromBillPrefPage);
            await NavigateAsync("CardPaymentMethodPage", par);            
        }

        /// <summary>
        /// Sends the same parameters as AddCard except the list of methods.
        /// </summary>
        private async void AddBankAccount()
        {
            NavigationParameters par = new NavigationParameters();
            par.Add("PaymentDate", SelectedPaymentDate);
            par.Add("FromPayMyBill", ReferredFromPaymentPage);
            par.Add("TotalAmountToPay", TotalAmountToPay);
            par.Add("FromBillPref", ReferredFromBillPrefPage);
            await NavigateAsync("BankAccPaymentMethodPage", par);            
        }

        /// <summary>
        /// Because the flag is only ever set to true, every navigation away after the first reload
        /// carries the current list.
        /// </summary>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
            if (this.isPaymentMethodsUpdated)
            {
                parameters.Add("PaymentMethods", this.PaymentDataSource);
            }
        }

        /// <summary>
        /// An empty or null parameter set changes nothing. Otherwise each value is overwritten only
        /// when its key is present, and the reload finishes before the other values are read.
        /// </summary>
        public async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters == null || !parameters.Any())
            {
                return;
            }
            if (parameters.TryGetValue<bool>("paymentMethodChanged", out var refresh))
            {
                if (refresh)
                {
                    await PopulatePaymentMethods();
                    isPaymentMethodsUpdated = true;
                }
            }
            if (parameters.TryGetValue<DateTime>("PaymentDate", out DateTime scheduledDate))
            {
                SelectedPaymentDate = scheduledDate;
            }
            if (parameters.TryGetValue<bool>("FromPayMyBill", out bool fromPayMyBill))
            {
                ReferredFromPaymentPage = fromPayMyBill;
            }
            if (parameters.TryGetValue<bool>("FromBillPref", out bool fromBillPref))
            {
                ReferredFromBillPrefPage = fromBillPref;
            }
            if (parameters.TryGetValue<decimal>("TotalAmountToPay", out decimal TotalAmount))
            {
                TotalAmountToPay = TotalAmount;
            }
        }

        /// <summary>
        /// Left empty on purpose, so the base Initialize is not called for this view model.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
        }
    }
}
