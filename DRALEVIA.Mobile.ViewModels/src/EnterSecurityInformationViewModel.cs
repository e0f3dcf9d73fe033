/*
 * Drives a security challenge that leads to the reset-password page. On initialization it reads a
 * username from the navigation parameters, asks the profile API which challenge answers that user
 * has on file, and exposes the results as flags for the view. The user picks a question type and
 * types an answer. Continue maps that choice to a request index, validates the answer through the
 * profile API and, on success, navigates onward with the username. Cancel goes back. The fixed
 * labels for the three identity questions are set when the view loads, separately from the
 * per-user question text.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using Prism.Navigation;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using System;

namespace DRALEVIA.Mobile.ViewModels
{
    public class EnterSecurityInformationViewModel : BaseViewModel, INotifyPropertyChanged, IInitializeAsync
    {
        /// <summary>
        /// Starts at NotSet until the view binds a choice.
        /// </summary>
        private SecurityQuestionType selectedQuestion = SecurityQuestionType.NotSet;
        /// <summary>
        /// Empty by default, so Continue shows the prompt alert until text is entered.
        /// </summary>
        private string answerText = string.Empty;
        /// <summary>
        /// Set during initialization; it is sent with the validation request and passed on to the
        /// reset page.
        /// </summary>
        private string userName;
        private string securityQuestionText;
        private string mothersMaidenNameQuestionText = string.Empty;
        private string partialSocialQuestionText = string.Empty;
        private string licenseQuestionText;
        private bool hasMaidenNameAnswer;
        private bool hasSocialSecurityAnswer;
        private bool hasDriverLicenseAnswer;
        private bool hasSecurityQuestionAnswer;

        /// <summary>
        /// Both commands are created once here. Their handlers are async void, so each command
        /// returns before its work completes.
        /// </summary>
        public EnterSecurityInformationViewModel(INavigationService navigationService, IProfileAndSettingsApi profileSettingsService) : base(navigationService)
        {
            this.ProfileSettingsService = profileSettingsService;
            this.CancelCommand = new CustomDelegateCommand(this.Cancel);
            this.ContinueCommand = new CustomDelegateCommand(this.Continue);
        }

        private IProfileAndSettingsApi ProfileSettingsService { get; set; }
        public SecurityQuestionType SelectedQuestion 
        {
            get => this.selectedQuestion;
            set => this.SetProperty(ref this.selectedQuestion, value, nameof(this.SelectedQuestion));
        }

        public string AnswerText
        {
            get => this.answerText;
            set => this.SetProperty(ref this.answerText, value, nameof(this.AnswerText));
        }

        public string UserName
        {
            get => this.userName;
            set => this.SetProperty(ref this.userName, value, nameof(this.UserName));
        }

        public string SecurityQuestionText
        {
            get => this.securityQuestionText;
            set => this.SetProperty(ref this.securityQuestionText, value, nameof(SecurityQuestionText));
        }

        public string MotherMaidenNameQuestionText
        {
            get => this.mothersMaidenNameQuestionText;
            set => this.SetProperty(ref this.mothersMaidenNameQuestionText, value, nameof(MotherMaidenNameQuestionText));
        }

        public string PartialSocialQuestionText
        {
            get => this.partialSocialQuestionText;
            set => this.SetProperty(ref this.partialSocialQuestionText, value, nameof(PartialSocialQuestionText));
        }

        public string LicenseQuestionText
        {
            get => this.licenseQuestionText;
            set => this.SetProperty(ref this.licenseQuestionText, value, nameof(LicenseQuestionText));
        }

        public bool HasMothersMaidenNameAnswer
        {
            get => this.hasMaidenNameAnswer;
            set => this.SetProperty(ref this.hasMaidenNameAnswer, value, nameof(HasMothersMaidenNameAnswer));
        }

        public bool HasSocialSecurityAnswer
        {
            get => this.hasSocialSecurityAnswer;
            set => this.SetProperty(ref this.hasSocialSecurityAnswer, value, nameof(HasSocialSecurityAnswer));
        }

        public bool HasDriverLicenseAnswer
        {
            get => this.hasDriverLicenseAnswer;
            set => this.SetProperty(ref this.hasDriverLicenseAnswer, value, nameof(HasDriverLicenseAnswer));
        }

        public bool HasSecurityQuestionAnswer
        {
            get => this.hasSecurityQuestionAnswer;
            set => this.SetProperty(ref this.hasSecurityQuestionAnswer, value, nameof(HasSecurityQuestionAnswer));
        }

        public CustomDelegateCommand CancelCommand { get; set; }
        public CustomDelegateCommand ContinueCommand { get; set; }

        /// <summary>
        /// The checks run in order. A blank or whitespace answer shows an alert and stops. Next,
        /// the selected type must map to a defined request index; if it does not, the method ends
        /// with no message. Only after both checks is the API called, inside a busy action.
        /// </summary>
        private async void Continue()
        {
            if (string.IsNullOrWhiteSpace(AnswerText))
            {
                await AlertAsync(string.Empty, "Please answer one of the security challenge questions to continue.", "Close");
                return;
            }

            if (TryGetSecurityQuestionIndex(SelectedQuestion, out int questionIndex))
            {
                await PerformBusyActionAsync(async () =>
                {
                    // The index is sent as a decimal string, together with the typed answer and
                    // the username stored during initialization.
                    var result = await this.ProfileSettingsService.CallAsync(api => api.ProfileAndSettingsValidateSecurityQuestionAsync(questionIndex.ToString(), this.AnswerText, this.UserName), null);

                    if (result.HasError)
                    {
                        // A failed call is only recorded through the exceptions manager; this
                        // branch shows no alert and does not navigate.
                        this.ExceptionsManager.RecordException(this, result.Exception);
                    }
                    else
                    {
                        // Success is compared with true, so any other value, including null if the
                        // type allows it, shows the mismatch alert.
                        if (result.Response.Success == true)
                        {
                            var param = new NavigationParameters();
                            // Passed under the same "Username" key that InitializeAsync of this
                            // view model reads.
                            param.Add("Username", this.userName);
                            await NavigateAsync("ResetPasswordPage", param, false);
                        }
                        else
                        {
                            await AlertAsync("Attention", "The answer you entered does not match our records", "Close");
                        }
                    }
                }, false);
            }
        }

        private async void Cancel()
        {
            await this.navigationService.GoBackAsync();
        }

        /// <summary>
        /// These labels are fixed strings that do not depend on the user; the per-user question
        /// text comes from SetBindableProperties instead.
        /// </summary>
        public override void OnViewLoaded()
        {
            MotherMaidenNameQuestionText = "Mother's Maiden Name";
            PartialSocialQuestionText = "Last 4 digits of your SSN";
            LicenseQuestionText = "Driver's License Number";
        }

        /// <summary>
        /// Fetches which challenge answers exist for the user. HasSecurityQuestionAnswer is true
        /// when the returned question text has a value. The three nullable flags become false when
        /// they are null. An error goes to the exceptions manager and leaves the text and flags
        /// unchanged.
        /// </summary>
        private async Task SetBindableProperties(string userName)
        {
            await this.PerformBusyActionAsync(async () =>
            {
                var result = await this.ProfileSettingsService.CallAsync(api => api.ProfileAndSettingsGetSecurityQuestionAsync(userName), null);
                if (result.HasError)
                {
                    this.ExceptionsManager.Manage(this, result.Exception);
                }
                else if (result.Response != null)
                {
                    this.SecurityQuestionText = result.Response.SecurityQuestion;
                    this.HasSecurityQuestionAnswer = result.Response.SecurityQuestion.HasValue();
                    this.HasSocialSecurityAnswer = result.Response.IsSSNNotNull ?? false;
                    this.HasMothersMaidenNameAnswer = result.Response.IsMotherMaidenNameNotNull ?? false;
                    this.HasDriverLicenseAnswer = result.Response.IsDLNNotNull ?? false;
                }

                // Set whether or not the lookup succeeded, so Continue still has a username to
                // send.
                this.UserName = userName;
            }, false);
        }

        /// <summary>
        /// Translates the view's question type to a value of the request enum. The four known types
        /// map to Item1 through Item4, and any other type keeps the integer value of NotSet.
        /// Success is decided only by the final Enum.IsDefined check on that integer, not by which
        /// branch ran.
        /// </summary>
        private bool TryGetSecurityQuestionIndex(SecurityQuestionType questionType, out int questionIndex)
        {
            questionIndex = Convert.ToInt32(SecurityQuestionType.NotSet);
            switch (questionType)
            {
                case SecurityQuestionType.SecurityQuestion:
                    questionIndex = Convert.ToInt32(ValidateSecurityQuestionRequest.SelectedQuestionsEnum.Item1);
                    break;
                case SecurityQuestionType.MothersMaidenName:
                    questionIndex = Convert.ToInt32(ValidateSecurityQuestionRequest.SelectedQuestionsEnum.Item2);
                    break;
                case SecurityQuestionType.SocialSecurityNumber:
                    questionIndex = Convert.ToInt32(ValidateSecurityQuestionRequest.SelectedQuestionsEnum.Item3);
                    break;
                case SecurityQuestionType.DriverLicense:
                    questionIndex = Convert.ToInt32(ValidateSecurityQuestionRequest.SelectedQuestionsEnum.Item4);
                    break;
                default: break;
            }

            return Enum.IsDefined(typeof(ValidateSecurityQuestionRequest.SelectedQuestionsEnum), questionIndex);
        }

        /// <summary>
        /// The username is optional. Without it no lookup runs and UserName stays null. Base
        /// initialization runs after the lookup completes.
        /// </summary>
        public override async Task InitializeAsync(INavigationParameters parameters)
        {
            if (parameters.TryGetValue<string>("Username", out string username))
                await SetBindableProperties(username);

            await base.InitializeAsync(parameters);
        }
    }
}
