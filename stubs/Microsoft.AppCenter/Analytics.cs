// Stand-in for Microsoft.AppCenter.Analytics: tracked events are kept in memory, oldest first; nothing leaves the machine.
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        private static readonly ConcurrentQueue<(string Name, IDictionary<string, string> Properties)> events =
            new ConcurrentQueue<(string Name, IDictionary<string, string> Properties)>();

        public static IEnumerable<(string Name, IDictionary<string, string> Properties)> TrackedEvents => events;

        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            events.Enqueue((name, properties == null ? null : new Dictionary<string, string>(properties)));
        }
    }
}
