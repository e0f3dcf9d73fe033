/*
 * Declares two shared flags, for an emergency notification popup and for an expander, with a
 * setter for each, a reset, and an observable that reports expander values.
 */
using System;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface IEmergencyNotificationSyncService
    {
        bool ShowEmergencyNotificationPopup { get; }

        bool ShowEmergencyNotificationExpander { get; }

        void SetShowEmergencyNotificationPopup(bool newValue);

        IObservable<bool> ShowEmergencyNotificationExpanderObservable { get; }
        void SetShowEmergencyNotificationExpander(bool newValue);

        void ResetToDefaultStatus();
    }
}
