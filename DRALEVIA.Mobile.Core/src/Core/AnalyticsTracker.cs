/*
 * Checks an analytics event and passes it to the platform IAnalyticsTracker from
 * DependencyService. The key/value overload wraps its pair in a dictionary and goes through the
 * main overload, which checks the action name. Input is checked before the tracker lookup, so bad
 * arguments throw even when no tracker exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Core
{
    public class AnalyticsTracker
    {
        public static void Track(string action, Dictionary<string, object> data)
        {
            if (string.IsNullOrWhiteSpace(action))
            {
                throw new ArgumentException("The action name is required for analytics tracking", nameof(action));
            }

            if (data == null || !data.Any())
            {
                throw new ArgumentException("The analytics tracker requires at least one item in the data dictionary", nameof(data));
            }

            var tracker = DependencyService.Get<IAnalyticsTracker>();
            if (tracker == null)
            {
                // With no tracker available, a valid event is dropped silently.
                return;
            }

            tracker.TrackAction(action, data);
        }

        public static void Track(string action, string key, object value)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentException("The key is required", nameof(key));
            }

            if (value == null)
            {
                throw new ArgumentNullException(nameof(value), "The value is required");
            }

            var data = new Dictionary<string, object>
            {
                { key, value }
            };
            AnalyticsTracker.Track(action, data);
        }
    }
}
