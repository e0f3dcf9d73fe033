/*
 * Collects the amount, date and payment method for paying the selected account's bill. When the
 * profile loads, it fetches the amount due and then the saved methods, both inside one busy
 * action. It adds a Google Pay entry when the platform wallet reports itself available, and keeps
 * only bank methods for cash-only customers. Continue checks the typed amount, then either pays
 * through GooglePayPayment or passes the date, amount and method to the review page. The manage
 * page can hand a fresh list of methods back through OnNavigatedTo.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Prism.Navigation;
using DRALEVIA.Mobile.Core.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Mobile.ViewModels.Helpers;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// First step of bill pay: the amount (the amount due by default), the date and one of the
    /// saved payment methods, or Google Pay where the platform's wallet is available. Continue goes on
    /// to the review page, or pays through the wallet; the split and manage links hand the same
    /// choices to their pages.
    /// </summary>
    public class PayMyBillViewModel : BaseViewModel, INavigationAware
    {
        private readonly IServiceManager<IPaymentMethodsApi> paymentMethodsManager;
        private readonly ICustomerService customerService;
        private readonly IMapper mapper;
        private readonly IPaymentApi paymentApi;
        /// <summary>
        /// Resolved once, when the view model is built. DependencyService.Get returns null on a
        /// platform that registers no IGooglePayService, and GetPaymentMethods checks for that.
        /// </summary>
        private readonly IGooglePayService googlePayService = DependencyService.Get<IGooglePayService>();
        private List<PaymentMethodModel> paymentMethods;
        private PaymentMethodModel selectedPaymentMethod;
        private decimal amountDue;
        /// <summary>
        /// Kept as text so the entry holds exactly what the user typed. It is parsed only by
        /// Continue and by the manage command.
        /// </summary>
        private string amountToPay;
        private DateTime paymentDate = DateTime.Today;

        public List<PaymentMethodModel> PaymentMethods
        {
            get => paymentMethods;
            set => SetProperty(ref paymentMethods, value);
        }

        public PaymentMethodModel SelectedPaymentMethod
        {
            get => selectedPaymentMethod;
            set => SetProperty(ref selectedPaymentMethod, value);
        }

        public decimal AmountDue
        {
            get => amountDue;
            set => SetProperty(ref amountDue, value);
        }

        public string AmountToPay
        {
            get => amountToPay;
            set => SetProperty(ref amountToPay, value);
        }

        public DateTime PaymentDate
        {
            get => paymentDate;
            set => SetProperty(ref paymentDate, value);
        }

        public CustomDelegateCommand ContinueCommand { get; private set; }
        public CustomDelegateCommand SplitPaymentCommand { get; private set; }
        public CustomDelegateCommand ManagePaymentMethodsCommand { get; private set; }

        public PayMyBillViewModel(ISitecoreService sitecoreService, INavigationService navigationService,
            IPaymentMethodsApi paymentMethodsApi, ICustomerService customerService, IMapper mapper, IPaymentApi paymentApi)
            : base(sitecoreService, navigationService)
        {
            // Calls to the payments API go through ServiceManager.InvokeAsync, whose result
            // carries HasError, Exception and Response.
            paymentMethodsManager = new ServiceManager<IPaymentMethodsApi>(paymentMethodsApi);
            this.customerService = customerService;
            this.mapper = mapper;
            this.paymentApi = paymentApi;
            ContinueCommand = new CustomDelegateCommand(OnContinue);
            // Wallet entries are removed before the list goes to the split page, so Google Pay
            // cannot take part in a split. If no methods have loaded yet, null is passed.
            SplitPaymentCommand = new CustomDelegateCommand(async () => await NavigateAsync("PayMyBillSplitPaymentPage",
                new NavigationParameters { { "PaymentDate", PaymentDate }, { "PaymentMethods", PaymentMethods?.Where(m => !m.IsWallet).ToList() } }));
            // An amount that does not parse is sent as 0. For example, "abc" gives 0m and "12.50"
            // gives 12.50m.
            ManagePaymentMethodsCommand = new CustomDelegateCommand(async () => await NavigateAsync("ManagePaymentMethodPage",
                new NavigationParameters { { "PaymentDate", PaymentDate }, { "FromPayMyBill", true }, { "TotalAmountToPay", decimal.TryParse(AmountToPay, out var amount) ? amount : 0m } }));
        }

        public override async void OnViewLoaded()
        {
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }

            base.OnViewLoaded();
        }

        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            await PerformBusyActionAsync(async () =>
            {
                // The amount due is loaded first. If that load records an error and returns early,
                // the methods still load.
                await GetAmountDue(profile);
                await GetPaymentMethods(profile);
            });
        }

        private async Task GetAmountDue(UserProfile profile)
        {
            // GetAccounts returns every account. The selected one is picked out below by contract
            // account number.
            var accounts = await customerService.GetAccounts();
            if (accounts.HasError)
            {
                ExceptionsManager.RecordException(this, accounts.Exception);
                return;
            }
            // With no matching account, due is null and AmountDue becomes 0.
            var due = accounts.Response?.Where(a => a.ContractAccountNumber == profile.SelectedAccountNumber).Select(a => a.AmountDue).FirstOrDefault();
            AmountDue = due.HasValue ? Convert.ToDecimal(due.Value) : 0;
            // Formats in the current culture, which decimal.TryParse later reads back the same
            // way. For example, 45.5 gives "45.50", and 0 gives "0.00", which Continue then
            // refuses as zero.
            AmountToPay = AmountDue.ToString("0.00");
        }

        private async Task GetPaymentMethods(UserProfile profile)
        {
            var result = await paymentMethodsManager.InvokeAsync(api => api.PaymentMethodsGetPaymentMethodsAsync(profile.PartnerNumber));
            if (result.HasError)
            {
                ExceptionsManager.RecordException(this, result.Exception);
                return;
            }
            // A null mapping result becomes an empty list, so the adds and filters below always
            // have a list to work on.
            var methods = mapper.Map<List<PaymentMethodModel>>(result.Response) ?? new List<PaymentMethodModel>();
            if (googlePayService != null && await googlePayService.IsGooglePayAvailable())
            {
                // The ProfileId is a fixed marker for this entry, not a saved profile.
                methods.Add(new PaymentMethodModel { ProfileId = "___GooglePay___", Nickname = "Google Pay", PaymentType = PaymentMethodInformation.PaymentTypeEnum.Wallet });
            }
            // Cash-only customers may pay only from a bank account.
            if (profile.IsCashOnly)
            {
                // This filter also drops the Google Pay entry, since its type is Wallet rather
                // than Bank.
                methods = methods.Where(x => x.PaymentType == PaymentMethodInformation.PaymentTypeEnum.Bank).ToList();
            }
            PaymentMethods = methods;
            // The first method is preselected. An empty list leaves the selection null, and
            // Continue then does nothing.
            SelectedPaymentMethod = methods.FirstOrDefault();
        }

        private async void OnContinue()
        {
            // The checks run in order: text that does not parse, then an amount of zero or below,
            // then no method selected. For example, "-5" parses and then gets the zero-amount
            // warning.
            if (!decimal.TryParse(AmountToPay, out var amount))
            {
                await AlertAsync(string.Empty, CurrentItem["ErrorInvalidDefaultAmount"], "Ok");
                return;
            }
            if (amount <= 0)
            {
                await AlertAsync(string.Empty, CurrentItem["WarningZeroAmountPayment"], "Ok");
                return;
            }
            if (SelectedPaymentMethod == null)
            {
                // Returns without any alert.
                return;
            }
            if (SelectedPaymentMethod.IsWallet)
            {
                // The wallet path pays directly and never reaches the review page.
                await PayWithGooglePay(amount);
                return;
            }

            var parameters = new NavigationParameters
            {
                { "PaymentDate", PaymentDate },
                { "TotalAmountToPay", amount },
                { "DefaultPaymentMethod", SelectedPaymentMethod }
            };
            await NavigateAsync("PayMyBillTotalPage", parameters);
        }

        /// <summary>
        /// The wallet's sheet takes the payment; its result is shown as the review page shows a
        /// payment's, then the dashboard. Nothing happens when the sheet returns no token.
        /// </summary>
        private async Task PayWithGooglePay(decimal amount)
        {
            // Formats with the invariant culture so the amount always has a dot decimal whatever
            // the phone's language, matching GooglePayPayment's invariant parse. For example,
            // 12.5m gives "12.50".
            var result = await GooglePayPayment.Pay(googlePayService, paymentApi, amount.ToString("0.00", CultureInfo.InvariantCulture), UserProfile.SelectedAccountNumber);
            // Null means the sheet returned no token, so no alert is shown and the page stays
            // open.
            if (result == null)
            {
                return;
            }
            // The title depends on IsFailed. The body is built from screen content for this single
            // result. The dashboard follows after both success and failure.
            await AlertAsync(result.IsFailed() ? "Payment Failed" : "Success!", "", new List<PaymentResultInfo> { result }.ConvertPaymentResultInfo(CurrentItem), "Done");
            await NavigateAsync("AccountDashboardPage");
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// The manage page hands back the reloaded list after a method was added or changed.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // The list and selection are replaced only when a non-null list comes back. Selection
            // then resets to the first method, not the one chosen before.
            if (parameters != null && parameters.TryGetValue("PaymentMethods", out List<PaymentMethodModel> methods) && methods != null)
            {
                PaymentMethods = methods;
                SelectedPaymentMethod = methods.FirstOrDefault();
            }
        }
    }
}
