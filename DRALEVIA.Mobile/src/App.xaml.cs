/*
 * Starts the Prism and Xamarin.Forms application and keeps it in step with server state. The
 * constructor starts App Center analytics and crash reporting. OnInitialized registers the
 * Syncfusion license, copies configuration values into the shared HTTP client defaults and the
 * static Settings, and opens the login page. It then refreshes CMS content in the background, but
 * only once the local SQLite database has been brought to the configured schema version.
 * Configuration and the API services are resolved from the container on every access. On resume,
 * the server is asked whether the ticket has expired, and the user is sent back to login when it
 * has or when the check fails.
 */
using Microsoft.Extensions.Configuration;
using Syncfusion.Licensing;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Core.DependencyServices;
using DRALEVIA.Mobile.Core.Unity;
using DRALEVIA.Mobile.Core.Views;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.Views;
using Unity;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism;
using Prism.Ioc;
using Prism.Unity;
using DRALEVIA.Mobile.Core.Extensions;
using DRALEVIA.Mobile.Core.DataServices;
using Settings = DRALEVIA.Mobile.Models.Settings;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Mobile.ViewModels;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System.Reactive.Linq;

namespace DRALEVIA.Mobile
{
    /// <summary>
    /// Main App class
    /// </summary>
    public partial class App : PrismApplication
    {
        /// <summary>
        /// Static backing field for ExecutionCorrelation, so every App instance shares one value;
        /// nothing in this class assigns it.
        /// </summary>
        private static string executionCorrelation;

        /// <summary>
        /// Constructor for main App class
        /// </summary>
        /// <param name="initializer">IPlatformInitializer</param>
        public App(IPlatformInitializer initializer = null) : base(initializer)
        {
            // Configuration is resolved from the Prism container, so a Models.Configuration
            // registration must already be in place when this constructor body runs.
            AppCenter.Start(Configuration.AppConfiguration.AppCenterConnectionString, typeof(Analytics), typeof(Crashes));
            VersionTracking.Track();
        }
        /// <summary>
        /// Method that returns Configuration
        /// </summary>
        public Models.Configuration Configuration => Container.Resolve<Models.Configuration>();
        /// <summary>
        /// Method that returns UserService
        /// </summary>
        public IUserApi UserService => Container.Resolve<IUserApi>();
        /// <summary>
        /// Method that returns SitecoreService
        /// </summary>
        public ISitecoreApi SitecoreService => Container.Resolve<ISitecoreApi>();
        /// <summary>
        /// Method that returns Sitecore configuration
        /// </summary>
        public ISitecoreService SitecoreConfigurationService => Container.Resolve<ISitecoreService>();


        /// <summary>
        /// Method that runs when app starts
        /// </summary>
        protected override void OnStart()
        {
            // Adds nothing to the base start handling; all startup work is done in OnInitialized.
            base.OnStart();
        }
        /// <summary>
        /// Method that runs when the app sleeps
        /// </summary>
        protected override void OnSleep()
        {
            // Adds nothing to the base sleep handling; no state is saved when the app goes to the
            // background.
            base.OnSleep();
        }
        /// <summary>
        /// Method that runs when app resumes
        /// </summary>
        protected override async void OnResume()
        {

            // Any exception from the checks below sends the user to the plain login page, without
            // the biometric query flag.
            try
            {
                // Returning here leaves the method early, so base.OnResume is skipped while the
                // login page is showing.
                if (IsLoginPage)
                    return;

                // PrismApplicationBase.Current is the running application, which the page-state
                // extension methods inspect.
                var page = PrismApplicationBase.Current;
                // The maintenance page takes priority, so the token is not checked and no
                // navigation happens while it is displayed.
                var isMaintenanceShowing = page.IsMaintenanceShowing();
                if (isMaintenanceShowing)
                    return;


                // The absolute path replaces the whole navigation stack, and
                // AutoCheckBiometric=true is passed to the login page as a navigation parameter.
                if (await IsTokenExpiredAsync())
                    await NavigationService.NavigateAsync("/LoginPage?AutoCheckBiometric=true");
            }
            catch (Exception ex)
            {
                // Fallback navigation used when any step of the resume check throws.
                await NavigationService.NavigateAsync("/LoginPage");
            }

            // Reached only when neither the login nor the maintenance guard returned early.
            base.OnResume();
        }

