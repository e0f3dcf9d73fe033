/*
 * Null-tolerant emptiness checks for sequences, plus joiners that put each string on its own line
 * with the platform newline. Both joiners return an empty string, or the caller's default, when
 * the sequence is null or has no items.
 */
using System.Collections.Generic;
using System.Linq;

namespace DRALEVIA.Mobile.Common
{
    public static class EnumerableExtensions
    {
        public static bool NullOrEmpty<T>(this IEnumerable<T> results)
        {
            return results == null || !results.Any<T>();
        }

        public static bool NotNullOrEmpty<T>(this IEnumerable<T> results)
        {
            return results != null && results.Any<T>();
        }

        public static string ToMultilineString(this IEnumerable<string> results)
        {
            if (EnumerableExtensions.NotNullOrEmpty<string>(results))
                return string.Join(System.Environment.NewLine, results);
            else
                return string.Empty;
        }

        /// <summary>
        /// A null defaultValue still gives an empty string, so this never returns null.
        /// </summary>
        public static string ToMultilineStringOrDefault(this IEnumerable<string> results, string defaultValue)
        {
            if (EnumerableExtensions.NotNullOrEmpty<string>(results))
                return string.Join(System.Environment.NewLine, results);
            else
                return defaultValue ?? string.Empty;
        }
    }
}
