/*
 * Lets the user split one bill payment across two to four payment methods. On navigation, the
 * incoming payment methods are mapped, numbered by position and loaded into a cache keyed by that
 * number. The cache is sorted on each method's selection rank and bound to PaymentMethods. Each
 * tap runs SelectionChangedCommand, which gives a method the next rank or removes its rank and
 * closes the gap. Continue works in two stages: it first switches ShowSplitAmount on for entering
 * amounts, then checks the four split amounts and navigates to the review page with method and
 * amount pairs, while a reactive subscription keeps PaymentAmount and RemaniningBalance in step
 * with the amounts and the profile load fills AmountDue.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using AutoMapper;
using ReactiveUI;
using Xamarin.Forms;
using DynamicData;
using DynamicData.Binding;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Prism.Navigation;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Core.Utility;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;

namespace DRALEVIA.Mobile.ViewModels
{
    public class PayMyBillSplitPaymentViewModel : BaseViewModel, INavigationAware, IDestructible
    {
        readonly IServiceManager<IBillingApi> billingManager;
        readonly ICustomerService customerService;
        IDisposable paymentCacheSubscription, splitTotalSubscription;
        readonly IMapper mapper;

        /// <summary>
        /// Keyed by ItemPosition, which OnNavigatedTo numbers 1..n, so an item added again with the
        /// same position replaces the earlier one instead of duplicating it.
        /// </summary>
        readonly SourceCache<MultiSelectPaymentMethodModel, int> paymentCache;


        private DateTime paymentDate;
        public DateTime PaymentDate
        {
            get => paymentDate;
            set => SetProperty(ref paymentDate, value);
        }

        private decimal amountDue;
        public decimal AmountDue
        {
            get => amountDue;
            set => SetProperty(ref amountDue, value);
        }

        private decimal paymentAmount;
        public decimal PaymentAmount
        {
            get => paymentAmount;
            set => SetProperty(ref paymentAmount, value);
        }

        private decimal remaniningBalance;
        public decimal RemaniningBalance
        {
            get => remaniningBalance;
            set => SetProperty(ref remaniningBalance, value);
        }

        private bool showSplitAmount;
        public bool ShowSplitAmount
        {
            get => showSplitAmount;
            set => SetProperty(ref showSplitAmount, value);
        }
        private ReadOnlyObservableCollection<MultiSelectPaymentMethodModel> paymentMethods;
        public ReadOnlyObservableCollection<MultiSelectPaymentMethodModel> PaymentMethods
        {
            get => paymentMethods;
            set => SetProperty(ref paymentMethods, value);
        }

        private MultiSelectPaymentMethodModel selectedPaymentMethod;
        public MultiSelectPaymentMethodModel SelectedPaymentMethod
        {
            get => selectedPaymentMethod;
            set => SetProperty(ref selectedPaymentMethod, value);
        }
        /// <summary>
        /// Captured on the first Continue, in the order PaymentMethods shows the ranked methods, so
        /// index 0 pairs with FirstSplitAmount, index 1 with SecondSplitAmount and so on.
        /// </summary>
        private List<MultiSelectPaymentMethodModel> selectedPaymentMethods;
        public List<MultiSelectPaymentMethodModel> SelectedPaymentMethods
        {
            get => selectedPaymentMethods;
            set => SetProperty(ref selectedPaymentMethods, value);
        }
        private decimal firstSplitAmount;
        /// <summary>
        /// The view sees a string and the math uses the decimal behind it. "#.##" shows 12.50 as
        /// "12.5" and zero as an empty string, and any text that fails to parse in the current
        /// culture is stored as 0.
        /// </summary>
        public string FirstSplitAmount
        {
            get => firstSplitAmount.ToString("#.##");
            set => SetProperty(ref firstSplitAmount, decimal.TryParse(value, out var amt) ? amt : 0.0M);
        }
        private decimal secondSplitAmount;
        public string SecondSplitAmount
        {
            get => secondSplitAmount.ToString("#.##");
            set => SetProperty(ref secondSplitAmount, decimal.TryParse(value, out var amt) ? amt : 0.0M);
        }
        private decimal thirdSplitAmount;
        public string ThirdSplitAmount
        {
            get => thirdSplitAmount.ToString("#.##");
            set => SetProperty(ref thirdSplitAmount, decimal.TryParse(value, out var amt) ? amt : 0.0M);
        }
        private decimal fourthSplitAmount;
        public string FourthSplitAmount
        {
            get => fourthSplitAmount.ToString("#.##");
            set => SetProperty(ref fourthSplitAmount, decimal.TryParse(value, out var amt) ? amt : 0.0M);
        }
        /// <summary>
        /// Set by OnContinueCommand from the number of selected methods. It decides whether the
        /// third amount is checked, split and sent on.
        /// </summary>
        private bool hasThirdSplitAmount;
        public bool HasThirdSplitAmount
        {
            get => hasThirdSplitAmount;
            set => SetProperty(ref hasThirdSplitAmount, value);
        }

        private bool hasFourthSplitAmount;
        public bool HasFourthSplitAmount
        {
            get => hasFourthSplitAmount;
            set => SetProperty(ref hasFourthSplitAmount, value);
        }

        private string continueButtonText;
        public string ContinueButtonText
        {
            get => continueButtonText;
            set => SetProperty(ref continueButtonText, value);
        }

        private string backButtonText;
        public string BackButtonText
        {
            get => backButtonText;
            set => SetProperty(ref backButtonText, value);
        }

        /// <summary>
        /// True while a selection change is running, and part of the condition that gates
        /// SelectionChangedCommand.
        /// </summary>
        private bool selectionProcessing;

        public CustomDelegateCommand CancelCommand { get; set; }

        public CustomDelegateCommand ContinueCommand { get; set; }
        public CustomDelegateCommand BackToPaymentDetailCommand { get; set; }
        public CustomDelegateCommand ClearSelectionCommand { get; set; }
        public CustomDelegateCommand SplitEvenlyCommand { get; set; }

        public ReactiveCommand<MultiSelectPaymentMethodModel, Unit> SelectionChangedCommand { get; set; }

        public PayMyBillSplitPaymentViewModel(INavigationService navigationService,
            IBillingApi billingApi, ICustomerService customerService, IMapper mapper, ISitecoreService sitecoreService)
            : base(sitecoreService, navigationService)
        {
            billingManager = new ServiceManager<IBillingApi>(billingApi);
            this.customerService = customerService;
            this.mapper = mapper;
            CancelCommand = new CustomDelegateCommand(OnCancelCommand);
            BackToPaymentDetailCommand = new CustomDelegateCommand(OnBackToPaymentCommand);
            ContinueCommand = new CustomDelegateCommand(OnContinueCommand);
            ClearSelectionCommand = new CustomDelegateCommand(OnClearSelectionCommand);
            SplitEvenlyCommand = new CustomDelegateCommand(OnSplitEvenlyCommand);

            paymentCache = new SourceCache<MultiSelectPaymentMethodModel, int>(x => x.ItemPosition);

            // Written last-to-first in one chain so all four fields start at zero before
            // splitTotalSubscription subscribes.
            ThirdSplitAmount = FourthSplitAmount = SecondSplitAmount = FirstSplitAmount = "0.00";

            // Changes to the cache are sorted by selection rank, marshalled to the main thread and
            // bound into the paymentMethods field. SimpleRefreshDelegate gets the cache size only
            // when a change set is not empty.
            paymentCacheSubscription = paymentCache.Connect()
                .SubscribeOn(RxApp.TaskpoolScheduler)
                .Sort(PaymentMethodSortExpressionComparer<MultiSelectPaymentMethodModel>.Ascending(t => t.IsSelected))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Bind(out paymentMethods)
                .Subscribe(x =>
                {
                    if (x.Count > 0)
                    {
                        SimpleRefreshDelegate(paymentCache.Count);
                    }
                });

            // The command can run only after the binding has produced PaymentMethods and while no
            // other selection change is in progress.
            var canExecuteGetData = this?.WhenAnyValue(
                x => x.PaymentMethods, x => x.selectionProcessing,
                (payments, sp) => payments != null && !sp);

            // A method that already has a rank is unselected and one without a rank is selected.
            // Null input does nothing, and any exception is swallowed so the flag below is still
            // reset.
            SelectionChangedCommand = ReactiveCommand.CreateFromTask<MultiSelectPaymentMethodModel>(async (curPayment) =>
                {
                    if (curPayment == null)
                        return;
                    selectionProcessing = true;
                    try
                    {
                        if (curPayment.IsSelected != null)
                        {
                            await RemoveSelection(curPayment);
                        }
                        else
                        {
                            await AddSelection(curPayment);
                        }
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                    // Clears the selected item on the main thread after each tap, because this
                    // body runs on the task pool scheduler.
                    Device.BeginInvokeOnMainThread(() => { SelectedPaymentMethod = null; }
                    );
                    selectionProcessing = false;
                },
                canExecuteGetData, RxApp.TaskpoolScheduler);

            // The selector ignores its string arguments and sums the backing decimals. The
            // subscriber clamps the balance at zero: with AmountDue 100, splits 30 and 20 leave
            // 50, while 60 and 50 give 110 and a balance of 0.
            splitTotalSubscription = this?.WhenAnyValue(x => x.FirstSplitAmount, x => x.SecondSplitAmount, x => x.ThirdSplitAmount, x => x.FourthSplitAmount, (a, b, c, d) =>
            {
                PaymentAmount = firstSplitAmount + secondSplitAmount + thirdSplitAmount + fourthSplitAmount;
                return PaymentAmount;
            }).Subscribe(sumOfPayments =>
            {
                RemaniningBalance = sumOfPayments > AmountDue ? 0.0M : AmountDue - sumOfPayments;
            });

        }

        /// <summary>
        /// Divides AmountDue over the visible amounts, rounded to two places, and zeroes the unused
        /// ones. Each string assignment goes through the setter, so the sum check sees rounded
        /// values. Example with three methods: 200 / 3 shows as "66.67" each, 200.01 is more than
        /// 200, so the third becomes 200 − 133.34 = 66.66. With 100 / 3, the 33.33 values sum to
        /// 99.99, no change is made and 0.01 stays as balance. A zero or negative AmountDue leaves
        /// the amounts as they are.
        /// </summary>
        void OnSplitEvenlyCommand()
        {
            if (AmountDue <= 0) return;
            if (hasFourthSplitAmount)
            {
                FourthSplitAmount = ThirdSplitAmount = SecondSplitAmount = FirstSplitAmount = (AmountDue / 4).ToString("0.00");
                if (firstSplitAmount + secondSplitAmount + thirdSplitAmount + fourthSplitAmount > AmountDue)
                {
                    var rem = AmountDue - (firstSplitAmount + secondSplitAmount + thirdSplitAmount);
                    FourthSplitAmount = rem.ToString("0.00");    // Last payment takes less
                }
            }
            else if (hasThirdSplitAmount)
            {
                ThirdSplitAmount = SecondSplitAmount = FirstSplitAmount = (AmountDue / 3).ToString("0.00");
                if (firstSplitAmount + secondSplitAmount + thirdSplitAmount > AmountDue)
                {
                    var rem = AmountDue - (firstSplitAmount + secondSplitAmount);
                    ThirdSplitAmount = rem.ToString("0.00");    // Last payment takes less
                }
                FourthSplitAmount = "0.00";
            }
            else
            {
                SecondSplitAmount = FirstSplitAmount = (AmountDue / 2).ToString("0.00");
                if (firstSplitAmount + secondSplitAmount > AmountDue)
                {
                    var rem = AmountDue - firstSplitAmount;
                    SecondSplitAmount = rem.ToString("0.00");    // Last payment takes less
                }
                ThirdSplitAmount = FourthSplitAmount = "0.00";
            }
        }

        /// <summary>
        /// The first stage needs at least two ranked methods before it shows the amount fields. The
        /// second stage rejects any shown amount that is zero or less, and a total above AmountDue,
        /// but it lets a total below AmountDue through.
        /// </summary>
        async void OnContinueCommand()
        {
            if (!ShowSplitAmount)
            {
                SelectedPaymentMethods = PaymentMethods.Where(x => x.IsSelected != null).ToList();

                if (SelectedPaymentMethods.Count < 2)
                {
                    await AlertAsync("", CurrentItem["ErrorLessThanTwoSplitPaymentsSelected"], "Ok");
                    return;
                }
                // Three selections show the third amount and four show the fourth. Hidden amounts
                // are zeroed so they add nothing to PaymentAmount.
                HasThirdSplitAmount = SelectedPaymentMethods.Count > 2;
                HasFourthSplitAmount = SelectedPaymentMethods.Count > 3;
                if (!HasThirdSplitAmount) ThirdSplitAmount = "0.00";
                if (!HasFourthSplitAmount) FourthSplitAmount = "0.00";
                ShowSplitAmount = true;
            }
            else
            {
                var errPm = PaymentAmount <= 0.0M ||
                    (hasFourthSplitAmount && fourthSplitAmount <= 0.0M) ||
                    (hasThirdSplitAmount && thirdSplitAmount <= 0.0M) ||
                    secondSplitAmount <= 0.0M || firstSplitAmount <= 0.0M;
 
                if (errPm)
                {
                    await AlertAsync("", CurrentItem["PaymentAmountsShouldBeGreaterThanZero"], "Ok");
                    return;
                }
                if (PaymentAmount > AmountDue)
                {
                    await AlertAsync(CurrentItem["WarningGreaterAmountSplitPaymentTitle"],
                        CurrentItem["WarningGreaterAmountSplitPayment"],
                        CurrentItem["CancelText"]);
                    return;
                }

                // Index 2 and index 3 are read only when their flags are set, and those flags come
                // from SelectedPaymentMethods.Count, so the indexes stay in range. The list
                // elements are typed as PaymentMethodModel, so the multi-select models are passed
                // as their base type.
                var payments = new List<Tuple<PaymentMethodModel, decimal>>
                {
                    new Tuple<PaymentMethodModel, decimal>(SelectedPaymentMethods[0], firstSplitAmount),
                    new Tuple<PaymentMethodModel, decimal>(SelectedPaymentMethods[1], secondSplitAmount)
                };
                if (HasThirdSplitAmount)
                    payments.Add(new Tuple<PaymentMethodModel, decimal>(SelectedPaymentMethods[2], thirdSplitAmount));
                if (HasFourthSplitAmount)
                    payments.Add(new Tuple<PaymentMethodModel, decimal>(SelectedPaymentMethods[3], fourthSplitAmount));

                // The review page receives the date, the ordered method and amount pairs, and the
                // summed total.
                var param = new NavigationParameters { { "PaymentDate",  PaymentDate },
                                                        {"MultiPayments", payments },
                                                        {"TotalAmountToPay", PaymentAmount } };
                await NavigateAsync("PayMyBillTotalPage", param, false);
            }
        }

        /// <summary>
        /// Removes every rank and re-emits each changed item so the sort runs again. The amounts
        /// and ShowSplitAmount are left unchanged.
        /// </summary>
        void OnClearSelectionCommand()
        {
            paymentCache?.Edit(d =>
            {
                foreach (var payment in paymentCache.Items.Where(x => x.IsSelected != null))
                {
                    payment.IsSelected = null;
                    d.AddOrUpdate(payment);
                }
            }
            );
        }

        /// <summary>
        /// The new rank is the highest current rank plus one, for example 3 when ranks 1 and 2
        /// exist, or 1 when nothing is selected. With four methods already ranked, the next rank
        /// would be 5, so the tap is ignored without any message. The work happens synchronously
        /// inside the cache edit, and a completed task is returned.
        /// </summary>
        Task AddSelection(MultiSelectPaymentMethodModel curPayment)
        {
            paymentCache?.Edit(d =>
                {
                    int maxSelection = 0;
                    if (paymentCache.Items.Any(x => x.IsSelected != null))
                        maxSelection = (paymentCache.Items.Max(x => x.IsSelected) ?? 0);
                    maxSelection++;
                    if (maxSelection < 5)
                    {
                        curPayment.IsSelected = maxSelection;
                        d.AddOrUpdate(curPayment);
                    }
                }
            );

            return Task.CompletedTask;
        }


        /// <summary>
        /// AmountDue changes only when both the bill-pay call and the account list succeed and the
        /// list is not empty. It comes from the account whose ContractAccountNumber matches
        /// UserProfile.SelectedAccountNumber, or it is 0 when no account matches or the amount is
        /// null.
        /// </summary>
        private async Task GetAccountBalance(UserProfile profile)
        {
            var result = await Task.Run(() =>
                    billingManager.InvokeAsync(async cl =>
                        await cl.BillingGetBillPayCombinedAsync(profile.PartnerNumber,
                            profile.SelectedAccountNumber), null));
            var accounts = await customerService.GetAccounts();

            if (!result.HasError && !accounts.HasError)
            {
                var accountData = accounts.Response;
                if (accountData != null && accountData.Any())
                {
                    var currentAccountAmount = accountData
                                               .Where(a => a.ContractAccountNumber == UserProfile.SelectedAccountNumber)
                                               .Select(a => a.AmountDue)
                                               .FirstOrDefault();
                    AmountDue = currentAccountAmount.HasValue
                        ? Convert.ToDecimal(currentAccountAmount.Value)
                        : 0;
                    // Unlike splitTotalSubscription, this subtraction is not clamped, so the balance
                    // can go negative if amounts were already entered.
                    RemaniningBalance = AmountDue - PaymentAmount;
                }
            }
        }



        /// <summary>
        /// Clears the method's rank and moves every higher rank down by one so the ranks stay
        /// contiguous. For example, removing rank 2 out of 1 to 4 turns 3 into 2 and 4 into 3.
        /// AddSelection depends on this, because it takes the maximum rank plus one.
        /// </summary>
        Task RemoveSelection(MultiSelectPaymentMethodModel curPayment)
        {
            paymentCache?.Edit(d =>
                {
                    var curSel = curPayment.IsSelected;
                    curPayment.IsSelected = null;
                    d.AddOrUpdate(curPayment);
                    paymentCache.Refresh();
                    foreach (var pm in paymentCache.Items.Where(x => x.IsSelected != null &&  //Filter all other selected objects that have
                                                                     x.IsSelected > curSel && // a selection set after the this one
                                                                     x.ItemPosition != curPayment.ItemPosition))
                    {
                        pm.IsSelected = pm.IsSelected == null ? null : pm.IsSelected - 1;
                        d.AddOrUpdate(pm);
                    }
                }
            );
            return Task.CompletedTask;
        }

        /// <summary>
        /// Loads the page content when it is missing, because the button texts read their keys from
        /// CurrentItem. WhenAnyValue emits the current value at once, so the texts are set even
        /// when ShowSplitAmount is already false and setting it does not raise a change.
        /// </summary>
        public override async void OnViewLoaded()
        {
            if (CurrentItem == null)
                await GetSitecoreContentByName("PayMyBillViewModel");
            this?.WhenAnyValue(x => x.ShowSplitAmount).Subscribe(showingAmounts =>
            {
                ContinueButtonText = showingAmounts ? CurrentItem["ButtonTextContinueToReview"] :
                                                                CurrentItem["ButtonTextContinueToPaymentAmounts"];
                BackButtonText = showingAmounts ? CurrentItem["ButtonTextBackToSplitPaymentMethods"] :
                                                                CurrentItem["ButtonTextBackToSinglePaymentMethod"];

            });
            // Every load starts on the method selection stage.
            ShowSplitAmount = false;

            base.OnViewLoaded();
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Both parameters are optional. A new method list replaces the whole cache, which drops
        /// any ranks given before.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters != null)
            {
                if (parameters.TryGetValue("PaymentDate", out DateTime paymentDate))
                {
                    PaymentDate = paymentDate;
                }
                 
                if (parameters.TryGetValue("PaymentMethods", out List<PaymentMethodModel> paymentMethods))
                {
                    if (paymentMethods != null)
                    {
                        var multiSelectPayments = mapper.Map<List<MultiSelectPaymentMethodModel>>(paymentMethods);
                        var pos = 0;
                        foreach (var pm in multiSelectPayments)
                        {
                            // Positions start at 1, following the order of the incoming list.
                            pm.ItemPosition = ++pos;
                        }
                       
                        paymentCache?.Edit(d =>
                        {
                            d.Clear();
                            d.AddOrUpdate(multiSelectPayments);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// On the amount stage, Back returns to method selection and keeps the entered amounts.
        /// Otherwise it leaves the page.
        /// </summary>
        private async void OnBackToPaymentCommand()
        {
            if (ShowSplitAmount)
            {
                ShowSplitAmount = false;
            }
            else
            {
                 await NavigationService.GoBackAsync();
            }
        }
        /// <summary>
        /// Leaves the split flow for AccountDashboardPage without reading any state.
        /// </summary>
        private async void OnCancelCommand()
        {
            await NavigateAsync("AccountDashboardPage", true);
        }

        /// <summary>
        /// A profile load is what triggers the fetch of AmountDue. It runs inside
        /// PerformBusyActionAsync.
        /// </summary>
        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            await PerformBusyActionAsync(async () =>
            {
                await GetAccountBalance(profile);
            }, false);
        }

        public void Destroy()
        {
            // Ends the cache binding and the total subscription once the page has left the
            // stack; the review page and back keep them running.
            paymentCacheSubscription?.Dispose();
            splitTotalSubscription?.Dispose();
        }
    }
}
