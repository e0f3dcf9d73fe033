/*
 * Gives the emergency notification expander two actions on top of the overlay view model.
 * RemindMeLater hides both the popup and the expander through the sync service. Dismiss first
 * stores the content item's revision id in settings and then hides them the same way.
 */
using Prism.Navigation;
using DRALEVIA.Mobile.Core.DataServices;

namespace DRALEVIA.Mobile.ViewModels
{
    public class EmergencyNotificationAlertExpanderViewModel : EmergencyNotificationOverlayViewModel
    {
        public EmergencyNotificationAlertExpanderViewModel(ISitecoreService sitecoreService, 
            INavigationService navigationService,
            IEmergencyNotificationSyncService emergencyNotificationSyncService) : base(sitecoreService, navigationService, emergencyNotificationSyncService)
        {
        }

        public void RemindMeLater()
        {
            EmergencyNotificationSyncService.SetShowEmergencyNotificationPopup(false);
            EmergencyNotificationSyncService.SetShowEmergencyNotificationExpander(false);
        }

        public void Dismiss()
        {
            // The revision id is saved before hiding, so settings record which notification
            // revision was dismissed.
            Models.Settings.EmergencyNotificationRevisionId = CurrentItem["__Revision"];
            RemindMeLater();
        }

    }
}
