// Stand-in for Syncfusion's licence registration (Syncfusion.Licensing): keeps the key the app
// registers; it makes no key and checks nothing.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        private static string licenseKey;

        public static void RegisterLicense(string licenseKey)
        {
            SyncfusionLicenseProvider.licenseKey = licenseKey;
        }
    }
}
