// Stand-in for the Android host's entry (SplashActivity starting MainActivity): starts the app and runs its UI thread until Ctrl+C.
using System;

namespace DRALEVIA.Mobile.Host
{
    public static class Program
    {
        public static void Main()
        {
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                HostPlatform.Stop();
            };
            HostPlatform.Start();
            HostPlatform.WaitUntilStopped();
        }
    }
}