        /// <summary>
        /// Sets the static default configuration of the generated API client, so every client built
        /// on Configuration.Default uses these base paths and headers.
        /// </summary>
        private void InitializeHttpClientDefaults()
        {
            DRALEVIA.Services.Client.Client.Configuration.Default.BasePath = Configuration.AppConfiguration.ServicesBaseUrl;
            DRALEVIA.Services.Client.Client.Configuration.Default.V2BasePath = Configuration.AppConfiguration.V2ServicesBaseUrl;
            // The api-version and ClientAuthorization headers are attached as defaults rather than
            // per call.
            DRALEVIA.Services.Client.Client.Configuration.Default.AddDefaultHeader("api-version", Configuration.AppConfiguration.ApiVersion);
            DRALEVIA.Services.Client.Client.Configuration.Default.AddDefaultHeader("ClientAuthorization", Configuration.AppConfiguration.ApiKey);
            bool adminOptions = Configuration.AppConfiguration.ShowAdminOptions;
            // When the admin option is off, the IsAdminClient header is never added and IsAdmin
            // keeps its default of false.
            if (adminOptions)
            {
                DRALEVIA.Services.Client.Client.Configuration.Default.AddDefaultHeader("IsAdminClient", "true");
                IsAdmin = true;
            }
        }

        /// <summary>
        /// Copies configuration into the static Settings used elsewhere; it must run before
        /// RefreshSitecore, which reads SitecoreDefaultLanguage and LatestDBVersion from Settings.
        /// </summary>
        private void InitializePlatformConfigurationSettings()
        {
            Settings.ShowAdminOptions = Configuration.AppConfiguration.ShowAdminOptions;
            Settings.RestBaseUrl = Configuration.AppConfiguration.ServicesBaseUrl;
            Settings.V2RestBaseUrl = Configuration.AppConfiguration.V2ServicesBaseUrl;
            Settings.SitecoreDefaultDatabase = Configuration.AppConfiguration.SitecoreDefaultDatabase;
            Settings.SitecoreDefaultLanguage = Configuration.AppConfiguration.SitecoreDefaultLanguage;
            Settings.SitecoreDefaultMediaResourceExtension = Configuration.AppConfiguration.SitecoreDefaultMediaResourceExtension;
            Settings.SitecoreMediaLibraryRoot = Configuration.AppConfiguration.SitecoreMediaLibraryRoot;
            Settings.SitecoreMediaPrefix = Configuration.AppConfiguration.SitecoreMediaPrefix;
            Settings.SitecoreNavigationRootPath = Configuration.AppConfiguration.SitecoreNavigationRootPath;
            Settings.SitecoreNavigationRootId = Configuration.AppConfiguration.SitecoreNavigationRootId;
            Settings.SitecoreMobileMediaRootId = Configuration.AppConfiguration.SitecoreMobileMediaRootId;
            Settings.SitecoreLoginItemId = Configuration.AppConfiguration.SitecoreLoginItemId;
            Settings.SitecoreEmergencyNotificationItemId = Configuration.AppConfiguration.SitecoreEmergencyNotificationItemId;
            Settings.SitecoreMaintenanceItemId = Configuration.AppConfiguration.SitecoreMaintenanceItemId;
            Settings.SitecoreShellSite = Configuration.AppConfiguration.SitecoreShellSite;
            Settings.CachingInHours = Configuration.AppConfiguration.CachingInHours;
            Settings.SitecoreUserName = Configuration.AppConfiguration.SitecoreDefaultUserName;
            Settings.SitecorePassword = Configuration.AppConfiguration.SitecoreDefaultPassword;
            Settings.AppCenterConnectionString = Configuration.AppConfiguration.AppCenterConnectionString;
            Settings.TokenizerUrl = Configuration.AppConfiguration.TokenizerUrl;
            Settings.PaymetricTokenizerUrl = Configuration.AppConfiguration.PaymetricTokenizerUrl;
            Settings.WebBaseUrl = Configuration.AppConfiguration.WebBaseUrl;
            Settings.CustomerSupportWebUrl = Configuration.AppConfiguration.CustomerSupportWebUrl;
            Settings.RateAppStoreIOSUrl = Configuration.AppConfiguration.RateAppStoreIOSUrl;
            Settings.RateAppStoreAndroidUrl = Configuration.AppConfiguration.RateAppStoreAndroidUrl;
            Settings.SitecoreItemsConfig = Configuration.AppConfiguration.SitecoreItemsConfig;
            Settings.IsRunningInRealWorld = Configuration.AppConfiguration.IsRunningInRealWorld;
            // These two flags are reset to false on each initialization and are not taken from
            // configuration.
            Settings.IsMaintenancePagePosted = false;
            Settings.FromDunningLevelOverlay = false;
            // Device is the one value taken from the platform configuration rather than the app
            // configuration.
            Settings.Device = Configuration.PlatformConfiguration.Device;
            Settings.LatestDBVersion = Configuration.AppConfiguration.LatestDBVersion;
            // ApplicationName comes from Xamarin.Essentials AppInfo, not from the configuration
            // file.
            Settings.ApplicationName = AppInfo.Name;
            Settings.EvRegistrationUrl = Configuration.AppConfiguration.EvRegistrationUrl;
            Settings.BankSearchBaseUrl = Configuration.AppConfiguration.BankSearchBaseUrl;
            Settings.ApplePayMerchantIdentifier = Configuration.AppConfiguration.ApplePayMerchantIdentifier;
            Settings.GooglePayMerchantId = Configuration.AppConfiguration.GooglePayMerchantId;
            Settings.ChaseServiceUrl = Configuration.AppConfiguration.ChaseServiceUrl;
            Settings.ChaseMerchantId = Configuration.AppConfiguration.ChaseMerchantId;
            Settings.OrbitalUsername = Configuration.AppConfiguration.OrbitalUsername;
            Settings.OrbitalPassword = Configuration.AppConfiguration.OrbitalPassword;
            Settings.GPayEnvironment = Configuration.AppConfiguration.GPayEnvironment;
        }
        /// <summary>
        /// Method that runs once app has been initialized
        /// </summary>
        protected override async void OnInitialized()
        {
            // The license is registered before InitializeComponent, which may create Syncfusion
            // controls.
            SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
            InitializeComponent();
            // HTTP defaults and Settings are filled before any navigation, so the login page
            // starts with both in place.
            InitializeHttpClientDefaults();
            InitializePlatformConfigurationSettings();
            // The login page is opened first, and the content refresh waits for that navigation to
            // complete.
            await NavigationService.NavigateAsync("/LoginPage?AutoCheckBiometric=true");
            // Runs the refresh on a thread-pool thread; OnInitialized is async void, so its caller
            // never waits for this.
            await Task.Run(async () =>
    {
        await RefreshSitecore();
    });
        }

