/*
 * Runs the sign-in screen. It restores the saved account, loads page content, checks for
 * maintenance mode and for a required app update, and then signs the user in, either with a typed
 * user name and password or with the device's fingerprint or face check. OnViewLoaded restores the
 * stored account's flags and waits for the content-sync message, or for a static flag that an
 * earlier message set, before InitializePage works out whether biometric sign-in is ready and
 * calls CheckAppVersion. CheckAppVersion sets LoginPageChecksCompleted. A subscription on that
 * flag toggles the loading indicator, checks maintenance mode and shows any biometric prompt that
 * was asked for earlier. Both sign-in paths log success or failure events, may update the stored
 * account and then navigate onward.
 */
using Prism.Common;
using Prism.Navigation;
using ReactiveUI;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Prism.Services;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.Crypto;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Helpers;
using DRALEVIA.Mobile.Core.Managers;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Core.Resources;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Mobile.ViewModels.Helpers;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using XamarinAccount = Xamarin.Auth.Account;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Holds the sign-in form and the biometric flags in bindable properties. IsBiometricLoginReady
    /// is derived from four of those flags, both in InitializePage and whenever
    /// IsBiometricAuthenticationEnabled changes.
    /// </summary>
    public class LoginViewModel : BaseViewModel, INavigationAware, INavigatedAware
    {
        private readonly IAuthenticatorService authService;
        private readonly ICredentialStoreService credentialService;
        private readonly ISitecoreApi sitecoreApiService;
        private readonly IAnalyticsTracker analyticsTracker;
        private readonly IUserProfileService profileService;
        /// <summary>
        /// Set to true only while LoginCommand's body runs, and read by that command's can-execute
        /// condition.
        /// </summary>
        private bool isLoginExec;
        /// <summary>
        /// Stays false until CheckAppVersion passes. Until it turns true, the constructor's
        /// subscription keeps the loading indicator shown and holds back any requested biometric
        /// prompt.
        /// </summary>
        private bool loginPageChecksCompleted = false;
        private string fallbackMessage = string.Empty;
        private string enableBiometricLoginLabelText;
        /// <summary>
        /// Default icon. InitializePage swaps it for the face icon when the device reports face
        /// authentication.
        /// </summary>
        private string biometricIconImageSource = "touchid_icon.png";
        private bool showGenericMessage;
        private string userName = string.Empty;
        private byte[] logoImageData;
        private string password = string.Empty;
        /// <summary>
        /// Records a biometric prompt that was asked for before the page checks finished. The
        /// LoginPageChecksCompleted subscription clears it and then shows the prompt.
        /// </summary>
        private bool biometricLoginPending = false;
        private bool biometricLoginReady = false;
        private bool biometricEnrollmentCompleted = false;
        private bool biometricAuthenticationEnabled = false;
        private bool biometricCredentialAvailable = false;
        private bool rememberUserEnabled = false;
        private GridLength headerHeight;
        private bool biometricAuthenticationSupported = false;
        /// <summary>
        /// Static, so it outlives this view model. Once any instance has received the content-sync
        /// message, later login pages initialize at once in OnViewLoaded instead of waiting for it.
        /// </summary>
        private static bool sitecoreSyncCompleted;

        // Used by LoginPage (DRALEVIA.Mobile): a view model without services, for showing the loading indicator.
        public LoginViewModel()
        {
        }

        /// <summary>
        /// True while the page offers the biometric sign-in (IsBiometricLoginReady).
        /// </summary>
        public bool FingerPrintVisibility => IsBiometricLoginReady;

        /// <summary>
        /// Goes back from the biometric sign-in to the normal sign-in form.
        /// </summary>
        public void OnGoToLoginPage() => IsBiometricLoginReady = false;

        /// <summary>
        /// Shows the loading indicator with the message.
        /// </summary>
        public void ShowLoadingIndicator(string message)
        {
            Acr.UserDialogs.UserDialogs.Instance.Loading(message);
        }

        /// <summary>
        /// The analytics tracker and the profile service are resolved from DependencyService rather
        /// than passed in. All commands and reactive subscriptions are wired here, before any page
        /// event.
        /// </summary>
        public LoginViewModel(INavigationService navigationService,
			IAuthenticatorService authService,
			ISitecoreService sitecoreService,
			ICredentialStoreService credentialService,
			ISitecoreApi sitecoreapiService) : base(sitecoreService, navigationService)
        {
            this.authService = authService;
            this.credentialService = credentialService;
            this.sitecoreApiService = sitecoreapiService;
            this.analyticsTracker = DependencyService.Get<IAnalyticsTracker>();
            this.profileService = DependencyService.Get<IUserProfileService>();

            DisplayBiometricLoginPromptCommand = new CustomDelegateCommand(OnDisplayBiometricLoginPrompt);
            ForgotPasswordCommand = new CustomDelegateCommand(ForgotPassword);
            ForgotUsernameCommand = new CustomDelegateCommand(ForgotUsername);
            RegisterCommand = new CustomDelegateCommand(Register);
            // Toggling raises a change of IsBiometricAuthenticationEnabled, which
            // OnPropertyChanged turns into a fresh IsBiometricLoginReady value.
            TapBiometricCommand = new CustomDelegateCommand(() =>
            {
                IsBiometricAuthenticationEnabled = !IsBiometricAuthenticationEnabled;
            });
            TapRememberUserCommand = new CustomDelegateCommand(() =>
            {
                RememberUserEnabled = !RememberUserEnabled;
            });

            // Sign-in is allowed only with a non-empty user name and password and no attempt in
            // progress. For example, "jdoe" with an empty password keeps the command disabled. A
            // user name made only of spaces passes this check and is trimmed later.
            var canExecute = this?.WhenAnyValue(
                    x => x.UserName,
                    x => x.Password,
                    x => x.isLoginExec,
                    (user, pass, le) => !string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(pass) && !le);

            // The flag is set around the awaited attempt. ReactiveCommand itself also reports that
            // it cannot execute while its task runs.
            LoginCommand = ReactiveCommand.CreateFromTask(async () =>
            {
                isLoginExec = true;
                await HandleLoginAttemptAsync();
                isLoginExec = false;
            }, canExecute);

            // WhenAnyValue also emits the current value when subscribed, so this runs once with
            // false at construction and again each time the flag changes. Every run checks
            // maintenance mode first and stops there when the maintenance page was opened.
            this.WhenAnyValue(x => x.LoginPageChecksCompleted)?.Subscribe(async display =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Shows the loading indicator while the checks are pending and hides it once
                    // they are done. The UI call goes through the main thread.
                    DialogService?.ToggleLoading(!display);
                });

                bool activeMaintenance = await CheckMaintenanceStatusAsync();

                if (activeMaintenance)
                    return;

                if (display)
                {
                    // Clearing the pending flag before showing the prompt means a prompt requested
                    // early is shown only once.
                    if (IsBiometricLoginPending)
                    {
                        IsBiometricLoginPending = false;
                        DisplayBiometricLoginPrompt();
                    }
                }
            });

            // For example, a screen 360 units wide counts as small and gets a 28-unit header,
            // while a 390 by 844 screen gets 36.
            HeaderHeight = IsSmallScreen ? new GridLength(28, GridUnitType.Absolute) : new GridLength(36, GridUnitType.Absolute);
        }

        public bool LoginPageChecksCompleted
        {
            get { return loginPageChecksCompleted; }
            set { SetProperty(ref loginPageChecksCompleted, value); }
        }

        public string FallbackMessage
        {
            get { return fallbackMessage; }
            set { SetProperty(ref fallbackMessage, value); }
        }

        /// <summary>
        /// Set in InitializePage when biometrics are supported, and logged with a successful
        /// biometric sign-in.
        /// </summary>
        public Plugin.Fingerprint.Abstractions.AuthenticationType AuthenticationType { get; private set; }

        public string EnableBiometricAuthenticationLabelText
        {
            get { return enableBiometricLoginLabelText; }
            set { SetProperty(ref enableBiometricLoginLabelText, value); }
        }

        /// <summary>
        /// Width in device-independent units, that is, pixels divided by density; 1080 pixels at
        /// density 3 gives 360. These static values are computed once, when the class is first
        /// used.
        /// </summary>
        public static double ScreenWidth { get; } = DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density;
        public static double ScreenHeight { get; } = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
        /// <summary>
        /// One dimension at or below its limit is enough, so a screen 390 wide and 670 high is
        /// still small.
        /// </summary>
        public static bool IsSmallScreen { get; } = (ScreenWidth <= 380 || ScreenHeight <= 670);

        public string BiometricPromptIconImageSource
        {
            get { return biometricIconImageSource; }
            set { SetProperty(ref biometricIconImageSource, value); }
        }

        public bool ShowGenericMessage
        {
            get { return showGenericMessage; }
            set { SetProperty(ref showGenericMessage, value); }
        }

        public string UserName
        {
            get { return userName; }
            set { SetProperty(ref userName, value); }
        }

        public byte[] Logo
        {
            get { return logoImageData; }
            set { SetProperty(ref logoImageData, value); }
        }

        public string Password
        {
            get { return password; }
            set { SetProperty(ref password, value); }
        }

        public bool HasValidCredentials => userName.HasValue() && password.HasValue();

        public bool IsBiometricLoginPending
        {
            get { return biometricLoginPending; }
            set { SetProperty(ref biometricLoginPending, value); }
        }

        public bool IsBiometricLoginReady
        {
            get { return biometricLoginReady; }
            set { SetProperty(ref biometricLoginReady, value); }
        }

        public bool IsBiometricEnrollmentCompleted
        {
            get { return biometricEnrollmentCompleted; }
            set { SetProperty(ref biometricEnrollmentCompleted, value); }
        }

        public bool IsBiometricAuthenticationEnabled
        {
            get { return biometricAuthenticationEnabled; }
            set { SetProperty(ref biometricAuthenticationEnabled, value); }
        }

        public bool IsBiometricCredentialAvailable
        {
            get { return biometricCredentialAvailable; }
            set { SetProperty(ref biometricCredentialAvailable, value); }
        }

        public bool RememberUserEnabled
        {
            get { return rememberUserEnabled; }
            set { SetProperty(ref rememberUserEnabled, value); }
        }

        public GridLength HeaderHeight
        {
            get { return headerHeight; }
            set { SetProperty(ref headerHeight, value); }
        }

        public bool IsBiometricAuthenticationSupported {
            get { return biometricAuthenticationSupported; }
            set { SetProperty(ref biometricAuthenticationSupported, value); }
        }

        /// <summary>
        /// Both flags are read from the stored account in OnViewLoaded and passed to
        /// AuthenticateAndCacheAsync on each typed sign-in.
        /// </summary>
        bool IsMultiUserWelcomeComplete { get; set; }

        bool IsAppTourDismissed { get; set; }

        public CustomDelegateCommand DisplayBiometricLoginPromptCommand { get; set; }

        public CustomDelegateCommand PageAppearingCommand { get; set; }

        public IReactiveCommand LoginCommand { get; }

        public CustomDelegateCommand TapRememberUserCommand { get; set; }

        public CustomDelegateCommand TapBiometricCommand { get; set; }

        public CustomDelegateCommand ForgotPasswordCommand { get; set; }

        public CustomDelegateCommand ForgotUsernameCommand { get; set; }

        public CustomDelegateCommand RegisterCommand { get; set; }

        public CustomDelegateCommand IsCheckedCommand { get; set; }

        /// <summary>
        /// Shows the biometric prompt now if the page checks are done. Otherwise it queues the
        /// request in IsBiometricLoginPending for the LoginPageChecksCompleted subscription to
        /// replay.
        /// </summary>
        private void OnDisplayBiometricLoginPrompt()
        {
            if (LoginPageChecksCompleted)
            {
                DisplayBiometricLoginPrompt();
            }
            else
            {
                IsBiometricLoginPending = true;
            }
        }

        /// <summary>
        /// Asks the content API whether maintenance is posted. True means the maintenance page was
        /// opened. A null result or a null response counts as no maintenance.
        /// </summary>
        private async Task<bool> CheckMaintenanceStatusAsync()
        {
            var result = sitecoreApiService.Call(api => api.SitecoreCheckForMaintenanceModeAndRedirect());

            if (result != null && result.Response != null)
            {
                // A missing IsMaintenancePosted value is treated as false.
                bool activeMaintenance = result.Response.IsMaintenancePosted.GetValueOrDefault(false);

                if (activeMaintenance)
                {
                    // The maintenance type and release date travel as query values of an absolute
                    // route; in Prism, a leading slash starts a fresh navigation stack.
                    await NavigateAsync($"/MaintenancePage?Type={result.Response.MaintenanceType}&ReleaseDate={result.Response.ReleaseMaintenanceDate}");
                }

                return activeMaintenance;
            }

            return false;
        }

        /// <summary>
        /// Returns at once unless biometric sign-in is ready, so callers can request it freely. The
        /// prompt itself runs on the main thread.
        /// </summary>
        private void DisplayBiometricLoginPrompt()
        {
            if (!IsBiometricLoginReady)
            {
                return;
            }

            Device.BeginInvokeOnMainThread(async () =>
            {
                // Title, reason and description come from the loaded content item, with built-in
                // defaults. The initializer sets Title again from the same key that the
                // constructor used.
                var request = new FingerprintRequestConfiguration(
                    CurrentItem.GetValueOrDefault("FingerprintTitle", "Sign in to DRALEVIA Energy"),
                    CurrentItem.GetValueOrDefault("FingerprintMessage", "Log on to view your accounts"))
                {
                    Title = CurrentItem.GetValueOrDefault("FingerprintTitle", "Sign in to DRALEVIA Energy"),
                    Description = CurrentItem.GetValueOrDefault("FingerprintDescription", "Use your fingerprint to sign in to your DRALEVIA Energy account. Disable Touch Sensor under Profile")
                };

                // A cancelled or failed scan returns a result whose Authenticated is false and
                // goes to the else branch. Only a passed scan goes on to the stored-account
                // sign-in.
                var result = await Plugin.Fingerprint.CrossFingerprint.Current.AuthenticateAsync(request);

                if (result != null && result.Authenticated)
                {
                    await PerformBusyActionAsync(AuthenticateWithBiometricsAsync);
                }
                else
                {
                    // When the plugin returned no result, the error message and status are logged
                    // as null entries.
                    UserProperty = new Dictionary<string, string>
                    {
                        ["Message"] = result?.ErrorMessage,
                        ["Biometric Status"] = result?.Status.ToString()
                    };

                    ExceptionsManager.RecordEvent("Login_Failure", this);
                    ExceptionsManager.RecordEvent("Login_Biometric_Failure", this);
                }
            });
        }

        /// <summary>
        /// Signs in with the account kept on the device, once the scan has passed.
        /// </summary>
        private async Task AuthenticateWithBiometricsAsync()
        {
            LocalAccount deviceAccount = await credentialService.FindAccountAsync();
            AppEnums.AuthenticationEnum callStatus = await authService.AuthenticateCachedUserAsync(deviceAccount?.UserName, true);

            // Success requires both a stored account and a Success status from the cached-user
            // call; any other status records a biometric failure. With no stored account, the
            // cached-user call finds none and reports a service error.
            if (deviceAccount != null && callStatus == AppEnums.AuthenticationEnum.LoginSuccess)
            {
                // Marks the stored account as enrolled. The save below is skipped if SetProperty
                // returns null.
                LocalAccount updatedAccount = deviceAccount.SetProperty(AccountProperty.BiometricEnrollmentCompleted, true);
                UserProperty = new Dictionary<string, string> { ["User Name"] = userName, ["Authentication Type"] = AuthenticationType.ToString() };
                SendContactKey();
                ExceptionsManager.RecordEvent("Login_Success", this);
                ExceptionsManager.RecordEvent("Login_Biometric_Success", this);

                if (updatedAccount != null)
                {
                    // A failed save is logged but does not stop the sign-in, so the user still
                    // reaches the dashboard.
                    try
                    {
                        await credentialService.SaveAsync(updatedAccount);
                    }
                    catch (Exception saveError)
                    {
                        ExceptionsManager.RecordException(this, saveError);
                    }
                }

                await NavigateAsync("AccountDashboardPage", true);
            }
            else
            {
                UserProperty = new Dictionary<string, string> { ["Authentication Status"] = callStatus.ToString() };
                ExceptionsManager.RecordEvent("Login_Failure", this);
                ExceptionsManager.RecordEvent("Login_Biometric_Failure", this);

                // Only these two statuses show an alert. Any other failure status is logged
                // silently, and the user stays on the page.
                if (callStatus == AppEnums.AuthenticationEnum.ServiceError)
                {
                    await AlertAsync("Error",
                        "There was a problem loading your account. Please try again, or give us a call at (555) 010-0100 for help with your MyAccount.",
                        "Close");
                }
                else if (callStatus == AppEnums.AuthenticationEnum.AuthenticationError)
                {
                    await AlertAsync("Password Required",
                    "Please enter your username and password manually to continue.",
                    "Close");
                }
            }
        }

        /// <summary>
        /// Handles a typed sign-in. The user name is trimmed, but the password is passed exactly as
        /// entered, together with the biometric, remember-user, welcome and tour flags. The
        /// returned status picks one of three paths. The two failure statuses and an
        /// ApplicationException clear the password; any other exception leaves the form as it is.
        /// </summary>
        private async Task HandleLoginAttemptAsync()
        {
            await PerformBusyActionAsync(async () =>
            {
                try
                {
                    var authResponse = await authService.AuthenticateAndCacheAsync(
                        userName.Trim(), password, biometricAuthenticationEnabled, rememberUserEnabled, IsMultiUserWelcomeComplete, IsAppTourDismissed, string.Empty);

                    if (authResponse == AppEnums.AuthenticationEnum.AuthenticationError)
                    {
                        await AlertAsync("Invalid Credentials",
                            "The user name or password you entered was incorrect.",
                            "Close");
                        UserProperty = new Dictionary<string, string>
                        {
                            ["Message"] = "The user name or password was incorrect"
                        };
                        ExceptionsManager.RecordEvent("Login_Failure", this);
                        // Clears the password, and the user name too unless remember-user is on.
                        // With remember-user off, both fields become empty.
                        ClearCredentials(rememberUserEnabled);
                    }
                    else if (authResponse == AppEnums.AuthenticationEnum.ServiceError)
                    {
                        await AlertAsync("Something went wrong!",
                            "Please try again.",
                            "Close");
                        UserProperty = new Dictionary<string, string>
                        {
                            ["Failure reason"] = "Service error occurred in SetCurrentProfile or GetBP"
                        };
                        ExceptionsManager.RecordEvent("Login_Failure", this);
                        ClearCredentials(rememberUserEnabled);
                    }
                    else
                    {
                        // Any status other than the two errors is treated as a successful sign-in.
                        UserProperty = new Dictionary<string, string>
                        {
                            ["User Name"] = userName
                        };
                        SendContactKey();
                        ExceptionsManager.RecordEvent("Login_Success", this);

                        // Enrollment is checked first. A user who enabled biometrics on a capable
                        // device but has not completed enrollment goes to FingerPrintAuthPage
                        // before any welcome message.
                        bool requiresBiometricEnrollment = await CheckRequiresBiometricEnrollment();

                        if (requiresBiometricEnrollment)
                        {
                            await NavigateAsync("FingerPrintAuthPage");
                        }
                        else if (UserProfile.ShouldDisplayMultiWelcomeMessage)
                        {
                            // Records on the stored account that this user has already logged in,
                            // and saves it when SetPropertyValue returned an account. A failing
                            // save here is caught by the generic handler below.
                            var UserAccount = UserProfile.LocalAccount.SetPropertyValue(AccountProperty.TORRADORUserAlreadyLoggedIn, true);

                            if (UserAccount != null)
                            {
                                await credentialService.SaveAsync(UserAccount);
                            }
                            AnalyticsTracker.Track("eLeaseWelcomeMessage", "dralevia.mobile.elease_welcome_message", 1);
                            await NavigateAsync($"TORRADORWelcomeMessagePage");
                        }
                        else
                        {
                            await NavigateAsync("AccountDashboardPage", true);
                        }
                    }
                }
                catch (ApplicationException invalidUserException)
                {
                    await AlertAsync("Login Failed", invalidUserException.Message, "Close");
                    ClearCredentials(rememberUserEnabled);
                    ExceptionsManager.RecordException(this, invalidUserException);
                    UserProperty = new Dictionary<string, string> { ["Message"] = invalidUserException.Message };
                    ExceptionsManager.RecordEvent("Login_Failure", this);
                }
                catch (Exception err)
                {
                    ExceptionsManager.Manage(this, err);
                    ExceptionsManager.RecordException(this, err);
                    UserProperty = new Dictionary<string, string> { ["Message"] = err.Message };
                    ExceptionsManager.RecordEvent("Login_Failure", this);
                }
            });
        }

        /// <summary>
        /// Sets the notification contact key to the current profile's partner number, and only when
        /// that profile has a local account.
        /// </summary>
        private void SendContactKey()
        {
            var profile = ProfileService.GetCurrentProfile();
            var userAccount = profile?.LocalAccount != null;
            if (userAccount)
            {
                analyticsTracker.SetNotificationContactKey(profile.PartnerNumber);
            }
        }

        /// <summary>
        /// Left empty, so a change of the selected account makes no update on this page.
        /// </summary>
        protected override void OnSelectedAccountChanged(UserProfile profile)
        {
        }

        /// <summary>
        /// Enrollment is needed only when biometrics are both supported and enabled. A stored
        /// account then decides by its own enrollment flag, and with no stored account the answer
        /// stays true. For example, supported and enabled with a stored account whose enrollment is
        /// not completed gives true.
        /// </summary>
        private async Task<bool> CheckRequiresBiometricEnrollment()
        {
            var requiresEnrollment = biometricAuthenticationSupported && biometricAuthenticationEnabled;

            if (requiresEnrollment)
            {
                LocalAccount account = await credentialService.FindAccountAsync();

                if (account != null)
                {
                    requiresEnrollment = !account.IsBiometricEnrollmentCompleted;
                }
            }

            return requiresEnrollment;
        }

        /// <summary>
        /// The password is always cleared. The user name is kept only when rememberUser is true.
        /// </summary>
        private void ClearCredentials(bool rememberUser = false)
        {
            if (!rememberUser)
            {
                UserName = string.Empty;
            }

            Password = string.Empty;
        }

        /// <summary>
        /// Both reset actions open the same page and differ only in the PageDetails parameter.
        /// </summary>
        private async void ForgotUsername()
        {
            var navParams = new NavigationParameters { { "PageDetails", "ForgotUsername_Page" } };

            await NavigateAsync("ResetCredentialsPage", navParams);
        }

        private async void ForgotPassword()
        {
            var navParams = new NavigationParameters { { "PageDetails", "ForgotPassword_Page" } };

            await NavigateAsync("ResetCredentialsPage", navParams);
        }

        private async void Register()
        {
            await NavigateAsync("AccountInformationPage");
        }

        /// <summary>
        /// Removing the subscription stops a later sync message from initializing this page after
        /// it has been left.
        /// </summary>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
            MessagingCenter.Unsubscribe<string>(this, "SitecoreSyncCompleted");
        }

        /// <summary>
        /// Migrates the stored accounts and restores the saved account's flags. It then starts page
        /// initialization, either when the sync message arrives or at once if the sync has already
        /// happened.
        /// </summary>
        public override async void OnViewLoaded()
        {
            bool storeMigrationSuccess = await credentialService.MigrateAllAccountsAsync();

            if (storeMigrationSuccess)
            {
                ExceptionsManager.RecordEvent("App_Auth_AccountStore_Migrated", this);
            }

            LocalAccount account = await credentialService.FindAccountAsync();

            if (account != null)
            {
                // The user name is prefilled only when the account asked to be remembered or uses
                // biometric sign-in.
                if (account.IsRememberUserEnabled || account.IsBiometricAuthenticationEnabled)
                {
                    UserName = account.UserName;
                }

                IsAppTourDismissed = account.IsAppTourDismissed;
                RememberUserEnabled = account.IsRememberUserEnabled;
                IsBiometricCredentialAvailable = account.HasCredential;
                IsMultiUserWelcomeComplete = account.IsTORRADORUserAlreadyLoggedIn;
                IsBiometricEnrollmentCompleted = account.IsBiometricEnrollmentCompleted;
                // Set last, so the readiness recompute in OnPropertyChanged already sees the
                // restored enrollment and credential flags. Support may still be false at this
                // point, so readiness normally becomes true only in InitializePage.
                IsBiometricAuthenticationEnabled = account.IsBiometricAuthenticationEnabled;
            }

            // Page content is loaded once the content sync is reported complete; OnNavigatedFrom
            // removes this subscription. A login page shown after that report (resume, a failed
            // session) loads it at once.
            MessagingCenter.Subscribe<string>(this, "SitecoreSyncCompleted", async (x) =>
            {
                sitecoreSyncCompleted = true;
                await InitializePage();
            });

            // The subscription is registered before the static flag is read.
            if (sitecoreSyncCompleted)
            {
                await InitializePage();
            }

            base.OnViewLoaded();
        }

        /// <summary>
        /// Loads the login content item once, if it is not loaded yet. Then, on the main thread, it
        /// detects biometric support and type, computes readiness and runs the version check. The
        /// version check comes last, so LoginPageChecksCompleted turns true only after readiness is
        /// known, and a queued prompt depends on that.
        /// </summary>
        private async Task InitializePage()
        {
            if (CurrentItem == null)
            {
                await GetSitecoreContentById(Settings.SitecoreLoginItemId);
            }

            Device.BeginInvokeOnMainThread(async () =>
            {
                // Passing false means the availability test does not accept alternative
                // authentication such as the device passcode.
                IsBiometricAuthenticationSupported = await Plugin.Fingerprint.CrossFingerprint.Current.IsAvailableAsync(false);
                // All four flags must hold. For example, a device that is supported and enabled
                // but has no stored credential is not ready.
                IsBiometricLoginReady = IsBiometricAuthenticationSupported && IsBiometricAuthenticationEnabled && IsBiometricEnrollmentCompleted && IsBiometricCredentialAvailable;

                if (IsBiometricAuthenticationSupported)
                {
                    AuthenticationType = await Plugin.Fingerprint.CrossFingerprint.Current.GetAuthenticationTypeAsync();

                    // Any other authentication type keeps the previous icon and label.
                    switch (AuthenticationType)
                    {
                        case Plugin.Fingerprint.Abstractions.AuthenticationType.Fingerprint:
                            BiometricPromptIconImageSource = "touchid_icon.png";
                            EnableBiometricAuthenticationLabelText = CurrentItem.GetValueOrDefault("TouchIdText", "Enable Touch ID");
                            break;
                        case Plugin.Fingerprint.Abstractions.AuthenticationType.Face:
                            BiometricPromptIconImageSource = "faceid_icon.png";
                            EnableBiometricAuthenticationLabelText = CurrentItem.GetValueOrDefault("FaceIdText", "Enable Face ID");
                            break;
                    }
                }

                await CheckAppVersion();
            });
        }

        /// <summary>
        /// Compares the running version with the platform's minimum version from the content item.
        /// If no update is needed, the checks are marked complete. For an optional update the user
        /// chooses, and the checks are marked complete either way. A forced update shows an alert,
        /// opens the store and leaves the checks incomplete, so the subscription never hides the
        /// loading indicator or replays a queued prompt.
        /// </summary>
        private async Task CheckAppVersion()
        {
            await PerformBusyActionAsync(async () =>
            {
                bool forceUpdate = false;
                bool updateNeeded = false;

                if (Device.RuntimePlatform == Device.iOS)
                {
                    // A missing or unparsable flag counts as false. bool.TryParse accepts "true"
                    // in any letter case.
                    forceUpdate = bool.TryParse(CurrentItem.GetValueOrDefault("IosForceUpdate", "false"), out bool force) ? force : false;
                    updateNeeded = CheckNeedsUpdate(CurrentItem.GetValueOrDefault("IosMinVersion", "1.0.0"));
                }
                else if (Device.RuntimePlatform == Device.Android)
                {
                    forceUpdate = bool.TryParse(CurrentItem.GetValueOrDefault("AndroidForceUpdate", "false"), out bool force) ? force : false;
                    updateNeeded = CheckNeedsUpdate(CurrentItem.GetValueOrDefault("AndroidMinVersion", "1.0.0"));
                }

                // On platforms other than iOS and Android, no update is ever needed here.
                if (!updateNeeded)
                {
                    LoginPageChecksCompleted = true;
                    return;
                }

                // Any {0} in the content text is replaced with the running version.
                var updateMessage = string.Format(CurrentItem.GetValueOrDefault("UpdateDialogBody", "Your current version {0} is too old. Please update"), VersionTracking.CurrentVersion);
                var updateTitle = CurrentItem.GetValueOrDefault("UpdateDialogTitle", "New Version Available");
                var showUpdateDialog = false;
                var okButtonText = CurrentItem.GetValueOrDefault("UpdateOkButtonText", "Continue");
                var cancelButtonText = CurrentItem.GetValueOrDefault("UpdateCancelButtonText", "Cancel");

                if (forceUpdate)
                {
                    await AlertAsync(updateTitle, updateMessage, okButtonText);
                    showUpdateDialog = true;
                }
                else
                {
                    showUpdateDialog = await ConfirmAsync(
                        updateTitle,
                        updateMessage,
                        okButtonText,
                        cancelButtonText);
                }

                if (showUpdateDialog)
                {
                    FallbackMessage = CurrentItem.GetValueOrDefault("FallbackMessage", "Update Required");
                    // Opening the store cancels any queued biometric prompt.
                    IsBiometricLoginPending = false;

                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        await Launcher.OpenAsync(new Uri(CurrentItem.GetValueOrDefault("AppStoreLink", Settings.RateAppStoreIOSUrl)));
                    }
                    else if (Device.RuntimePlatform == Device.Android)
                    {
                        await Launcher.OpenAsync(new Uri(CurrentItem.GetValueOrDefault("GooglePlayLink", Settings.RateAppStoreAndroidUrl)));
                    }
                }

                if (!forceUpdate)
                {
                    LoginPageChecksCompleted = true;
                }
            });
        }

        /// <summary>
        /// Returns true when the running version is below the minimum, for example 2.3.1 against
        /// 2.4.0. A version string that does not parse, such as the single number "2", is replaced
        /// by 1.0.0.
        /// </summary>
        private bool CheckNeedsUpdate(string min)
        {
            Version current = Version.TryParse(VersionTracking.CurrentVersion, out Version ver) ? ver : new Version("1.0.0");
            Version minVersion = Version.TryParse(min, out Version parsedMin) ? parsedMin : new Version("1.0.0");

            return current.CompareTo(minVersion) < 0;
        }

        public override async Task InitializeAsync(INavigationParameters parameters)
        {
            await base.InitializeAsync(parameters);
        }

        /// <summary>
        /// A non-empty ItemId only triggers InitializePage; its value is not used.
        /// AutoCheckBiometric requests a prompt, which waits while the checks are still running.
        /// </summary>
        public async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters == null)
            {
                return;
            }

            if (parameters.TryGetValue("ItemId", out string itemId))
            {
                if (!string.IsNullOrEmpty(itemId))
                {
                    await InitializePage();
                }
            }

            if (parameters.TryGetValue("AutoCheckBiometric", out bool autoCheckBiometric))
            {
                if (autoCheckBiometric)
                {
                    //Attempt FingerPrint Authentication 
                    OnDisplayBiometricLoginPrompt();
                }
            }
        }

        /// <summary>
        /// Only a change of IsBiometricAuthenticationEnabled recomputes readiness. The
        /// IsBiometricLoginReady change raised by that recompute matches no case, so it does not
        /// recurse. Every change is still passed on to the base class.
        /// </summary>
        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case nameof(IsBiometricAuthenticationEnabled):
                    IsBiometricLoginReady = IsBiometricAuthenticationEnabled && IsBiometricEnrollmentCompleted
                        && IsBiometricAuthenticationSupported && IsBiometricCredentialAvailable;
                    break;
            }

            base.OnPropertyChanged(args);
        }
    }
}
