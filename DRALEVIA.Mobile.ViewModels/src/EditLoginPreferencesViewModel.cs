/*
 * Backs a screen where a signed-in user changes their security question and answer and switches
 * remember-user and biometric sign-in on or off. When a profile arrives through the
 * OnUserProfileLoaded override, the question list is fetched from the content API, and the
 * selection and both switches are seeded from the profile and its local account. Each switch
 * command writes the local account through the credential store straight away. Changing the
 * question goes through validation and then a customer API call. OriginalQuestion holds the
 * committed question: it is set on load and after a successful update, and cancel falls back to
 * it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using DRALEVIA.Mobile.Common;
using static DRALEVIA.Mobile.Common.Constants;
using FluentValidation;
using Plugin.Fingerprint;
using Prism.Navigation;
using Xamarin.Auth;
using Xamarin.Forms;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.ViewModels
{
	public class EditLoginPreferencesViewModel : BaseViewModel
	{
        /// <summary>
        /// Receives the whole view model in OnUpdateSecurityQuestion, so its rules read the
        /// question and answer properties defined here.
        /// </summary>
        IValidator<EditLoginPreferencesViewModel> Validator { get; set; }

        public EditLoginPreferencesViewModel(ISitecoreService sitecoreService, INavigationService navigationService, ICustomerApi customerService, ISitecoreApi sitecoreApi, ICredentialStoreService credentialService, IValidator<EditLoginPreferencesViewModel> validator) : base(sitecoreService, navigationService)
		{
            Validator = validator;
            CustomerService = customerService;
            SitecoreItemService = sitecoreApi;
            CredentialService = credentialService;

            // Starts empty rather than null. OnUserProfileLoaded replaces it only when the API
            // returns questions, so a null or empty response leaves this list in place, and
            // OnEditSecurityQuestion then shows the unavailable alert.
            SecurityQuestions = new ObservableCollection<string>();

            ToggleRememberUserCommand = new Command(OnToggleRememberUser);
            EditSecurityQuestionCommand = new Command(OnEditSecurityQuestion);
            UpdateSecurityQuestionCommand = new Command(OnUpdateSecurityQuestion);
            CancelUpdateSecurityQuestionCommand = new Command(OnCancelUpdateSecurityQuestion);
            ToggleBiometricAuthenticationEnabledCommand = new Command(OnToggleBiometricAuthenticationEnabled);
        }

        ICredentialStoreService CredentialService { get; set; }

        ICustomerApi CustomerService { get; set; }

        ISitecoreApi SitecoreItemService { get; set; }

        public Command UpdateSecurityQuestionCommand { get; set; }

        public Command CancelUpdateSecurityQuestionCommand { get; set; }

        public Command EditSecurityQuestionCommand { get; set; }

        public Command ToggleRememberUserCommand { get; set; }

        public Command ToggleBiometricAuthenticationEnabledCommand { get; set; }

        private string selectedSecurityQuestion;

        public string SelectedSecurityQuestion
        {
            get => selectedSecurityQuestion;
            set => SetProperty(ref selectedSecurityQuestion, value);
        }

        private ObservableCollection<string> securityQuestions;

        public ObservableCollection<string> SecurityQuestions
        {
            get => securityQuestions;
            set => SetProperty(ref securityQuestions, value);
        }

        private string securityQuestionAnswer;

        public string SecurityQuestionAnswer
        {
            get => securityQuestionAnswer;
            set => SetProperty(ref securityQuestionAnswer, value);
        }

        private string confirmSecurityQuestionAnswer;

        public string ConfirmSecurityQuestionAnswer
        {
            get => confirmSecurityQuestionAnswer;
            set => SetProperty(ref confirmSecurityQuestionAnswer, value);
        }

        private bool biometricAuthenticationAvailable;

        public bool BiometricAuthenticationAvailable
        {
            get => biometricAuthenticationAvailable;
            set => SetProperty(ref biometricAuthenticationAvailable, value);
        }

        private bool biometricAuthenticationEnabled;

        public bool BiometricAuthenticationEnabled
        {
            get => biometricAuthenticationEnabled;
            set => SetProperty(ref biometricAuthenticationEnabled, value);
        }

        private bool rememberUserEnabled;

        public bool RememberUserEnabled
        {
            get => rememberUserEnabled;
            set => SetProperty(ref rememberUserEnabled, value);
        }

        private bool editSecurityQuestionEnabled;

        public bool EditSecurityQuestionEnabled
        {
            get => editSecurityQuestionEnabled;
            set => SetProperty(ref editSecurityQuestionEnabled, value);
        }

        /// <summary>
        /// True when either answer field has text; for example, an empty answer with a confirmation
        /// of "x" still gives true.
        /// </summary>
        public bool SecurityQuestionDirty => SecurityQuestionAnswer.HasValue() || ConfirmSecurityQuestionAnswer.HasValue();

        /// <summary>
        /// Backing field for the committed question; the cancel command restores
        /// SelectedSecurityQuestion from it.
        /// </summary>
        private string originalQuestion;

        public string OriginalQuestion
        {
            get => originalQuestion;
            set => SetProperty(ref originalQuestion, value);
        }

        public override async void OnViewLoaded()
        {
            // Content is fetched only while no item is loaded, and later loads reuse it.
            // OnEditSecurityQuestion reads its alert text from CurrentItem.
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }

            base.OnViewLoaded();
        }

        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            await PerformBusyActionAsync(async () =>
            {
                // A null or empty result keeps the current list, so the lookup below still runs
                // against the empty list and yields null.
                var securityQuestions = await SitecoreItemService.SitecoreGetSecurityQuestionsAsync();
                if (securityQuestions.NotNullOrEmpty())
                {
                    SecurityQuestions = new ObservableCollection<string>(securityQuestions);
                }

                // Matches the profile's question ignoring case, so "what is your pet?" finds "What
                // is your pet?". If nothing matches, the selection is null. SingleOrDefault throws
                // if two entries match.
                OriginalQuestion = SecurityQuestions.SingleOrDefault(question => question.Equals(profile.SecurityQuestion, StringComparison.OrdinalIgnoreCase));
                SelectedSecurityQuestion = OriginalQuestion;
                RememberUserEnabled = profile.LocalAccount.IsRememberUserEnabled;
                // Enabled is forced to false on a device without biometrics, even when the stored
                // account has it switched on.
                var available = await CrossFingerprint.Current.IsAvailableAsync(false);
                BiometricAuthenticationAvailable = available;
                BiometricAuthenticationEnabled = available && profile.LocalAccount.IsBiometricAuthenticationEnabled;
            });
        }

        private async void OnEditSecurityQuestion()
        {
            // The alert does not end the method. The assignment after it then keeps edit mode off
            // because the list is empty.
            if (SecurityQuestions == null || !SecurityQuestions.Any())
            {
                await DialogService.ShowAlertDialogAsync(CurrentItem.GetValue("ErrorTemporarilyUnavailable"),
                    CurrentItem.GetValue("ErrorChangesSecurityQuestionsTempUnavailable"));
            }

            EditSecurityQuestionEnabled = SecurityQuestions.NotNullOrEmpty();
        }

        private async void OnToggleBiometricAuthenticationEnabled()
        {
            if (UserProfile != null)
            {
                // Writes the current BiometricAuthenticationEnabled value into the account. A null
                // result skips saving. A failed save is recorded and swallowed, so the switch
                // stays as the user left it.
                var localAccount = UserProfile.LocalAccount.SetPropertyValue(AccountProperty.BiometricEnabled, BiometricAuthenticationEnabled);
                if (localAccount != null)
                {
                    try
                    {
                        await CredentialService.SaveAsync(localAccount);
                    }
                    catch (Exception exception)
                    {
                        ExceptionsManager.RecordException(this, exception);
                    }
                }
            }

            // The tracking event is sent even when there is no profile or nothing was saved.
            TrackUpdateProfileAction();
        }

        private async void OnToggleRememberUser()
        {
            if (UserProfile != null)
            {
                // Same pattern as the biometric switch, but for the remember-user flag.
                var localAccount = UserProfile.LocalAccount.SetPropertyValue(AccountProperty.RememberUserEnabled, RememberUserEnabled);
                if (localAccount != null)
                {
                    try
                    {
                        await CredentialService.SaveAsync(localAccount);
                    }
                    catch (Exception exception)
                    {
                        ExceptionsManager.RecordException(this, exception);
                    }
                }
            }

            TrackUpdateProfileAction();
        }

        private async void OnUpdateSecurityQuestion()
        {
            var results = Validator.Validate(this);
            // Messages are built before the validity check, with the generic message as fallback.
            // They are shown only when validation fails.
            var errorMessages = results?.GetValidationErrorMessages(ValidationMessages.GENERICVALIDATIONMESSAGE);
            if (results.IsValid)
            {
                // Any platform other than "iOS" is reported as Android.
                var channel = Device.RuntimePlatform.Equals("iOS") ? UpdateCustomerSecurityQuestionRequest.ChannelEnum.iOS : UpdateCustomerSecurityQuestionRequest.ChannelEnum.Android;
                var request = new UpdateCustomerSecurityQuestionRequest
                {
                    SecurityQuestion = SelectedSecurityQuestion,
                    SecurityQuestionAnswer = SecurityQuestionAnswer,
                    Channel = channel,
                    LanguagePreference = UpdateCustomerSecurityQuestionRequest.LanguagePreferenceEnum.EnglishEnum,
                    PartnerNumber = UserProfile.PartnerNumber
                };

                await PerformBusyActionAsync(async () =>
                {
                    var result = await CustomerService.CustomerUpdateCustomerSecurityQuestionAsync(request);
                    // Success is nullable, so only an explicit true counts. A null result or a
                    // null Success shows the failure alert, with the server messages joined one
                    // per line or a default text.
                    if (result?.Success == true)
                    {
                        // Commits the new question locally, clears both answers and leaves edit
                        // mode, so a later cancel restores this new question.
                        OriginalQuestion = SelectedSecurityQuestion;
                        if (UserProfile != null)
                        {
                            UserProfile.SecurityQuestion = SelectedSecurityQuestion;
                        }

                        ConfirmSecurityQuestionAnswer = string.Empty;
                        SecurityQuestionAnswer = string.Empty;
                        EditSecurityQuestionEnabled = false;
                        AnalyticsTracker.Track("UpdateProfile", "dralevia.mobile.profile_update", 1);
                    }
                    else
                    {
                        await AlertAsync(AlertDialogTitles.UpdateFailed, result?.Messages?.ToMultilineStringOrDefault(ErrorMessages.LoginPreferencesUpdateFailure), "Close");
                    }
                });
            }
            else
            {
                await AlertAsync(AlertDialogTitles.ValidationFailed, errorMessages?.ToMultilineStringOrDefault(ErrorMessages.UpdateVerificationFailureMessage), "Close");
            }
        }

        /// <summary>
        /// Discards the edit: the selection goes back to the committed question and both answer
        /// fields are cleared.
        /// </summary>
        private void OnCancelUpdateSecurityQuestion()
        {
            SelectedSecurityQuestion = OriginalQuestion;
            SecurityQuestionAnswer = string.Empty;
            ConfirmSecurityQuestionAnswer = string.Empty;
            EditSecurityQuestionEnabled = false;
        }

        private void TrackProfileUpdate(bool profileUpdated)
        {
            AnalyticsTracker.Track(profileUpdated ? "ProfileUpdated" : "ProfileUpdateFailed", "dralevia.mobile.profile_update", 1);
        }

        /// <summary>
        /// Sends the same event name and value as a successful security question update.
        /// </summary>
        private void TrackUpdateProfileAction()
        {
            AnalyticsTracker.Track("UpdateProfile", "dralevia.mobile.profile_update", 1);
        }
    }
}
