/*
 * Loads the selected account's rewards through the rewards service and exposes the results as
 * bindable properties that choose among three panels: summary, coming soon and estimate. The first
 * load starts in OnUserProfileLoaded, which stores the profile. OnAppearing reloads only after
 * that. LoadRewards hides every panel, then fetches inside PerformBusyActionAsync. It maps the
 * first activity response into a summary and a list of detail entries, and turns the panels back
 * on step by step. Three commands navigate away. The redeem command passes on the active amount
 * and the contract id kept from the latest load.
 */
using AutoMapper;
using Prism.Common;
using Prism.Navigation;
using System;
using System.Linq;
using System.Threading.Tasks;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using System.Collections.Generic;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.ViewModels
{
    public class FreedomRewardsViewModel : BaseViewModel
    {
        private readonly IMapper mapper;
        private readonly IRewardsService rewardsService;

        /// <summary>
        /// Null until OnUserProfileLoaded runs; OnAppearing uses that null to skip loading.
        /// </summary>
        private UserProfile currentProfile;
        /// <summary>
        /// Set during LoadRewards from the first detail entry and read only by OnRedeemRewards; a
        /// later load that returns early leaves the earlier value in place.
        /// </summary>
        private string contractId;
        private string availableRewardsBalance;
        private bool shouldShowSummaryRewards;
        private bool shouldShowRewardsCommingSoon;
        private bool shouldShowEstimatedRewards;
        private string rewardsEstimateAmountText;
        private double pendingRewardsPercentage;
        private RewardsSummaryModel rewardsSummary;

        public string AvailableRewardsBalance
        {
            get => availableRewardsBalance;
            set => SetProperty(ref availableRewardsBalance, value);
        }

        public bool ShouldShowSummaryRewards
        {
            get => shouldShowSummaryRewards;
            set => SetProperty(ref shouldShowSummaryRewards, value);
        }

        public bool ShouldShowRewardsCommingSoon
        {
            get => shouldShowRewardsCommingSoon;
            set => SetProperty(ref shouldShowRewardsCommingSoon, value);
        }

        public bool ShouldShowEstimatedRewards
        {
            get => shouldShowEstimatedRewards;
            set => SetProperty(ref shouldShowEstimatedRewards, value);
        }

        public string RewardsEstimateAmountText
        {
            get => rewardsEstimateAmountText;
            set => SetProperty(ref rewardsEstimateAmountText, value);
        }

        public double PendingRewardsPercentage
        {
            get => pendingRewardsPercentage;
            set => SetProperty(ref pendingRewardsPercentage, value);
        }

        public RewardsSummaryModel RewardsSummary
        {
            get => rewardsSummary;
            set => SetProperty(ref rewardsSummary, value);
        }

        /// <summary>
        /// Navigate to Rewards history page
        /// </summary>
        public CustomDelegateCommand ViewRewardsHistoryCommand { get; set; }
        /// <summary>
        /// Navigate to Redeem rewards page
        /// </summary>
        public CustomDelegateCommand RedeemRewardsCommand { get; set; }
        /// <summary>
        /// Navigate to Payment page
        /// </summary>
        public CustomDelegateCommand PayRemainingBillCommand { get; set; }

        public FreedomRewardsViewModel(
            IRewardsService rewardsService,
            ISitecoreService sitecoreService,
            IMapper mapper) : base(sitecoreService)
        {
            DisplayErrors = false;
            this.rewardsService = rewardsService;
            this.mapper = mapper;

            ViewRewardsHistoryCommand = new CustomDelegateCommand(OnViewRewardsHistory);

            RedeemRewardsCommand = new CustomDelegateCommand(OnRedeemRewards);

            // This command wraps a Task-returning method in an async lambda, while the other two
            // commands take async void methods directly.
            PayRemainingBillCommand = new CustomDelegateCommand(async () => await OnPayRemainingBill());
        }

        private async Task OnPayRemainingBill()
        {
            await NavigateAsync("PayMyBillPage");
        }

        private async void OnViewRewardsHistory()
        {
            // The history page receives DefaultTab with the value 1 and decides for itself what
            // that selects.
            var parameters = new NavigationParameters { { "DefaultTab", 1 } };
            await NavigateAsync("BillAndPaymentHistoryPage", parameters);
        }
        private async void OnRedeemRewards()
        {
            // Both values are the ones left by the most recent LoadRewards.
            var parameters = new NavigationParameters { { "RewardsBalance", RewardsSummary.ActiveAmount }, { "ContractId", contractId } };
            await NavigateAsync("RedeemRewardsPage", parameters);
        }

        /// <summary>
        /// Runs once the profile is known, with a fresh fetch as on each appearing, so a new
        /// dashboard shows balances redeemed since the last fetch; OnAppearing only reloads after
        /// this has stored the profile.
        /// </summary>
        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            currentProfile = profile;
            await LoadRewards(true);
        }

        /// <summary>
        /// Request user's Freedom Reward, then update the View
        /// </summary>
        private async Task LoadRewards(bool forceReload = false)
        {
            try
            {
                // All three flags are cleared before fetching, so any early return below leaves
                // every panel hidden instead of showing the previous load's panels.
                ShouldShowSummaryRewards = false;
                ShouldShowRewardsCommingSoon = false;
                ShouldShowEstimatedRewards = false;
                await PerformBusyActionAsync(async () =>
                {
                    // Both callers pass true, so the service is always asked for a forced reload.
                    var rewardsResult = await GetRewardsInfo(currentProfile.SelectedAccountNumber, forceReload);
                    if (rewardsResult == null)
                    {
                        ExceptionsManager.RecordEvent("NO_REWARDS_DATA_RETRIEVED", this);
                        return;
                    }

                    // Only the first response element is used, and the summary and the detail list
                    // are both mapped from that same element.
                    RewardsSummary = mapper.Map<RewardsSummaryModel>(rewardsResult.FirstOrDefault());
                    if (RewardsSummary == null)
                    {
                        ExceptionsManager.RecordEvent("NO_REWARDS_SUMMARY_INFO_RETRIEVED", this);
                        return;
                    }
                    string TRULY_INDICATOR_YES = "Y";
                    // ToUpper makes the comparison case-insensitive, so "y" or "Y" goes on; any
                    // other value returns with all panels hidden.
                    if (RewardsSummary.TrulyIndicator.ToUpper() != TRULY_INDICATOR_YES)
                    {
                        return;
                    }

                    // The summary stays visible from here on, including when the coming-soon panel
                    // is also shown.
                    ShouldShowSummaryRewards = true;
                    var rewardsDetail = mapper.Map<IEnumerable<RewardsHeadModel>>(rewardsResult.FirstOrDefault());

                    // Coming soon is shown when there are no entries and both amounts are zero, or
                    // when there is exactly one entry and it is flagged "P". For example, a single
                    // "P" entry with a pending amount of 10 shows coming soon and never reaches
                    // the estimate. A null detail list matches neither case.
                    bool invalidState = rewardsDetail != null && rewardsDetail.Count() == 0 &&
                                    RewardsSummary.PendingAmount == 0.00m && RewardsSummary.ActiveAmount == 0.00m;
                    bool pendingState = rewardsDetail != null && rewardsDetail.Count() == 1 &&
                            rewardsDetail.Any(s => s.StatusFlag.ToUpper() == "P");

                    if (invalidState || pendingState) //Rewards Comming soon
                    {
                        ShouldShowRewardsCommingSoon = true;
                        return;
                    }

                    // Reaching this line may leave no entry, since zero entries with any
                    // nonzero amount go on.
                    contractId = rewardsDetail?.FirstOrDefault()?.Contract;
                    // The estimate panel needs a pending amount above zero; otherwise the
                    // percentage and text keep their previous values.
                    ShouldShowEstimatedRewards = RewardsSummary.PendingAmount > 0.00m;
                    if (ShouldShowEstimatedRewards && rewardsDetail != null && rewardsDetail.Any())
                    {
                        // The last entry flagged "P" is looked up only to confirm that one exists;
                        // none of its fields are read.
                        var rewardsPendingDetail = rewardsDetail
                        .LastOrDefault(x => x.StatusFlag.ToUpper() == "P");
                        if (rewardsPendingDetail == null)
                        {
                            ExceptionsManager.RecordEvent("REWARDS_ESTIMATE_DATA_INCONSISTENT", this);
                            ShouldShowEstimatedRewards = false;
                        }
                        // This is the active share of the total, in percent, computed in decimal
                        // and then converted. With an active amount of 30 and a pending amount of
                        // 10, it gives 30 * 100 / 40 = 75.
                        PendingRewardsPercentage = Convert.ToDouble(RewardsSummary.ActiveAmount * 100 /
                                      (RewardsSummary.PendingAmount + RewardsSummary.ActiveAmount));
                        // The custom format prints a literal dollar sign and two decimals, so 12.5
                        // becomes "$12.50 in estimate rewards".
                        RewardsEstimateAmountText = $"{RewardsSummary.PendingAmount:$0.00}" + " in estimate rewards";
                    }
                });

            }
            catch (Exception ex)
            {
                // Only the summary flag is reset here; the other flags keep whatever values they
                // had reached before the exception.
                ShouldShowSummaryRewards = false;
                ExceptionsManager.Manage(this, ex);
                ExceptionsManager.RecordEvent("GetRewardsActivityFailure", this);
            }
        }

        /// <summary>
        /// When user navigates to this screen
        /// </summary>
        public async override void OnViewLoaded()
        {
            // Content is fetched only while CurrentItem is null, and the base handler runs after
            // that fetch completes.
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }
            base.OnViewLoaded();
        }

        /// <summary>
        /// Get Freedom Rewards data from Rewards Service
        /// </summary>
        /// <param name="accountNumber">account number</param>
        /// <returns>List of <see cref="RewardsActivityResponse"/></returns>
        private async Task<List<RewardsActivityResponse>> GetRewardsInfo(string accountNumber, bool forceReload = false)
        {
            // An exception is recorded only when the result is both empty and in error. Response
            // is returned either way, and LoadRewards treats null as no data.
            var result = await rewardsService.GetRewardsActivity(accountNumber, forceReload);
            if (result.IsEmpty && result.HasError)
            {
                ExceptionsManager.RecordException(this, result.Exception);
            }

            return result.Response;
        }

        public async override void OnAppearing()
        {
            base.OnAppearing();
            // Before a profile is stored there is nothing to load; the first load comes from
            // OnUserProfileLoaded instead.
            if (currentProfile != null)
            {
                await LoadRewards(true);
            }
        }
    }
}
