/*
 * Backs a bill-and-payment summary widget: it shows the amount due, due date, past-due and
 * disconnection state, autopay status and, for some rewards customers, a redeem-rewards button.
 * When the user profile loads, LoadWidgetData fetches combined bill data, recurring payment
 * methods, accounts, a usage forecast and rewards activity in sequence, then hands the results to
 * SetBindableProperties. The rewards lookup stores hasFreedomRewards, contractId and
 * RewardsSummary, which SetShowReedemRewardsButton and the make-payment command read later. Button
 * captions come from CurrentItem, which OnViewLoaded fetches. OnAppearing refreshes only the due
 * amount each time the view reappears.
 */
using AutoMapper;
using Prism.Commands;
using Prism.Navigation;
using Syncfusion.SfChart.XForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.ViewModels
{
    public class BillAndPaymentViewModel : BaseViewModel
    {
        #region Private fields

        private readonly IPaymentMethodsApi paymentMethodService;
        private readonly ICustomerService customerService;
        private readonly IConsumptionService ConsumptionService;
        private readonly IRewardsService rewardsService;
        private readonly IMapper mapper;
        /// <summary>
        /// Contract of the first rewards head record, set only when freedom rewards apply; passed
        /// to the redeem page.
        /// </summary>
        private string contractId;
        private string dueAmountIntegerPart;
        private string typeOfAutoPayButton;
        private string typeOfMakePaymentButton;
        private string dueAmountDecimalPart;
        private double kWh;
        private DateTime dueDate;
        private bool isPastDue;
        private string disconnectionDate;
        private bool displayDisconnectionDate;
        private bool displayExpirationWarning;
        private bool isAutopayScheduled;
        private bool showBillingCycleEnd;
        private DateTime billingCycleEnd;
        private bool showReedemRewardsButton;
        private RewardsSummaryModel rewardsSummary;

        #endregion Private fields

        #region Properties

        public string DueAmountIntegerPart
        {
            get { return dueAmountIntegerPart; }
            set { SetProperty(ref dueAmountIntegerPart, value); }
        }
        public string TypeOfAutoPayButton
        {
            get { return typeOfAutoPayButton; }
            set { SetProperty(ref typeOfAutoPayButton, value); }
        }

        public string TypeOfMakePaymentButton
        {
            get { return typeOfMakePaymentButton; }
            set { SetProperty(ref typeOfMakePaymentButton, value); }
        }

        public string DueAmountDecimalPart
        {
            get { return dueAmountDecimalPart; }
            set { SetProperty(ref dueAmountDecimalPart, value); }
        }

        public double KWh
        {
            get { return kWh; }
            set { SetProperty(ref kWh, value); }
        }

        public DateTime DueDate
        {
            get { return dueDate; }
            set { SetProperty(ref dueDate, value); }
        }

        public bool IsPastDue
        {
            get { return isPastDue; }
            set { SetProperty(ref isPastDue, value); }
        }

        public string DisconnectionDate
        {
            get { return disconnectionDate; }
            set { SetProperty(ref disconnectionDate, value); }
        }

        public bool DisplayDisconnectionDate
        {
            get { return displayDisconnectionDate; }
            set { SetProperty(ref displayDisconnectionDate, value); }
        }
        public bool DisplayExpirationWarning
        {
            get { return displayExpirationWarning; }
            set { SetProperty(ref displayExpirationWarning, value); }
        }

        public bool IsAutopayScheduled
        {
            get { return isAutopayScheduled; }
            set { SetProperty(ref isAutopayScheduled, value); }
        }
        public bool ShowBillingCycleEnd
        {
            get { return showBillingCycleEnd; }
            set { SetProperty(ref showBillingCycleEnd, value); }
        }

        public DateTime BillingCycleEnd
        {
            get { return billingCycleEnd; }
            set { SetProperty(ref billingCycleEnd, value); }
        }

        public bool ShowReedemRewardsButton
        {
            get { return showReedemRewardsButton; }
            set { SetProperty(ref showReedemRewardsButton, value); }
        }

        public RewardsSummaryModel RewardsSummary
        {
            get { return rewardsSummary; }
            set { SetProperty(ref rewardsSummary, value); }
        }
        #endregion Properties

        #region Constructor
        /// <summary>
        /// Both commands are wired here, so they exist before any data loads.
        /// </summary>
        public BillAndPaymentViewModel(IBillingApi billingApi, IRewardsService rewardsService, IPaymentMethodsApi paymentMethodsApi, IConsumptionService consumptionService,
            ICustomerService customerService, ISitecoreService sitecoreService, IMapper mapper) : base(sitecoreService)
        {
            BillingService = billingApi;
            paymentMethodService = paymentMethodsApi;
            ConsumptionService = consumptionService;
            this.customerService = customerService;
            this.rewardsService = rewardsService;
            this.mapper = mapper;
            MakePaymentCommand = new CustomDelegateCommand(OnMakePaymentRequested);
            EditAutoPayCommand = new CustomDelegateCommand(OnEditAutopayRequested);
        }
        #endregion Constructor

        private async void OnEditAutopayRequested()
        {
           await NavigateAsync("BillAndPaymentPreferencesPage");
        }

        /// <summary>
        /// The same command leads to one of two pages, depending on the rewards button state
        /// computed in SetBindableProperties.
        /// </summary>
        private async void OnMakePaymentRequested()
        {
            if (ShowReedemRewardsButton) //should display Redeem rewards instead of pay my bill page
            {
                // RewardsSummary was assigned by the rewards lookup that set hasFreedomRewards, so
                // its active amount is sent as the balance.
                var navigationParams = new NavigationParameters()
                {
                    { "RewardsBalance", RewardsSummary.ActiveAmount},
                    { "ContractId", contractId }
                };
                await NavigateAsync("RedeemRewardsPage", navigationParams);
            }
            else await NavigateAsync("PayMyBillPage");
        }

        public CustomDelegateCommand MakePaymentCommand { get; set; }

        public CustomDelegateCommand EditAutoPayCommand { get; set; }

        private IBillingApi BillingService { get; set; }

        /// <summary>
        /// Each profile load, including a change of selected account, re-runs the full widget load.
        /// </summary>
        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            await LoadWidgetData(profile);
        }

        private async Task LoadWidgetData(UserProfile profile)
        {
            await PerformBusyActionAsync(async () =>
            {
                // A failed call is handed to ExceptionsManager but the load continues; later steps
                // read Response through null-conditionals.
                var billCombinedDetailsResponse = await Task.Run(async () => await BillingService.CallAsync(api =>
                    api.BillingGetBillPayCombinedAsync(profile.PartnerNumber, profile.SelectedAccountNumber)));
                if (billCombinedDetailsResponse.HasError)
                {
                    ExceptionsManager.Manage(this, billCombinedDetailsResponse.Exception);
                }

                ServiceResult<StoredPaymentMethodInformation> autopayResponse = await Task.Run(async () => await paymentMethodService.CallAsync(api =>
                api.PaymentMethodsGetRecurringPaymentMethodsAsync(profile.SelectedAccountNumber, profile.PartnerNumber, null, null)));

                if (autopayResponse.HasError)
                {
                    ExceptionsManager.Manage(this, autopayResponse.Exception);
                }

                var getAccountResponse = await Task.Run(async () => await customerService.GetAccounts());
                if (getAccountResponse.HasError)
                {
                    // Unlike the other failures, an accounts failure is managed with
                    // ErrorPolicy.ExitSession.
                    ExceptionsManager.Manage(this, getAccountResponse.Exception, ErrorPolicy.ExitSession);
                }

                var getAccount = getAccountResponse?.Response;

                var billCombinedDetails = billCombinedDetailsResponse?.Response;
                StoredPaymentMethodInformation autopayResponseDetails = autopayResponse?.Response;
                var forecast = await GetForecastInfo(profile.SelectedAccountNumber, profile.SelectedEsiId, profile.PartnerNumber);
                // This must be set before SetBindableProperties, because
                // SetShowReedemRewardsButton reads it there.
                hasFreedomRewards = await GetFreedomRewardEnabled(profile);

                SetBindableProperties(billCombinedDetails, autopayResponseDetails, getAccount, forecast);
            });
        }


        /// <summary>
        /// Returns true only when rewards data exists, its first entry maps to a summary, and that
        /// summary's TrulyIndicator is "Y". Any exception is managed and recorded, and the method
        /// returns false.
        /// </summary>
        private async Task<bool> GetFreedomRewardEnabled(UserProfile currentProfile)
        {
            try
            {
                var response = await GetRewardsInfo(currentProfile.SelectedAccountNumber);

                if (response == null)
                {
                    ExceptionsManager.RecordEvent("NO_REWARDS_DATA_RETRIEVED", this);
                    return false;
                }

                // RewardsSummary is assigned even when the method later returns false, so it can
                // hold a non-freedom summary.
                RewardsSummary = mapper.Map<RewardsSummaryModel>(response.FirstOrDefault());

                if (RewardsSummary == null)
                {
                    ExceptionsManager.RecordEvent("NO_REWARDS_SUMMARY_INFO_RETRIEVED", this);
                    return false;
                }
                
                // The comparison ignores case, so "y" and "Y" both count as freedom rewards.
                if(RewardsSummary.TrulyIndicator.ToUpper() != "Y")
                {
                    //Not freedom rewards
                    return false;
                }

                // The same first activity entry is mapped again, this time as a sequence of head
                // models, to reach the contract number.
                var rewardsDetails = mapper.Map<IEnumerable<RewardsHeadModel>>(response.FirstOrDefault());
                contractId = rewardsDetails != null ? rewardsDetails.FirstOrDefault()?.Contract : null; //Gets Contract ID for Reward path

                return true;
            }
            catch (Exception e)
            {
                ExceptionsManager.Manage(this, e);
                ExceptionsManager.RecordEvent("GetRewardsEnabledFailure", this);
                return false;
            }
        }

        /// <summary>
        /// Result of the most recent GetFreedomRewardEnabled call.
        /// </summary>
        bool hasFreedomRewards;
        /// <summary>
        /// This runs after the make-payment caption is set in SetBindableProperties, so it can
        /// override that caption. When the button is hidden, the caption is left unchanged.
        /// </summary>
        public void SetShowReedemRewardsButton()
        {
            // Both conditions must hold. For example, autopay scheduled but no freedom rewards
            // hides the button.
            ShowReedemRewardsButton = IsAutopayScheduled && hasFreedomRewards;

            if (ShowReedemRewardsButton) 
            { 
                TypeOfMakePaymentButton = CurrentItem["RedeemRewardsText"];
            }
        }

        /// <summary>
        /// Returns Response whether or not the call failed. Callers must handle null, as
        /// GetFreedomRewardEnabled does.
        /// </summary>
        private async Task<List<RewardsActivityResponse>> GetRewardsInfo(string accountNumber, bool forceReload = false)
        {
            var defaultRsp = await Task.Run(async () =>
            {
                return await rewardsService.GetRewardsActivity(accountNumber, forceReload);
            });
            // The exception is recorded only when the result is both empty and in error.
            if (defaultRsp.IsEmpty && defaultRsp.HasError)
            {
                ExceptionsManager.RecordException(this, defaultRsp.Exception);
            }

            return defaultRsp.Response;
        }

        public override async void OnViewLoaded()
        {
            // Content is fetched only once. Every CurrentItem caption lookup in this class depends
            // on it.
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }

            base.OnViewLoaded();
        }
        /// <summary>
        /// Follows the same pattern as GetRewardsInfo. A null result simply suppresses the
        /// billing-cycle-end display.
        /// </summary>
        private async Task<UsageForecastInfo> GetForecastInfo(string accountNumber, string esiId, string partnerNumber)
        {
            var defaultRsp = await Task.Run(async () =>
            {
                return await ConsumptionService.CallAsync(svc => svc.GetForecastInfo(accountNumber, esiId, partnerNumber));
            });
            if (defaultRsp.IsEmpty && defaultRsp.HasError)
            {
                ExceptionsManager.RecordException(this, defaultRsp.Exception);
            }

            return defaultRsp.Response;
        }

        private void SetBindableProperties(GetBillPayCombinedResult billCombinedDetails, StoredPaymentMethodInformation autopayResponse, List<AccountData> getAccount, UsageForecastInfo forecast)
        {
            // Only the history entry for the selected contract account is used. Sorting by
            // BillDueDate and taking the last invoice picks the one with the latest due date.
            var myBillingHistoryResult = billCombinedDetails?.GetBillingHistoryByCAResponse?.FirstOrDefault(p => p.ContractAccountNumber == UserProfile.SelectedAccountNumber);
            var billDetailsHistory = myBillingHistoryResult?.Invoices?.OrderBy(b => b.BillDueDate).LastOrDefault();

            // A missing or failed autopay response counts as no autopay.
            IsAutopayScheduled = autopayResponse?.HasRecurringPayments ?? false;

            if (getAccount != null && getAccount.Any())
            {
                var amountAndDueDateData = getAccount.Where(a => a.ContractAccountNumber == UserProfile.SelectedAccountNumber).Select(a => a.AmountDue).FirstOrDefault();
                // A null AmountDue becomes 0. Otherwise the value goes through Convert.ToDecimal.
                var amountAndDueDateResult = (amountAndDueDateData == null) ? 0m : Convert.ToDecimal(amountAndDueDateData);

                // With autopay on, the main button reads as a one-time payment. The autopay button
                // caption flips the same way.
                TypeOfMakePaymentButton = CurrentItem[IsAutopayScheduled ? "OneTimePaymentText" : "BillAndPaymentMakePayment"]; //Pay my bill button changes to one time paymnet when autopayment has been scheduled
                TypeOfAutoPayButton = CurrentItem[IsAutopayScheduled ? "BillAndPaymentAutoPay" : "BillAndPaymentAutoPayOn"];
                // The "N" format uses the current culture. For example, 1234.5 shows as "1,234.50"
                // under en-US.
                DueAmountIntegerPart = amountAndDueDateResult.ToString("N");
                KWh = billDetailsHistory?.KwhConsumptiion ?? 0;

                // With no invoice, DueDate falls back to DateTime's default value.
                DueDate = billDetailsHistory?.BillDueDate ?? default;
                // Past due requires both an earlier due date and a positive amount. For example, a
                // due date of yesterday with 25.00 owed gives true, while the same date with 0
                // owed gives false.
                IsPastDue = DueDate < DateTime.Now && amountAndDueDateResult > 0m;
                // The cycle end is shown only when nothing is owed and the forecast carries a
                // PeriodEnd.
                if (amountAndDueDateResult <= 0m && forecast != null)
                {
                    if (forecast.PeriodEnd != null)
                    {
                        BillingCycleEnd = forecast.PeriodEnd.Value;
                        ShowBillingCycleEnd = true;
                    }
                }

            }
            SetShowReedemRewardsButton();
            var disconnectionDetails = billCombinedDetails?.GetDisconnectInformationResponseEntity?.DisconnectInfo;
            // Takes the disconnection date from the first entry of the disconnect info's Values.
            var disconnectionDateData = disconnectionDetails?.Values?.FirstOrDefault()?.DisconnectionDate;

            var disconnectionDateIsNull = disconnectionDateData == null;
            // When no date exists, the literal placeholder text is shown. Otherwise the date is
            // formatted as two-digit month, two-digit day and four-digit year.
            DisconnectionDate = disconnectionDateIsNull ? "MM/DD/YYYY" : disconnectionDateData.Value.ToString("MM/dd/yyyy");

            var commercialAccount = UserProfile.ContractAccounts.FirstOrDefault(a => a.AccountNumber == UserProfile.SelectedAccountNumber);

            if (commercialAccount != null)
            {
                DisplayDisconnectionDate = commercialAccount.IsAccountInDisconnectPath;
            }

            // The final value is true exactly when the combined bill response carried a
            // disconnection date.
            DisplayDisconnectionDate = !disconnectionDateIsNull;

            // The expiring-card warning shows only when recurring payments exist and
            // IsCardExpiring is true. A null at either step counts as false.
            DisplayExpirationWarning = autopayResponse?.HasRecurringPayments ?? false ? autopayResponse.IsCardExpiring ?? false : false;
        }
        /// <summary>
        /// Every time the view reappears, the amount due is re-read. This picks up payments made on
        /// the pages the commands navigate to.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            await UpdateDueAmount();
            
        }

        /// <summary>
        /// Repeats the accounts lookup and amount parsing from SetBindableProperties but updates
        /// only the amount text. An accounts failure is managed with ErrorPolicy.Ignore.
        /// </summary>
        private async Task UpdateDueAmount()
        {
            await PerformBusyActionAsync(async () =>
            {
                List<AccountData> sCAResponse = null;

                var getCAResponse = await Task.Run(async () =>
                {
                    return await customerService.GetAccounts();
                });
                if (getCAResponse.HasError)
                {
                    ExceptionsManager.Manage(this, getCAResponse.Exception, ErrorPolicy.Ignore);
                }
                sCAResponse = getCAResponse?.Response;
                // If the accounts list is null or empty, the previously shown amount is kept.
                if (sCAResponse != null && sCAResponse.Any())
                {
                    var amountAndDueDateData = sCAResponse.Where(a => a.ContractAccountNumber == UserProfile.SelectedAccountNumber).Select(a => a.AmountDue).FirstOrDefault();
                    var amountAndDueDateResult = (amountAndDueDateData == null) ? 0m : Convert.ToDecimal(amountAndDueDateData);

                    DueAmountIntegerPart = amountAndDueDateResult.ToString("N");
                }
            });
        }

        
    }
}
