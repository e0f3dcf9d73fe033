/*
 * Declares analytics calls that record an action or a state with a data dictionary, and set a
 * notification contact key.
 */
using System.Collections.Generic;

namespace DRALEVIA.Mobile.Core
{
    public interface IAnalyticsTracker
    {
        void TrackAction(string action, Dictionary<string, object> data);

        void TrackState(string action, Dictionary<string, object> data);

        void SetNotificationContactKey(string contactKey);
    }
}
