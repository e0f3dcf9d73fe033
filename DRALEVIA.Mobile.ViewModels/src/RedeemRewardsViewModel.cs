/*
 * Lets the user redeem a reward balance against the selected account's amount due. OnNavigatedTo
 * supplies the available reward balance and the contract id. OnUserProfileLoaded fetches accounts,
 * takes the amount due and prefills RedeemAmount with the lower of the two. Each change to
 * RedeemAmount or the processing flag reruns ValidateRedeemAmount, which enables or disables
 * RedeemRewardsCommand and also sets the error text, remaining balance and button text. The
 * command asks for confirmation, posts a reward payment, then shows the outcome or records a
 * failure event.
 */
using Prism.Navigation;
using ReactiveUI;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.ViewModels
{

    public class RedeemRewardsViewModel : BaseViewModel, INavigationAware, INavigatedAware
    {
        readonly IServiceManager<IBillingApi> billingManager;
        readonly ICustomerService customerService;
        readonly IRewardsApi rewardsApi;

        private string _redeemAmount;
        private decimal _availableRewardsBalance;
        private decimal _balanceBeforeRewards;
        private decimal _balanceUponRedeeming;
        private string _redeemButtonText;
        private string _contractId;
        /// <summary>
        /// Fixed currency symbols make parsing ignore the device culture: with
        /// NumberStyles.Currency, "$1,234.50" parses to 1234.50. Both ValidateRedeemAmount and
        /// ProcessRewardPayment parse with it.
        /// </summary>
        private NumberFormatInfo numberFormat = new NumberFormatInfo { NegativeSign = "-", CurrencyDecimalSeparator = ".", CurrencyGroupSeparator = ",", CurrencySymbol = "$" };

        /// <summary>
        /// OnChangeAmount calls this with the new edit state, so the view must assign it before the
        /// edit link is used.
        /// </summary>
        public FocusEditAmountDelegate FocusEditAmountDelegate;
        private bool editRedeemAmountEnabled;
        private bool errorContentIsVisible;
        private bool redeemRewardProcessing;
        private string redeemAmountError;
        private string editLinkText;

        public bool IsEditRedeemAmountEnabled
        {
            get => editRedeemAmountEnabled;
            set => SetProperty(ref editRedeemAmountEnabled, value);
        }

        public bool ErrorContentIsVisible
        {
            get => errorContentIsVisible;
            set => SetProperty(ref errorContentIsVisible, value);
        }

        public bool IsRedeemRewardProcessing
        {
            get => redeemRewardProcessing;
            set => SetProperty(ref redeemRewardProcessing, value);
        }

        public string RedeemAmountError
        {
            get => redeemAmountError;
            set
            {
                SetProperty(ref redeemAmountError, value);
                // Visibility follows the text: any value other than string.Empty, including null,
                // shows the error area.
                ErrorContentIsVisible = value != string.Empty;
            }
        }

        public string EditLinkText
        {
            get => editLinkText;
            set => SetProperty(ref editLinkText, value);
        }


        public string RedeemAmount { get => _redeemAmount; set => SetProperty(ref _redeemAmount, value); }
        public decimal AvailableRewardsBalance { get => _availableRewardsBalance; set => SetProperty(ref _availableRewardsBalance, value); }
        public decimal BalanceBeforeRewards { get => _balanceBeforeRewards; set => SetProperty(ref _balanceBeforeRewards, value); }
        public decimal BalanceUponRedeeming { get => _balanceUponRedeeming; set => SetProperty(ref _balanceUponRedeeming, value); }
        public string RedeemButtonText { get => _redeemButtonText; set => SetProperty(ref _redeemButtonText, value); }

        public CustomDelegateCommand ChangeAmountCommand { get; set; }
        public IReactiveCommand RedeemRewardsCommand { get; set; }
        public CustomDelegateCommand CancelRedemptionCommand { get; set; }

        public RedeemRewardsViewModel(INavigationService navigationService,
            IBillingApi billingApi, IRewardsApi rewardsApi, ICustomerService customerService, ISitecoreService sitecoreService) : base(sitecoreService, navigationService)
        {
            // Set first so that ErrorContentIsVisible starts false.
            RedeemAmountError = string.Empty;
            this.billingManager = new ServiceManager<IBillingApi>(billingApi);
            this.customerService = customerService;
            this.rewardsApi = rewardsApi;
            EditLinkText = "Edit";
            ChangeAmountCommand = new CustomDelegateCommand(OnChangeAmount);
            // A zero amount fails validation, so the redeem command starts disabled and the
            // greater-than-zero error is set.
            RedeemAmount = "$0.00";

            // WhenAnyValue emits once on subscription and again when either property changes. The
            // result is also false while a payment runs, which blocks a second submission.
            var canPay = this?.WhenAnyValue(x => x.RedeemAmount, x => x.IsRedeemRewardProcessing, (amount, rp) => ValidateRedeemAmount() && !rp);
            RedeemRewardsCommand = ReactiveCommand.CreateFromTask(async () =>
                     {
                         // Raising the flag makes canPay false for the whole payment call.
                         IsRedeemRewardProcessing = true;
                         await ProcessRewardPayment();
                         IsRedeemRewardProcessing = false;
                     }, canPay);

            CancelRedemptionCommand = new CustomDelegateCommand(async () => await CancelRedemption());
        }

        void OnChangeAmount()
        {
            // The same link switches between starting an edit and saving it.
            IsEditRedeemAmountEnabled = !IsEditRedeemAmountEnabled;
            //Change link to save as per flow change
            EditLinkText = IsEditRedeemAmountEnabled ? "Save" : "Edit";
            FocusEditAmountDelegate(IsEditRedeemAmountEnabled);
        }

        public override async void OnViewLoaded()
        {
            // Content is fetched only once. Later lookups such as
            // CurrentItem["RedeemAmountInRewards"] depend on it.
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(this.ViewModelName);
            }
            base.OnViewLoaded();
        }

        #region Validations
        private bool ValidateRedeemAmount()
        {
            decimal amount;

            try
            {
                //Confirm redeem amount is present and a number
                amount = decimal.TryParse(this.RedeemAmount, NumberStyles.Currency, numberFormat, out var x) ? x : 0M;

                // Checked before the zero test. With 50.00 available, "$60" shows the over-limit
                // message with "(amount)" replaced by "$50.00".
                if (amount > AvailableRewardsBalance)
                {
                    RedeemAmountError = CurrentItem["RewardsToRedeemMoreThanAvailable"].Replace("(amount)", $"{AvailableRewardsBalance:$0.00}");
                    return false;
                }
                else if (amount <= 0.00M)
                {
                    RedeemAmountError = "Please enter an amount greater than zero";
                    return false;
                }
                else
                {
                    RedeemAmountError = string.Empty;
                    // Balances and button text change only for valid amounts, so they keep the
                    // last valid entry.
                    UpdateBalances(amount);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception here is handled with the ExitSession policy and counts as invalid,
                // which keeps the command disabled.
                ExceptionsManager.Manage(this, ex, ErrorPolicy.ExitSession, "");
                return false;
            }
        }
        #endregion
        #region OnUserProfileLoaded
        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            await PerformBusyActionAsync(async () => await GetAccountBalance(profile));
        }

        /// <summary>
        /// Needs both the combined billing call and the accounts call to succeed. If either fails,
        /// nothing changes and no error is shown.
        /// </summary>
        async Task GetAccountBalance(UserProfile profile)
        {
            //Calling API as an async task because the underlying API signature is not marked as async

            var result = await Task.Run(async () => await
                            billingManager.InvokeAsync(async cl => await cl.BillingGetBillPayCombinedAsync(profile.PartnerNumber, profile.SelectedAccountNumber)));
            var res = await customerService.GetAccounts();

            if (!result.HasError && !res.HasError)
            {
                var sumAmt = result.Response.GetBillingHistoryByCAResponse;
                var account = res.Response;

                if (account != null && account.Any())
                {
                    // Takes the AmountDue of the account matching
                    // UserProfile.SelectedAccountNumber. With no match, FirstOrDefault gives the
                    // default, which is handled below.
                    var balAmt = account.Where(a => a.ContractAccountNumber == UserProfile.SelectedAccountNumber).Select(a => a.AmountDue).FirstOrDefault();
                    // A missing, zero or negative amount due becomes 0.00; -12.50 gives 0.00. That
                    // makes the prefill 0, which then fails validation.
                    BalanceBeforeRewards = balAmt != null && balAmt > 0 ? Convert.ToDecimal(balAmt) : 0.00M;
                    // Prefills the lower of amount owed and reward balance. For example, owing
                    // 80.00 with 50.00 in rewards suggests 50.00. This writes RedeemAmount and
                    // updates the balances.
                    var redeemAmount = BalanceBeforeRewards <= AvailableRewardsBalance ? BalanceBeforeRewards : AvailableRewardsBalance; //Setting up redeem amount if less than available balance
                    // Invariant culture keeps the text in the "$0.00" shape that numberFormat
                    // parses, so 50 becomes "$50.00". Assigning RedeemAmount also reruns
                    // validation through canPay.
                    RedeemAmount = redeemAmount.ToString("$0.00", CultureInfo.InvariantCulture);
                    UpdateBalances(redeemAmount);
                }
            }

        }

        void UpdateBalances(decimal redeemAmount)
        {
            // Owing 80.00 and redeeming 50.00 leaves 30.00.
            BalanceUponRedeeming = BalanceBeforeRewards - redeemAmount;
            // "(amount)" in the content template is replaced with the amount formatted as "$0.00".
            RedeemButtonText = CurrentItem["RedeemAmountInRewards"].Replace("(amount)", $"{redeemAmount:$0.00}");
        }
        #endregion

        public void OnNavigatedFrom(INavigationParameters parameters)
        {

        }

        /// <summary>
        /// AvailableRewardsBalance caps validation and the prefill, and ContractId goes into the
        /// payment request. A missing key leaves the earlier value in place.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters != null)
            {
                if (parameters.TryGetValue("RewardsBalance", out decimal rewardBalance))
                {
                    AvailableRewardsBalance = rewardBalance;
                }

                if (parameters.TryGetValue("ContractId", out string contractId))
                {
                    _contractId = contractId;
                }

            }
        }

        async Task CancelRedemption()
        {
            await navigationService.GoBackAsync();
        }

        async Task ProcessRewardPayment()
        {
            // Parses with the same format as validation, and the command is enabled only after
            // that validation has passed.
            var redeemAmount = decimal.Parse(this.RedeemAmount, NumberStyles.Currency, numberFormat);
            var msg = CurrentItem["AboutToPayUsingEnergyCash"].Replace("(amount)", $"{redeemAmount:$0.00}");
            // Cancelling the dialog ends here without sending a request.
            var confirm = await ConfirmAsync(CurrentItem["PayUsingEnergyCash"], msg, "Confirm", "Cancel");
            if (confirm)
            {
                // Source and PayAgent are fixed values sent with every request.
                var paymentRequest = new RewardPaymentRequest
                {
                    Amount = redeemAmount,
                    ContractAccount = UserProfile.SelectedAccountNumber,
                    Contract = this._contractId,
                    Source = "SCU1",
                    PayAgent = "SFDC"
                };

                var result = await PerformBusyActionAsync(async () => await rewardsApi.PaymentRewardPaymentAsync(paymentRequest));

                // A reply can still carry a failure code, which ShowRedeemResults reports.
                if (result != null && !result.HasError && result.Response != null)
                {
                    await ShowRedeemResults(result.Response);
                }
                else
                {
                    // Failure details, including any error code and exception message, go into
                    // UserProperty before the event is recorded.
                    UserProperty = new System.Collections.Generic.Dictionary<string, string>() { { "Amount", paymentRequest.Amount.ToString() },
                        { "ContractAccount", paymentRequest.ContractAccount },
                        { "Contract", paymentRequest.Contract},
                        { "Source", paymentRequest.Source },
                        { "PayAgent", paymentRequest.PayAgent },
                        { "Error Code", result?.Response?.Code },
                        { "Error Message", result?.Exception?.Message } };

                    ExceptionsManager.RecordEvent("Rewards_Payment_Failure", this);
                }
            }
        }

        private async Task ShowRedeemResults(RewardPaymentResult res)
        {
            string title = string.Empty;
            string message = string.Empty;

            if (string.IsNullOrEmpty(res.Code))
            {
                //Code returned empty indicates success
                title = "Success";
                // {0:C} formats with the current culture, unlike the "$0.00" pattern used
                // elsewhere.
                message = CurrentItem["SuccessfullyPaidUsingEnergyCash"].Replace("(amount)", string.Format("{0:C}", res.Amount));
                if (!string.IsNullOrEmpty(res.Conf))
                {
                    // The confirmation id is added on its own line only when present.
                    message = message + "\nConfirmation ID: " + res.Conf;
                }
            }
            else
            {
                // Non-empty code indicates an error
                title = "Error";
                // The error code is appended directly after the content text.
                message = CurrentItem["EnergyCashPaymentFailed"].Replace("(amount)", string.Format("{0:C}", res.Amount)) + res.Code;
            }

            await AlertAsync(title, message, "Close");

        }
    }
}
