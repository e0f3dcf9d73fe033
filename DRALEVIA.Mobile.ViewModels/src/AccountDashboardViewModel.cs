/*
 * Backs the account dashboard page. When a user profile loads, it asks the consumption service for
 * daily usage for the selected account and ESI ID, inside a busy action with the loading spinner
 * turned off. The result of that call is not kept. Any exception is recorded and not rethrown.
 * When the view loads, it subscribes to the selected-account-changed event through the event
 * aggregator.
 */
using Prism.Events;
using Prism.Navigation;
using System;
using System.Reactive.Linq;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Mobile.ViewModels.Helpers;

namespace DRALEVIA.Mobile.ViewModels
{
    public class AccountDashboardViewModel : BaseViewModel, INavigationAware, INavigatedAware
    {
        /// <summary>
        /// Used only to subscribe to the account-change event when the view loads.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        public AccountDashboardViewModel(IEventAggregator eventAggregator, ISitecoreService sitecoreService,
            INavigationService navigationService, IConsumptionService consumptionService,
            IEmergencyNotificationSyncService emergencyNotificationSyncService): base(sitecoreService, navigationService)
        {
            ConsumptionService = consumptionService;
            EmergencyNotificationSyncService = emergencyNotificationSyncService;
            this.eventAggregator = eventAggregator;
        }



        public IEmergencyNotificationSyncService EmergencyNotificationSyncService { get; set; }

        private IConsumptionService ConsumptionService { get; set; }

        /// <summary>
        /// Always false, so busy actions on this page run without the loading spinner.
        /// </summary>
        public override bool IsLoadingSpinnerEnabled
        {
            get { return false; }
        }

        /// <summary>
        /// The try/catch sits inside the busy action because this async void method cannot pass
        /// exceptions to its caller.
        /// </summary>
        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            await PerformBusyActionAsync(async () =>
           {
               try
               {
                   // Requests Daily granularity with a false flag, two null arguments and a final
                   // argument of 6; the returned value is discarded.
                   await ConsumptionService.GetUsage(
                       profile.PartnerNumber,
                       profile.SelectedAccountNumber,
                       profile.SelectedEsiId,
                       Services.Client.Models.GetUsageInfoRequest.GranularityEnum.Daily,
                       false,
                       null,
                       null,
                       6);
               }
               catch (Exception e)
               {
                   ExceptionsManager.RecordException(this, e);
               }
           });
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {

        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {

        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
        }

        public override void OnViewLoaded()
        {
            base.OnViewLoaded();
            // The null-conditional operator skips the subscription when no aggregator was
            // injected.
            eventAggregator?.GetEvent<SelectedCustomerAccountHasChanged>().Subscribe(OnSelectedAccountChanged);
        }


    }
}
