/*
 * Loads the selected account's rewards summary and activity history for display once the user
 * profile arrives. OnViewLoaded fetches page content if needed. OnUserProfileLoaded calls
 * GetRewardsInfo, which queries the rewards service off the calling thread. It then maps the first
 * response entry with AutoMapper into a summary and a list of activity items. The history tab,
 * balance and earned total are set only when the summary's indicator is "Y"; otherwise they keep
 * their defaults.
 */
using AutoMapper;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// ViewModel for viewing Rewards History.
    /// </summary>
    public class RewardsHistoryViewModel : BaseViewModel
    {
        private readonly IRewardsService rewardsService;
        private readonly IMapper mapper;

        //// Holds information about rewards.
        private List<RewardsActivityModel> rewardsHistoryItems;

        /// <summary>
        /// Gets or sets the list of rewards activity history items.
        /// </summary>
        public List<RewardsActivityModel> RewardsHistoryItems
        {
            get => rewardsHistoryItems;
            set => SetProperty(ref rewardsHistoryItems, value);
        }

        private decimal availableRewardsBalance;

        /// <summary>
        /// Gets the rewards value used for display.
        /// </summary>
        public decimal AvailableRewardsBalance
        {
            get => availableRewardsBalance;
            set => SetProperty(ref availableRewardsBalance, value);
        }

        private decimal totalEnergyCashEarned;

        /// <summary>
        /// Gets the total ENERGY CASH earned.
        /// </summary>
        public decimal TotalEnergyCashEarned
        {
            get => totalEnergyCashEarned;
            set => SetProperty(ref totalEnergyCashEarned, value);
        }

        /// <summary>
        /// Stays false unless a summary with indicator "Y" is loaded, so the history tab is hidden
        /// on any failure or early return.
        /// </summary>
        private bool showRewardsHistoryTab;

        /// <summary>
        /// Indicator the RewardsHistorytab should be shown.
        /// </summary>
        public bool ShowRewardsHistoryTab
        {
            get => showRewardsHistoryTab;
            set => SetProperty(ref showRewardsHistoryTab, value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RewardsHistoryViewModel"/> class.
        /// </summary>
        public RewardsHistoryViewModel(
            IRewardsService rewardsService,
            ISitecoreService sitecoreService,
            INavigationService navigationService,
            IMapper mapper)
            : base(sitecoreService, navigationService)
        {
            DisplayErrors = false;
            this.rewardsService = rewardsService;
            this.mapper = mapper;
        }

        /// <inheritdoc/>
        public override async void OnViewLoaded()
        {
            // Content is fetched only while CurrentItem is unset, so repeated view loads reuse
            // what was already retrieved.
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }

            base.OnViewLoaded();
        }

        /// <inheritdoc/>
        protected async override void OnUserProfileLoaded(UserProfile profile)
        {
            try
            {
                await PerformBusyActionAsync(
                    async () =>
                {
                    var response = await GetRewardsInfo(profile.SelectedAccountNumber);

                    // A null list means the service produced no Response; nothing is shown and
                    // nothing is logged here.
                    if (response == null)
                    {
                        return;
                    }

                    // Only the first response entry is used, for both the summary and the history
                    // below. An empty list makes FirstOrDefault yield null, which the next check
                    // handles.
                    var rewardsInfo = mapper.Map<RewardsSummaryModel>(response.FirstOrDefault());

                    if (rewardsInfo == null)
                    {
                        ExceptionsManager.RecordEvent("NO_REWARDS_SUMMARY_INFO_RETRIEVED", this);
                        return;
                    }

                    // The comparison ignores case, so "y" and "Y" both pass; any other value
                    // leaves the tab hidden.
                    if (rewardsInfo.TrulyIndicator.ToUpper() != "Y")
                    {
                        return;
                    }

                    ShowRewardsHistoryTab = true;
                    AvailableRewardsBalance = rewardsInfo.ActiveAmount;
                    ExceptionsManager.RecordEvent("Rewards_Successfully_Loaded", this);

                    RewardsHistoryItems = new List<RewardsActivityModel>(mapper.Map<IEnumerable<RewardsActivityModel>>(response.FirstOrDefault()));
                    // Only credits count toward the total: amounts 10, -4 and 5 give 15.
                    TotalEnergyCashEarned = RewardsHistoryItems
                            .Where(x => x.ActivityAmount > 0)
                            .Sum(x => x.ActivityAmount);

                    // A negative active amount zeroes both figures, after the total was already
                    // computed from the history.
                    if (rewardsInfo.ActiveAmount < 0)
                    {
                        AvailableRewardsBalance = 0;
                        TotalEnergyCashEarned = 0;
                    }
                });
            }
            catch (Exception ex)
            {
                // Catches whatever escapes the busy action, records it, and logs a failure event.
                ExceptionsManager.Manage(this, ex);
                ExceptionsManager.RecordEvent("GetRewardsHistoryFailure", this);
            }
        }

        private async Task<List<RewardsActivityResponse>> GetRewardsInfo(string accountNumber)
        {
            // Runs the service call on the thread pool; false is passed unchanged to
            // GetRewardsActivity.
            var response = await Task.Run(async () => await rewardsService.GetRewardsActivity(accountNumber, false));

            // Logs only when the result is both empty and in error; Response is returned either
            // way and may be null.
            if (response.IsEmpty && response.HasError)
            {
                ExceptionsManager.RecordException(this, response.Exception);
            }

            return response.Response;
        }
    }
}