        /// <summary>
        /// Catches every exception so a failed background refresh never escapes the Task.Run in
        /// OnInitialized; failures are only reported to App Center.
        /// </summary>
        private async Task RefreshSitecore()
        {
            try
            {
                await RequestContentAsync(Settings.SitecoreDefaultLanguage);
            }
            catch (Exception ex)
            {
                // Only an HttpRequestException that wraps a WebException gets the detailed report
                // with message and status.
                if (ex is HttpRequestException httpRequestException && httpRequestException?.InnerException is WebException webException)
                {
                    Dictionary<string, string> errorParams = new Dictionary<string, string>
                    {
                        ["Message"] = webException.Message,
                        ["Exception Status"] = webException.Status.ToString()
                    };

                    // The five connectivity statuses below also raise a Connection_Failure
                    // analytics event; other statuses produce only the crash report.
                    switch (webException.Status)
                    {
                        case WebExceptionStatus.NameResolutionFailure:
                        case WebExceptionStatus.ConnectFailure:
                        case WebExceptionStatus.SendFailure:
                        case WebExceptionStatus.ConnectionClosed:
                        case WebExceptionStatus.Timeout:
                            // Each parameter value is capped at 120 characters and null becomes
                            // empty, so a 200-character message is sent as its first 120
                            // characters.
                            Analytics.TrackEvent("Connection_Failure", errorParams.ToDictionary(d => d.Key, d => d.Value != null ? (d.Value?.Length > 120 ? d.Value.Substring(0, 120) : d.Value) : string.Empty));
                            break;
                    }
                    // The error report carries the same parameters, untruncated, whatever the
                    // status was.
                    Crashes.TrackError(webException, errorParams);
                }
                else
                {
                    // Any other exception is reported without extra parameters.
                    Crashes.TrackError(ex);
                }
            }
        }

