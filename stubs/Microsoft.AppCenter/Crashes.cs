// Stand-in for Microsoft.AppCenter.Crashes: tracked errors are kept in memory, oldest first; nothing leaves the machine.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Microsoft.AppCenter.Crashes
{
    /// <summary>
    /// Records errors even before AppCenter.Start, which the real Crashes ignores until started.
    /// </summary>
    public static class Crashes
    {
        private static readonly ConcurrentQueue<(Exception Error, IDictionary<string, string> Properties)> errors =
            new ConcurrentQueue<(Exception Error, IDictionary<string, string> Properties)>();

        public static IEnumerable<(Exception Error, IDictionary<string, string> Properties)> TrackedErrors => errors;

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            errors.Enqueue((exception, properties == null ? null : new Dictionary<string, string>(properties)));
        }
    }
}
