/*
 * Backs the emergency notice popup. Two separate content loads feed it: OnViewLoaded fills
 * CurrentItem for the popup, and GetEmergencyNotificationRevisionID fills
 * EmergencyNotificationItem from the item id kept in Settings. Dismissing reads the "__Revision"
 * field from CurrentItem, so it depends on the view content having loaded first. The hosting
 * page's navigation comes in through ParentPage.
 */
using System;
using Newtonsoft.Json;
using Prism.Navigation;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.Core.Models;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Emergency notice popup; both actions close the popup and clear the popup and expander flags.
    /// </summary>
    public class EmergencyNotificationOverlayViewModel : BaseViewModel, INavigationAware
    {
        public Events.CustomDelegateCommand RemindMeLaterCommand { get; set; }
        public Events.CustomDelegateCommand DismissCommand { get; set; }
        /// <summary>
        /// True only while a user profile is present.
        /// </summary>
        public bool CanDisplayAlertDialog { get { return UserProfile != null; } }
        public string CorrelationId
        {
            get
            {
                // Yields an empty string, never null, when there is no profile or its correlation
                // id has no value.
                if (UserProfile != null && UserProfile.CorrelationId.HasValue())
                { return UserProfile.CorrelationId; }

                else return string.Empty;
            }
        }

        /// <summary>
        /// Assigned from outside; OnRemindMeLater pops the popup through this page's Navigation.
        /// </summary>
        private ContentPage parentPage;
        public ContentPage ParentPage
        {
            get { return parentPage; }
            set { parentPage = value; }
        }

        private readonly IEmergencyNotificationSyncService _emergencyNotificationSyncService;
        public IEmergencyNotificationSyncService EmergencyNotificationSyncService
        {
            get { return _emergencyNotificationSyncService; }
        }

        public EmergencyNotificationOverlayViewModel(ISitecoreService sitecoreService,
            INavigationService navigationService,
            IEmergencyNotificationSyncService emergencyNotificationSyncService) : base(sitecoreService, navigationService)
        {
            _emergencyNotificationSyncService = emergencyNotificationSyncService;
            DismissCommand = new Events.CustomDelegateCommand(async () => await OnDismiss());
            RemindMeLaterCommand = new Events.CustomDelegateCommand(async () => await OnRemindMeLater());
        }

        protected async Task OnDismiss()
        {
            try
            {
                // Stored before closing, so the revision stays dismissed even if closing the popup
                // fails.
                Settings.EmergencyNotificationRevisionId = CurrentItem["__Revision"];
                await OnRemindMeLater();
            }
            catch (Exception ex)
            {
                // Any failure while dismissing ends the session.
                ExceptionsManager.Manage(this, ex, ErrorPolicy.ExitSession);
            }           
        }

        protected async Task OnRemindMeLater()
        {
            // Without a parent page or navigation, closing is skipped and the flags are still
            // cleared.
            await (ParentPage?.Navigation?.PopPopupAsync() ?? Task.CompletedTask);
            // These calls run only after the pop has been awaited, so a pop that throws leaves
            // both flags unchanged.
            EmergencyNotificationSyncService.SetShowEmergencyNotificationPopup(false);
            EmergencyNotificationSyncService.SetShowEmergencyNotificationExpander(false);
        }

        public override async void OnViewLoaded()
        {
            if (CurrentItem == null)
            {
                // CurrentItem is fetched under this fixed name, and only when none is loaded yet,
                // so an earlier load is kept.
                await GetSitecoreContentByName("EmergencyNotificationViewModel");
            }

            base.OnViewLoaded();
        }
        public async Task RefreshEmergencyNotification()
        {
            // Because of the guard below, a refresh after a successful load returns without
            // fetching, so it cannot pick up a newer revision.
            await GetEmergencyNotificationRevisionID(Models.Settings.SitecoreEmergencyNotificationItemId);
        }
        /// <summary>
        /// Loads the notification content only once; later calls return early when it is already
        /// loaded or when the item id is blank.
        /// </summary>
        public async Task GetEmergencyNotificationRevisionID(string itemId)
        {
            if (EmergencyNotificationItem != null)
            {
                return;
            }

            if (String.IsNullOrWhiteSpace(itemId))
            {
                return;
            }

            // The result is set when the content loads, and also when the page context is null so
            // the final await completes.
            var completionSource = new TaskCompletionSource<string>();
            EmergencyNotificationPageContext = await sitecoreService.LoadPageByItemId(itemId);

            if (EmergencyNotificationPageContext != null)
            {
                // The loaded item's fields are serialized to JSON under "Current Item" in
                // UserProperty before the event is recorded.
                UserProperty = new Dictionary<string, string>()
                {
                    {"Current Item", JsonConvert.SerializeObject(EmergencyNotificationPageContext.CurrentItem.Fields) }
                };
                ExceptionsManager.RecordEvent("Emergency_Notification_Page_Content", this);

                EmergencyNotificationItem = new ContentDictionary(EmergencyNotificationPageContext.CurrentItem);

                if (EmergencyNotificationItem != null)
                {
                    completionSource.TrySetResult(EmergencyNotificationItem.ItemId);
                }
            }
            else
            {
                 // A missing page context is reported as a plain exception.
                 // EmergencyNotificationItem stays null, so the next call tries the load again.
                 ExceptionsManager.Manage(this, new Exception());
                 completionSource.TrySetResult(null);
            }

            // Both branches set the result before this point, so the await completes at once and
            // the string is discarded.
            await completionSource.Task;
        }

        /// <summary>
        /// Prism navigation callbacks; neither one does anything here.
        /// </summary>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {

        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
           
        }

        /// <summary>
        /// Adds nothing to the base initialization.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);            
        }
    }
}
