/*
 * Exposes the current thread's culture and UI culture through ICultureInfo, so reads and writes
 * affect only the thread that makes them.
 */
using System.Globalization;
using System.Threading;
using DRALEVIA.Mobile.Interfaces;

namespace DRALEVIA.Mobile.Droid.DependencyService
{
    public class PlatformCultureInfo : ICultureInfo
    {
        public CultureInfo CurrentCulture
        {
            get => Thread.CurrentThread.CurrentCulture;
            set => Thread.CurrentThread.CurrentCulture = value;
        }

        public CultureInfo CurrentUICulture
        {
            get => Thread.CurrentThread.CurrentUICulture;
            set => Thread.CurrentThread.CurrentUICulture = value;
        }
    }
}
