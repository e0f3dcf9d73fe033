/*
 * Returns the zero-based position of the first element equal to value under
 * EqualityComparer<T>.Default, or -1 when none matches. For example, {"a","b","a"} searched for
 * "a" returns 0.
 */
using System;
using System.Collections.Generic;

namespace DRALEVIA.Mobile.Common
{
    public static class ModelExtensions
    {
        public static int IndexOf<T>(this IEnumerable<T> source, T value)
        {
            int i = 0;
            EqualityComparer<T> defcomp = EqualityComparer<T>.Default;
            foreach (var meta in source)
            {
                if (defcomp.Equals(meta, value))
                {
                    return i;
                }

                i++;
            }
            return -1;
        }
    }
}
