/*
 * Runs the screen where a user opts in or out of biometric sign-in. Initialization loads page
 * content, asks the fingerprint plugin which biometric type the device uses, and picks the icon
 * and labels for fingerprint or face. Enabling shows a biometric prompt and saves the outcome;
 * cancelling or disabling saves a preference without any prompt. Saving goes through
 * SavePreferencesAsync, which updates the current profile's local account, stores it through the
 * credential store and writes an enrollment flag to settings. Afterwards the user is routed to the
 * welcome-message page or the account dashboard, based on the profile flag captured in
 * OnUserProfileLoaded.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using Xamarin.Auth;
using Xamarin.Forms;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using DRALEVIA.Mobile.ViewModels.SubSections;
using DRALEVIA.Services.Client.Models;
using DRALEVIA.Mobile.Core.DataServices;
using Prism.Navigation;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using DRALEVIA.Mobile.Core.Models.Common;
using System.Net.Http;
using DRALEVIA.Services.Client.Client;

namespace DRALEVIA.Mobile.ViewModels
{
    public class FingerPrintAuthViewModel : BaseViewModel, INavigationAware
    {
        private string titleText;
        private string titleTextDescription = string.Empty;
        private string biometricDialogDescription = string.Empty;
        private string enableButtonText = string.Empty;

        public ICredentialStoreService CredentialStoreService { get; private set; }
        public ContractAccountDetail.DunningLevelEnum CurrentDunningLevel
        {
            get; set;
        }
        /// <summary>
        /// Any dunning level above Level1NoActions turns this on; OnUserProfileLoaded sets the
        /// level to Level1NoActions when the account has none.
        /// </summary>
        public bool ShouldShowDunningOverlay => CurrentDunningLevel > ContractAccountDetail.DunningLevelEnum.Level1NoActions;
        /// <summary>
        /// Set from the loaded profile; it decides whether each exit goes to the welcome-message
        /// page or to the dashboard.
        /// </summary>
        public bool ShouldShowMultiWelcomeMessage { get; set; }
        public bool IsEnrollmentCompleted { get; set; }
        /// <summary>
        /// Default icon until InitializeAsync picks one for the biometric type; an authentication
        /// type other than fingerprint or face keeps this default.
        /// </summary>
        private string biometricIconImageSource = "touchid_icon.png";

        public string BiometricPromptIconImageSource
        {
            get => this.biometricIconImageSource;
            set => this.SetProperty(ref this.biometricIconImageSource, value, nameof(this.BiometricPromptIconImageSource));
        }

        public string TitleText
        {
            get => this.titleText;
            set => this.SetProperty(ref this.titleText, value, nameof(this.TitleText));
        }

        public string TitleTextDescription
        {
            get => this.titleTextDescription;
            set => this.SetProperty(ref this.titleTextDescription, value, nameof(this.TitleTextDescription));
        }

        public string BiometricDialogDescription
        {
            get => this.biometricDialogDescription;
            set => this.SetProperty(ref this.biometricDialogDescription, value, nameof(this.BiometricDialogDescription));
        }

        public string EnableButtonText
        {
            get => this.enableButtonText;
            set => this.SetProperty(ref this.enableButtonText, value, nameof(this.EnableButtonText));
        }

        public CustomDelegateCommand EnableTouchCommand { get; set; }
        public CustomDelegateCommand CancelCommand { get; set; }
        public CustomDelegateCommand DisableBiometricAuthenticationCommand { get; set; }

        public FingerPrintAuthViewModel(ISitecoreService sitecoreService, INavigationService navigationService, ICredentialStoreService credentialStoreService) : base(sitecoreService, navigationService)
        {
            CredentialStoreService = credentialStoreService;
            EnableTouchCommand = new CustomDelegateCommand(OnEnableBiometricAuthentication);
            CancelCommand = new CustomDelegateCommand(async () => await CancelAsync());
            DisableBiometricAuthenticationCommand = new CustomDelegateCommand(OnDisableBiometricAuthentication);
        }

        public override async void OnViewLoaded()
        {
            // Content is fetched only if InitializeAsync has not already loaded it.
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(this.ViewModelName);
            }

            base.OnViewLoaded();
        }

        /// <summary>
        /// State is updated only when a selected account exists; otherwise the welcome flag and
        /// dunning level keep their previous values.
        /// </summary>
        protected override void OnUserProfileLoaded(UserProfile profile)
        {
            var account = profile.GetSelectedAccount();
            if (account != null)
            {
                ShouldShowMultiWelcomeMessage = profile.ShouldDisplayMultiWelcomeMessage;
                CurrentDunningLevel = account.DunningLevel ?? ContractAccountDetail.DunningLevelEnum.Level1NoActions;
            }
        }

        private async void OnEnableBiometricAuthentication()
        {
            // If biometrics are unavailable, the method ends with no message, no saved preference
            // and no navigation.
            var isAvailable = await CrossFingerprint.Current.IsAvailableAsync(false);
            if (isAvailable)
            {
                // Each content value has a built-in fallback used when the key is absent.
                var title = CurrentItem.GetValueOrDefault("FingerprintTitle", "Sign in to DRALEVIA Energy");
                var description = CurrentItem.GetValueOrDefault("SuccessLogOnToViewAccounts", "Log on to view your accounts");

                var deviceName = BiometricDialogDescription;
                // The initializer overrides Description with BiometricDialogDescription, the
                // type-specific text set in InitializeAsync, so the description passed to the
                // constructor does not appear in the dialog.
                var config = new FingerprintRequestConfiguration(title, description)
                { Title = title, Description = deviceName };
                var biometricResult = await CrossFingerprint.Current.AuthenticateAsync(config);
                if (biometricResult != null)
                {
                    // Preferences are saved whether or not authentication succeeded: enabled is
                    // always true and enrolled follows the result. Navigation happens only on
                    // success, so a failed or cancelled prompt leaves the user on this page.
                    var enrollsBiometricResult = await SavePreferencesAsync(enabled: true, enrolled: biometricResult.Authenticated);
                    if (biometricResult.Authenticated)
                    {
                        if (ShouldShowMultiWelcomeMessage)
                        {
                            await NavigateAsync("TORRADORWelcomeMessagePage", null, false);
                        }
                        else
                        {
                            await NavigateAsync("AccountDashboardPage", true);
                        }
                    }
                }
            }
        }

        private async Task CancelAsync()
        {
            // Cancel keeps biometrics enabled but marks enrollment as incomplete; the disable
            // handler below turns both off.
            var savedBiometricResult = await SavePreferencesAsync(enabled: true, enrolled: false);
            if (ShouldShowMultiWelcomeMessage)
            {
                await NavigateAsync("TORRADORWelcomeMessagePage", null, false);
                return;
            }

            await NavigateAsync("AccountDashboardPage", true);
        }

        private async void OnDisableBiometricAuthentication()
        {
            var savedBiometricResult = await SavePreferencesAsync(enabled: false, enrolled: false);
            if (ShouldShowMultiWelcomeMessage)
            {
                await NavigateAsync("TORRADORWelcomeMessagePage", null, false);
                return;
            }

            await NavigateAsync("AccountDashboardPage", true);
        }

        /// <summary>
        /// Returns whether a profile with a local account was found and updated. The enrollment
        /// setting is true only when enabled, enrolled and updated all hold. For example, Cancel
        /// passes enabled true and enrolled false, so it writes false. Any exception is handled
        /// with the ExitSession policy, and the method then returns the flag as it stood at that
        /// point.
        /// </summary>
        private async Task<bool> SavePreferencesAsync(bool enabled, bool enrolled)
        {
            bool profileUpdated = false;
            try
            {
                var profile = ProfileService.GetCurrentProfile();

                if (profile != null && profile.LocalAccount != null)
                {
                    profile.LocalAccount.IsBiometricAuthenticationEnabled = enabled;
                    if (profile.ShouldDisplayMultiWelcomeMessage)
                    {
                        UserProfile.LocalAccount.IsTORRADORUserAlreadyLoggedIn = true;
                    }
                    profileUpdated = true;
                }

                bool biometricSetupCompleted = enabled && enrolled && profileUpdated;
                if (profileUpdated)
                {
                    // Stored only when the profile was updated, since profile may be null
                    // otherwise.
                    await CredentialStoreService.SaveAsync(profile.LocalAccount);
                }

                // Written even when no profile was found, in which case the stored value is false.
                CrossSettings.Current.AddOrUpdateValue("BiometricEnrollmentCompleted", biometricSetupCompleted);

                // The recorded event name follows the same combined condition as the stored
                // setting.
                ExceptionsManager.RecordEvent(biometricSetupCompleted ? "BiometricLoginSuccess" : "BiometricLoginFailed", this);
            }
            catch (Exception exc)
            {
                ExceptionsManager.Manage(this, exc, ErrorPolicy.ExitSession, string.Empty);
            }

            return profileUpdated;
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Invoked when initial navigation to this page occurs.
        /// </summary>
        /// <param name="parameters">Parameters.</param>
        public override async Task InitializeAsync(INavigationParameters parameters)
        {
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(this.ViewModelName);
            }

            // Only fingerprint and face have labels here; any other type leaves the title, button
            // and description properties unchanged.
            var authenticationType = await CrossFingerprint.Current.GetAuthenticationTypeAsync();
            if (authenticationType == Plugin.Fingerprint.Abstractions.AuthenticationType.Fingerprint)
            {
                BiometricPromptIconImageSource = "touchID.png";
                TitleText = CurrentItem.GetValue("LabelEasySigninTouchID");
                EnableButtonText = CurrentItem.GetValue("ButtonEnableTouchID");
                TitleTextDescription = CurrentItem.GetValue("TextTouchIDDescription");
                BiometricDialogDescription = CurrentItem.GetValue("FingerprintDescription");
            }
            else if (authenticationType == Plugin.Fingerprint.Abstractions.AuthenticationType.Face)
            {
                BiometricPromptIconImageSource = "faceid.png";
                TitleText = CurrentItem.GetValue("LabelEasySigninFaceID");
                EnableButtonText = CurrentItem.GetValue("ButtonEnableFaceID");
                TitleTextDescription = CurrentItem.GetValue("TextFaceIDDescription");
                BiometricDialogDescription = CurrentItem.GetValue("FacialRecognitionDescription");
            }

            // Base initialization runs after the content and labels are in place.
            await base.InitializeAsync(parameters);
        }

    }
}
