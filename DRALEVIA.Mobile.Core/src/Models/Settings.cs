/*
 * Exposes app configuration and a few runtime flags as static properties persisted through the
 * Plugin.Settings cross-platform store. Every property uses its own name, via nameof, as its
 * storage key. Each getter returns the given default until a setter has written a value. Defaults
 * are never written back, so an unset key keeps returning its default on each read. Nothing is
 * cached here; every get or set goes straight to the store.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace DRALEVIA.Mobile.Models
{
    public static class Settings
    {
        /// <summary>
        /// Resolves CrossSettings.Current on every access rather than holding a reference, so all
        /// properties use whatever instance the plugin currently exposes.
        /// </summary>
        static ISettings AppSettings => CrossSettings.Current;       

        /// <summary>
        /// Stored under the key "IsMaintenancePagePosted". As with every property here, renaming it
        /// changes the key and makes earlier stored values unreachable.
        /// </summary>
        public static bool IsMaintenancePagePosted
        {
            // default(bool) is false, so the flag reads false until something sets it.
            get => AppSettings.GetValueOrDefault(nameof(IsMaintenancePagePosted), default(bool));
            set => AppSettings.AddOrUpdateValue(nameof(IsMaintenancePagePosted), value);
        }
        /// <summary>
        /// Like the other boolean flags without a custom default, this reads false when never set.
        /// </summary>
        public static bool FromDunningLevelOverlay
        {
            get => AppSettings.GetValueOrDefault(nameof(FromDunningLevelOverlay), default(bool));
            set => AppSettings.AddOrUpdateValue(nameof(FromDunningLevelOverlay), value);
        }
        public static bool ShowAdminOptions
        {
            get => AppSettings.GetValueOrDefault(nameof(ShowAdminOptions), default(bool));
            set => AppSettings.AddOrUpdateValue(nameof(ShowAdminOptions), value);
        }
        /// <summary>
        /// URL settings default to string.Empty rather than null, so code that checks for an unset
        /// value must test for an empty string.
        /// </summary>
        public static string RestBaseUrl
        {
            get => AppSettings.GetValueOrDefault(nameof(RestBaseUrl), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(RestBaseUrl), value);
        }

        /// <summary>
        /// This key is separate from RestBaseUrl; the two are read and written independently.
        /// </summary>
        public static string V2RestBaseUrl
        {
            get => AppSettings.GetValueOrDefault(nameof(V2RestBaseUrl), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(V2RestBaseUrl), value);
        }

        /// <summary>
        /// Unlike most string settings, this falls back to a built-in path instead of an empty
        /// string when never set.
        /// </summary>
        public static string SitecoreNavigationRootPath
        {
            get => AppSettings.GetValueOrDefault(nameof(SitecoreNavigationRootPath), "/sitecore/content/home/mobile");
            set => AppSettings.AddOrUpdateValue(nameof(SitecoreNavigationRootPath), value);
        }
        /// <summary>
        /// The identifier settings in this group default to empty, so an unset one reads as
        /// string.Empty rather than null.
        /// </summary>
        public static string SitecoreNavigationRootId
        {
            get => AppSettings.GetValueOrDefault(nameof(SitecoreNavigationRootId), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(SitecoreNavigationRootId), value);
        }
        public static string SitecoreLoginItemId
        {
            get => AppSettings.GetValueOrDefault(nameof(SitecoreLoginItemId), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(SitecoreLoginItemId), value);
        }
        public static string SitecoreEmergencyNotificationItemId
        {
            get => AppSettings.GetValueOrDefault(nameof(SitecoreEmergencyNotificationItemId), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(SitecoreEmergencyNotificationItemId), value);
        }
        public static string SitecoreMaintenanceItemId
        {
            get => AppSettings.GetValueOrDefault(nameof(SitecoreMaintenanceItemId), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(SitecoreMaintenanceItemId), value);
        }
        public static string SitecoreMobileMediaRootId
        {
            get => AppSettings.GetValueOrDefault(nameof(SitecoreMobileMediaRootId), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(SitecoreMobileMediaRootId), value);
        }
        /// <summary>
        /// Read and written like any other string setting, through the same store and with an empty
        /// default.
        /// </summary>
        public static string SitecoreUserName
        {
            get => AppSettings.GetValueOrDefault(nameof(SitecoreUserName), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(SitecoreUserName), value);
        }
        public static string SitecorePassword
        {
            get => AppSettings.GetValueOrDefault(nameof(SitecorePassword), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(SitecorePassword), value);
        }
        public static string SitecoreShellSite
        {
            get => AppSettings.GetValueOrDefault(nameof(SitecoreShellSite), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(SitecoreShellSite), value);
        }
        /// <summary>
        /// Falls back to "web" when never set. The language and media extension settings below
        /// likewise carry non-empty defaults.
        /// </summary>
        public static string SitecoreDefaultDatabase
        {
            get => AppSettings.GetValueOrDefault(nameof(SitecoreDefaultDatabase), "web");
            set => AppSettings.AddOrUpdateValue(nameof(SitecoreDefaultDatabase), value);
        }
        public static string SitecoreDefaultLanguage
        {
            get => AppSettings.GetValueOrDefault(nameof(SitecoreDefaultLanguage), "en");
            set => AppSettings.AddOrUpdateValue(nameof(SitecoreDefaultLanguage), value);
        }
        public static string SitecoreMediaLibraryRoot
        {
            get => AppSettings.GetValueOrDefault(nameof(SitecoreMediaLibraryRoot), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(SitecoreMediaLibraryRoot), value);
        }
        public static string SitecoreMediaPrefix
        {
            get => AppSettings.GetValueOrDefault(nameof(SitecoreMediaPrefix), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(SitecoreMediaPrefix), value);
        }
        public static string SitecoreDefaultMediaResourceExtension
        {
            get => AppSettings.GetValueOrDefault(nameof(SitecoreDefaultMediaResourceExtension), "ashx");
            set => AppSettings.AddOrUpdateValue(nameof(SitecoreDefaultMediaResourceExtension), value);
        }
        /// <summary>
        /// Integer settings fall back to literal defaults when the key is absent: 10 here and 3 for
        /// LatestDBVersion.
        /// </summary>
        public static int CachingInHours
        {
            get => AppSettings.GetValueOrDefault(nameof(CachingInHours), 10);
            set => AppSettings.AddOrUpdateValue(nameof(CachingInHours), value);
        }
        /// <summary>
        /// Stored as an int. With no stored value the getter yields 3, and a setter can replace it
        /// with any int.
        /// </summary>
        public static int LatestDBVersion
        {
            get => AppSettings.GetValueOrDefault(nameof(LatestDBVersion), 3);
            set => AppSettings.AddOrUpdateValue(nameof(LatestDBVersion), value);
        }
        /// <summary>
        /// The fallback is System.DateTime.Now, evaluated at each read. Until a value is stored,
        /// every read returns the current time of that call rather than a fixed moment.
        /// </summary>
        public static System.DateTime ItemLastUpdated
        {
            get => AppSettings.GetValueOrDefault(nameof(ItemLastUpdated), System.DateTime.Now);
            set => AppSettings.AddOrUpdateValue(nameof(ItemLastUpdated), value);
        }
        /// <summary>
        /// Behaves like ItemLastUpdated: while unset, each read returns the moment of the call.
        /// </summary>
        public static System.DateTime MediaLastUpdated
        {
            get => AppSettings.GetValueOrDefault(nameof(MediaLastUpdated), System.DateTime.Now);
            set => AppSettings.AddOrUpdateValue(nameof(MediaLastUpdated), value);
        }
        public static string AppCenterConnectionString
        {
            get => AppSettings.GetValueOrDefault(nameof(AppCenterConnectionString), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(AppCenterConnectionString), value);
        }
        /// <summary>
        /// TokenizerUrl and PaymetricTokenizerUrl are distinct keys, and each defaults to empty on
        /// its own.
        /// </summary>
        public static string TokenizerUrl
        {
            get => AppSettings.GetValueOrDefault(nameof(TokenizerUrl), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(TokenizerUrl), value);
        }
        public static string PaymetricTokenizerUrl
        {
            get => AppSettings.GetValueOrDefault(nameof(PaymetricTokenizerUrl), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(PaymetricTokenizerUrl), value);
        }
        public static string WebBaseUrl
        {
            get => AppSettings.GetValueOrDefault(nameof(WebBaseUrl), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(WebBaseUrl), value);
        }
        
        public static string CustomerSupportWebUrl
        {
            get => AppSettings.GetValueOrDefault(nameof(CustomerSupportWebUrl), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(CustomerSupportWebUrl), value);
        }
        /// <summary>
        /// Each platform has its own key, and each defaults to empty, so one can be unset while the
        /// other is configured.
        /// </summary>
        public static string RateAppStoreIOSUrl
        {
            get => AppSettings.GetValueOrDefault(nameof(RateAppStoreIOSUrl), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(RateAppStoreIOSUrl), value);
        }
        public static string RateAppStoreAndroidUrl
        {
            get => AppSettings.GetValueOrDefault(nameof(RateAppStoreAndroidUrl), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(RateAppStoreAndroidUrl), value);
        }
        /// <summary>
        /// Holds a single string that this class does not parse; it defaults to empty.
        /// </summary>
        public static string SitecoreItemsConfig
        {
            get => AppSettings.GetValueOrDefault(nameof(SitecoreItemsConfig), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(SitecoreItemsConfig), value);
        }
        /// <summary>
        /// This is the only boolean setting whose default is true, so it reads true until
        /// explicitly set to false.
        /// </summary>
        public static bool IsRunningInRealWorld
        {
            get => AppSettings.GetValueOrDefault(nameof(IsRunningInRealWorld), true);
            set => AppSettings.AddOrUpdateValue(nameof(IsRunningInRealWorld), value);
        }
        public static string Device
        {
            get => AppSettings.GetValueOrDefault(nameof(Device), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(Device), value);
        }
        /// <summary>
        /// Defaults to empty, so before anything is stored it cannot equal any non-empty revision
        /// id.
        /// </summary>
        public static string EmergencyNotificationRevisionId
        {
            get => AppSettings.GetValueOrDefault(nameof(EmergencyNotificationRevisionId), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(EmergencyNotificationRevisionId), value);
        }

        public static string ApplicationName
        {
            get => AppSettings.GetValueOrDefault(nameof(ApplicationName), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(ApplicationName), value);
        }

        public static string EvRegistrationUrl
        {
            get => AppSettings.GetValueOrDefault(nameof(EvRegistrationUrl), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(EvRegistrationUrl), value);
        }

        public static string BankSearchBaseUrl
        {
            get => AppSettings.GetValueOrDefault(nameof(BankSearchBaseUrl), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(BankSearchBaseUrl), value);
        }

        
        /// <summary>
        /// The payment-related settings from here on all default to string.Empty and are read and
        /// written the same way as the URL settings above.
        /// </summary>
        public static string ApplePayMerchantIdentifier
        {
            get => AppSettings.GetValueOrDefault(nameof(ApplePayMerchantIdentifier), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(ApplePayMerchantIdentifier), value);
        }

        public static string GooglePayMerchantId
        {
            get => AppSettings.GetValueOrDefault(nameof(GooglePayMerchantId), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(GooglePayMerchantId), value);
        }

        public static string ChaseServiceUrl
        {
            get => AppSettings.GetValueOrDefault(nameof(ChaseServiceUrl), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(ChaseServiceUrl), value);
        }

        
        public static string ChaseMerchantId
        {
            get => AppSettings.GetValueOrDefault(nameof(ChaseMerchantId), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(ChaseMerchantId), value);
        }

        
        public static string OrbitalUsername
        {
            get => AppSettings.GetValueOrDefault(nameof(OrbitalUsername), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(OrbitalUsername), value);
        }

        
        public static string OrbitalPassword
        {
            get => AppSettings.GetValueOrDefault(nameof(OrbitalPassword), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(OrbitalPassword), value);
        }

        
        /// <summary>
        /// Stored as free text; this property enforces no set of allowed values.
        /// </summary>
        public static string GPayEnvironment
        {
            get => AppSettings.GetValueOrDefault(nameof(GPayEnvironment), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(GPayEnvironment), value);
        }

    }
}
