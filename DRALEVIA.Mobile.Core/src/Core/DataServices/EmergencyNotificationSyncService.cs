/*
 * Holds two display flags for emergency notifications, a popup flag defaulting to true and an
 * expander flag defaulting to false, and publishes each expander change through an Rx Subject.
 * Only SetShowEmergencyNotificationExpander notifies subscribers; popup changes and
 * ResetToDefaultStatus change the fields silently.
 */
using System;
using System.Collections.Concurrent;

using System.Reactive.Subjects;

namespace DRALEVIA.Mobile.Core.DataServices
{
    using System;

    public class EmergencyNotificationSyncService : IEmergencyNotificationSyncService
    {
        public EmergencyNotificationSyncService()
        {
            // The subject is created before InitDefaults, but the defaults are set on the fields
            // directly, so no initial value is emitted.
            showEmergencyNotificationExpanderOservable = new Subject<bool>();
            InitDefaults();
        }

        void InitDefaults()
        {
            showEmergencyNotificationPopup = true;
            showEmergencyNotificationExpander = false;
        }

        private bool showEmergencyNotificationPopup;
        public bool ShowEmergencyNotificationPopup
        {
            get
            {
                return showEmergencyNotificationPopup;
            }
        }

        private bool showEmergencyNotificationExpander;
        public bool ShowEmergencyNotificationExpander
        {
            get
            {
                return showEmergencyNotificationExpander;
            }
        }

        readonly Subject<bool> showEmergencyNotificationExpanderOservable;
        public IObservable<bool> ShowEmergencyNotificationExpanderObservable
        {
            get
            {
                return showEmergencyNotificationExpanderOservable;
            }
        }

        public void SetShowEmergencyNotificationExpander(bool newValue)
        {
            // Subscribers are notified before the field is updated, so one that reads
            // ShowEmergencyNotificationExpander during OnNext still sees the old value.
            showEmergencyNotificationExpanderOservable.OnNext(newValue);
            showEmergencyNotificationExpander = newValue;
        }

        public void SetShowEmergencyNotificationPopup(bool newValue)
        {
            showEmergencyNotificationPopup = newValue;
        }

        public void ResetToDefaultStatus()
        {
            InitDefaults();
        }
    }
}