        /// <summary>
        /// Content is refreshed and completion is announced only when CheckDatabaseVersion returns
        /// true; otherwise nothing happens.
        /// </summary>
        private async Task RequestContentAsync(string language)
        {
            if (CheckDatabaseVersion())
            {
                await SitecoreConfigurationService.RefreshSitecoreContent(language);
                // Broadcasts SitecoreSyncCompleted with the app's Id as a string sender, so
                // subscribers must listen using the string sender type.
                MessagingCenter.Send(this.Id.ToString(), "SitecoreSyncCompleted");
            }
        }

        /// <summary>
        /// Check the current DBVersion
        /// </summary>
        /// <returns>bool</returns>
        private bool CheckDatabaseVersion()
        {
            // A null or whitespace path makes the check fail, and the content refresh is skipped.
            string dbPath = DependencyService.Get<ISQLiteDb>().GetDbPath();
            if (string.IsNullOrWhiteSpace(dbPath))
            {
                return false;
            }
            SQLiteConnection db = new SQLiteConnection(dbPath);
            int dbVersion = db.ExecuteScalar<int>("PRAGMA user_version");
            db.Close();

            // The file is replaced only when the stored version is lower. With LatestDBVersion 5
            // and stored 3, it is overwritten, set to 5, re-read as 5, and the method returns
            // true.
            if (Settings.LatestDBVersion > dbVersion)
            {
                DependencyService.Get<ISQLiteDb>().OverwriteDb();

                db = new SQLiteConnection(dbPath);
                db.ExecuteScalar<int>("PRAGMA user_version = " + Settings.LatestDBVersion);
                // The version is read back so the return value reflects what the file actually
                // holds after the write.
                dbVersion = db.ExecuteScalar<int>("PRAGMA user_version");
                db.Close();
            }

            // A stored version higher than LatestDBVersion is left untouched, so a stored 6
            // against 5 returns false.
            return dbVersion.Equals(Settings.LatestDBVersion);
        }

        /// <summary>
        /// Register the pages to navigate to
        /// </summary>
        /// <param name="containerRegistry">IContainerRegistry</param>
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Nothing is registered directly here; when a Unity container is available, the added
            // extension is the only registration step in this method.
            var container = containerRegistry.GetContainer();
            if (container != null)
            {
                container.AddExtension(new ContainerBuilderInitializerExtension());
            }
        }


        /// <summary>
        /// Method to check if the login page is showing
        /// </summary>
        /// <returns>Bool</returns>
        public bool IsLoginPage
        {
            get
            {
                // Delegates to the IsLoginShowing extension on the current application.
                var page = PrismApplicationBase.Current;
                return page.IsLoginShowing();
            }
        }

        /// <summary>
        /// Method to check if the maintenance page is showing
        /// </summary>
        /// <returns>Bool</returns>
        public bool IsMaintenancePage
        {
            get
            {
                // Delegates to the IsMaintenanceShowing extension on the current application.
                var page = PrismApplicationBase.Current;
                return page.IsMaintenanceShowing();
            }
        }

        /// <summary>
        /// Flag to check if it's an admin client
        /// </summary>

        public bool IsAdmin { get; set; }

        /// <summary>
        /// Property holding the ExecutionCorrelation value
        /// </summary>
        public static string ExecutionCorrelation
        {
            // Reads and writes the static field, so the value is global to the process rather than
            // tied to one App instance.
            get { return executionCorrelation; }
            set { executionCorrelation = value; }
        }

        /// <summary>
        /// Method to check if token has expired
        /// </summary>
        /// <returns>Bool</returns>
        private async Task<bool> IsTokenExpiredAsync()
        {
            // Starts as true, so a null response or any exception counts as expired.
            var tokenExpired = true;
            try
            {
                var statusResponse = await UserService.UserIsAuthorizationTicketExpiredAsync();
                if (statusResponse != null)
                {
                    // Success from the ticket-expired call is used directly as the expired flag; a
                    // null Success also counts as expired.
                    tokenExpired = statusResponse.Success ?? true;
                }
            }
            catch (Exception ex)
            {
                // The error is reported and swallowed; tokenExpired stays true, so OnResume sends
                // the user to login.
                Crashes.TrackError(ex);
            }
            return tokenExpired;
        }

    }
}
