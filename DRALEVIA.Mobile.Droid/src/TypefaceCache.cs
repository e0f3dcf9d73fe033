/*
 * Holds one process-wide ITypefaceCache and creates a DefaultTypefaceCache on first read.
 * Replacing the cache purges the current instance first, but only when that instance is exactly a
 * DefaultTypefaceCache and not a subclass.
 */
using Android.Content.Res;
using Android.Graphics;

namespace DRALEVIA.Mobile.Droid
{
    public static class TypefaceCache
    {
        private static ITypefaceCache sharedCache;

        public static ITypefaceCache SharedCache
        {
            get
            {
                if (sharedCache == null)
                {
                    sharedCache = new DefaultTypefaceCache();
                }
                return sharedCache;
            }
            set
            {
                // An exact type match is used, so a subclass of DefaultTypefaceCache is replaced
                // without being purged.
                if (sharedCache != null && sharedCache.GetType() == typeof(DefaultTypefaceCache))
                {
                    ((DefaultTypefaceCache)sharedCache).PurgeCache();
                }

                sharedCache = value;
            }
        }
    }
}
