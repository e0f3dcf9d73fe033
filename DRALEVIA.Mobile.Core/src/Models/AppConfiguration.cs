/*
 * Carries the app's settings as a flat set of auto-properties: feature switches, base addresses
 * for services, web pages and store listings, content item ids and paths, payment merchant
 * identifiers and credential strings. No defaults are set here, so any value not supplied stays
 * null for strings, 0 for numbers and false for booleans, and readers must handle that.
 */
namespace DRALEVIA.Mobile.Models
{
    public class AppConfiguration
    {
        public bool ShowAdminOptions { get; set; }
        public bool RemoteServicesEnabled { get; set; }
        public string ServicesBaseUrl { get; set; }
        public string V2ServicesBaseUrl { get; set; }
        public string TokenizerUrl { get; set; }
        public string PaymetricTokenizerUrl { get; set; }
        public string SitecoreDefaultDatabase { get; set; }
        public string SitecoreDefaultLanguage { get; set; }
        public string SitecoreDefaultUserName { get; set; }
        public string SitecoreDefaultPassword { get; set; }
        public string SitecoreDefaultMediaResourceExtension { get; set; }
        public string SitecoreMediaLibraryRoot { get; set; }
        public string SitecoreMobileMediaRootId { get; set; }
        public string SitecoreLoginItemId { get; set; }
        public string SitecoreEmergencyNotificationItemId { get; set; }
        public string SitecoreMaintenanceItemId { get; set; }
        public string SitecoreMediaPrefix { get; set; }
        public string SitecoreNavigationRootId { get; set; }
        public string SitecoreNavigationRootPath { get; set; }
        public string SitecoreShellSite { get; set; }
        /// <summary>
        /// Whole hours only, so a fractional duration cannot be expressed here.
        /// </summary>
        public int CachingInHours { get; set; }
        public int LatestDBVersion { get; set; }
        public string AppCenterConnectionString { get; set; }
        public string WebBaseUrl { get; set; }
        public string CustomerSupportWebUrl { get; set; }
        public string ApiVersion { get; set; }
        public string ApiKey { get; set; }
        /// <summary>
        /// Both this and TokenCheckIntervalTimeSpan hold durations as text. Turning them into
        /// TimeSpan values, and handling text that does not parse, falls to the code that reads
        /// them.
        /// </summary>
        public string SleepTimeoutTimeSpan { get; set; }
        public string TokenCheckIntervalTimeSpan { get; set; }
        public string RateAppStoreIOSUrl { get; set; }
        public string RateAppStoreAndroidUrl { get; set; }
        public string SitecoreItemsConfig { get; set; }
        public bool IsRunningInRealWorld { get; set; }
        public string EvRegistrationUrl { get; set; }
        public string BankSearchBaseUrl { get; set; }
        public string ApplePayMerchantIdentifier { get; set; }
        public string GooglePayMerchantId { get; set; }
        public string ChaseServiceUrl { get; set; }
        public string ChaseMerchantId { get; set; }
        public string OrbitalUsername { get; set; }
        public string OrbitalPassword { get; set; }
        public string GPayEnvironment { get; set; }
    }
}
