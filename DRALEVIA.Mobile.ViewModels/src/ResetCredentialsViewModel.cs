using Prism.Navigation;
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// ViewModel for viewing the ResetCredentialsPage.
    /// </summary>
    public class ResetCredentialsViewModel : BaseViewModel, IInitializeAsync
    {
        //The variables
        private readonly ICustomerApi customerApi;

        private string txtTitle;
        private string txtInput;
        private string txtPlaceHolder;
        private string txtDescription;
        private string language;
        private bool hasInvalidInput;
        private bool mainGridVisibility;
        private bool notificationGridVisibility;
        private string txtError;
        private bool eventFired;
        private string btnText;
        private CustomDelegateCommand<string> submitCommand;
        private bool isPasswordReset;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResetCredentialsViewModel"/> class.
        /// </summary>
        /// <param name="navigationService">Navigation manager to use.</param>
        /// <param name="customerApi">The Customer API instance to use.</param>
        /// <param name="sitecoreService">The Sitecore service instance to use.</param>
        public ResetCredentialsViewModel(
            INavigationService navigationService,
            ICustomerApi customerApi,
            ISitecoreService sitecoreService)
            : base(sitecoreService, navigationService)
        {
            this.customerApi = customerApi;
            CancelCommand = new CustomDelegateCommand(Cancel);
            NavigateToLoginCommand = new CustomDelegateCommand(NavigateToLogin);
            // SubmitCommand starts on the user-name recovery path. InitializeAsync swaps it for
            // the password-reset handler when the page is opened for a forgotten password.
            SubmitCommand = new CustomDelegateCommand<string>(SendRecoveryEmailRequest);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the email should be checked for a proper format.
        /// </summary>
        public bool checkEmailFormat { get; set; }

        /// <summary>
        /// Gets or sets the txtTitle.
        /// </summary>
        public string TxtTitle
        {
            get { return txtTitle; }
            set => SetProperty(ref txtTitle, value);
        }

        /// <summary>
        /// Gets or sets the txtInput.
        /// </summary>
        public string TxtInput
        {
            // Both the getter and the setter trim, so bindings and API requests never see
            // surrounding whitespace. A null value stays null.
            get { return txtInput?.Trim(); }
            set => SetProperty(ref txtInput, value?.Trim());
        }

        /// <summary>
        /// Gets or sets the txtPlaceHolder.
        /// </summary>
        public string TxtPlaceHolder
        {
            get { return txtPlaceHolder; }
            set => SetProperty(ref txtPlaceHolder, value);
        }

        /// <summary>
        /// Gets or sets the txtDescription.
        /// </summary>
        public string TxtDescription
        {
            get { return txtDescription; }
            set => SetProperty(ref txtDescription, value);
        }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        public string Language
        {
            get { return language; }
            set => SetProperty(ref language, value);
        }

        /// <summary>
        /// Gets or sets the hasInvalidInput.
        /// </summary>
        public bool HasInvalidInput
        {
            get { return hasInvalidInput; }
            set => SetProperty(ref hasInvalidInput, value);
        }

        /// <summary>
        /// Gets or sets whether the MainGridVisibility shows up or not.
        /// </summary>
        public bool MainGridVisibility
        {
            get { return mainGridVisibility; }
            set => SetProperty(ref mainGridVisibility, value);
        }

        /// <summary>
        /// Gets or sets whether the NotificationGridVisibility shows up or not.
        /// </summary>
        public bool NotificationGridVisibility
        {
            get { return notificationGridVisibility; }
            set => SetProperty(ref notificationGridVisibility, value);
        }

        /// <summary>
        /// Gets or sets the txtError.
        /// </summary>
        public string TxtError
        {
            get { return txtError; }
            set => SetProperty(ref txtError, value);
        }

        /// <summary>
        /// Gets or sets whether the  EventFired or not.
        /// </summary>
        public bool EventFired
        {
            get { return eventFired; }
            set
            {
                // This is a plain field write with no change notification, so bindings do not
                // observe updates to EventFired.
                eventFired = value;
            }
        }

        /// <summary>
        /// Gets or sets the btnText.
        /// </summary>
        public string BtnText
        {
            get { return btnText; }
            set => SetProperty(ref btnText, value);
        }

        /// <summary>
        /// Gets or sets the SubmitCommand.
        /// </summary>
        public CustomDelegateCommand<string> SubmitCommand
        {
            get { return submitCommand; }
            set => SetProperty(ref submitCommand, value);
        }

        /// <summary>
        /// Gets or sets the CancelCommand.
        /// </summary>
        public CustomDelegateCommand CancelCommand { get; set; }

        /// <summary>
        /// Gets or sets the NavigateToLoginCommand.
        /// </summary>
        public CustomDelegateCommand NavigateToLoginCommand { get; set; }

        /// <inheritdoc/>
        public override async void OnViewLoaded()
        {
            // Page content is fetched only when none is loaded yet. Later loads of the same
            // instance reuse CurrentItem.
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }

            // Every load resets the view to the entry form, with the notification grid hidden.
            MainGridVisibility = true;
            NotificationGridVisibility = false;
        }

        /// <summary>
        /// This is an async void command handler, so the caller cannot await it. API failures are
        /// caught inside ValidatePasswordResetEligible and come back as false instead of escaping
        /// here.
        /// </summary>
        private async void InitiatePasswordResetProcess(string userName)
        {
            await PerformBusyActionAsync(
                async () =>
                {
                    var isValid = await ValidatePasswordResetEligible(userName);

                    // An empty name, an API exception, a null response and an unsuccessful check
                    // all lead to the same generic alert.
                    if (!isValid)
                    {
                        await AlertAsync(
                            string.Empty,
                            "We are unable to complete your request at this time.",
                            "Close");
                        return;
                    }

                    // Navigate to the Enter security info page with the username as a route param.
                    var navParams = new NavigationParameters
                    {
                        { "Username", userName }
                    };

                    // The user name is passed under the key "Username", which
                    // ResetPasswordViewModel reads in Initialize.
                    await NavigateAsync("EnterSecurityInformationPage", navParams, false);
                });
        }

        private async void SendRecoveryEmailRequest(string emailAddress)
        {
            await PerformBusyActionAsync(
                async () =>
                {
                    var validEmail = IsValidEmail(emailAddress);

                    if (!validEmail)
                    {
                        await AlertAsync(string.Empty, "Please enter a valid email address to continue.", "Close");
                        return;
                    }

                    // The helper never returns null; on failure it returns a result with Success
                    // set to false. So this branch runs only when the request succeeded.
                    var response = await InvokeRecoverUsernameCustomerApi(customerApi);

                    if (response?.Success != true)
                    {
                        await AlertAsync(
                            string.Empty,
                            "We are unable to complete your request at this time.",
                            "Close");
                        return;
                    }

                    if (response != null)
                    {
                        await AlertAsync(
                            "Request Sent",
                            "Check for an email from us shortly with instructions to recover your user name. You can also call us any time for help with your MyAccount.",
                            "Close");

                        // The absolute URI rebuilds the stack with the login page at its root.
                        // ItemId=resetCred is carried along as a query parameter.
                        await NavigationService.NavigateAsync("/LoginPage?ItemId=resetCred");
                    }
                });
        }

        private bool IsValidEmail(string value)
        {
            // Null, empty or whitespace input is rejected before the pattern is applied.
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            return Regex.IsMatch(TxtInput, RegularExpressions.EmailRegEx);
        }

        /// <summary>
        /// Calls to the Recover Username endpoint.
        /// </summary>
        /// <param name="customerApi">The Customer API instance to use.</param>
        /// <returns>A <see cref="Task"/>.</returns>
        private async Task<HttpStatusResult> InvokeRecoverUsernameCustomerApi(ICustomerApi customerApi)
        {
            // The result starts as a failure so that callers always get a non-null value, even
            // when the call throws.
            var statusResult = new HttpStatusResult() { Success = false };

            // Every OS other than Android is reported as the iOS channel.
            var channel = Mobile.Common.Helper.CurrentDeviceOS().Equals(AppEnums.DeviceOSEnum.Android)
                ? RecoverUsernameRequest.ChannelEnum.ANDROIDMOBILEAPP
                : RecoverUsernameRequest.ChannelEnum.IOSMOBILEAPP;

            var request = new RecoverUsernameRequest()
            {
                EmailAddress = TxtInput,
                LanguagePreference = RecoverUsernameRequest.LanguagePreferenceEnum.EN,
                Channel = channel
            };

            try
            {
                // Task.Run moves the API call off the calling thread.
                var response = await Task.Run(async () => await customerApi.CustomerRecoverUsernameAsync(request));

                if (response != null)
                {
                    statusResult = response;
                }
            }
            catch (Exception ex)
            {
                // The exception is recorded and then swallowed, so callers only see the default
                // failed result.
                ExceptionsManager.RecordException(this, ex);
            }

            return statusResult;
        }

        /// <summary>
        /// Calls to the CheckUserName endpoint.
        /// </summary>
        /// <param name="userName">The loginName the user entered.</param>
        /// <returns>Bool indicating whether we passed the User name check.</returns>
        private async Task<bool> ValidatePasswordResetEligible(string userName)
        {
            if (string.IsNullOrWhiteSpace(userName))
            {
                return false;
            }

            var hasValidUserName = false;

            try
            {
                // Backend doesn't seem configured for the channel param.
                var response = await Task.Run(async () => await customerApi.CustomerCheckUserNameAsync(userName));

                if (response != null)
                {
                    // A null Success is treated as not eligible.
                    hasValidUserName = response.Success.GetValueOrDefault(false);
                }
            }
            catch (Exception ex)
            {
                ExceptionsManager.RecordException(this, ex);
            }

            return hasValidUserName;
        }

        /// <summary>
        /// Navigates back to the login page.
        /// </summary>
        private void Cancel()
        {
            navigationService?.GoBackAsync();
        }

        /// <summary>
        /// Navigate to the login page.
        /// </summary>
        private void NavigateToLogin()
        {
            navigationService?.GoBackAsync();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the forgot password workflow is being used.
        /// </summary>
        public bool IsPasswordReset { get => isPasswordReset; set => SetProperty(ref isPasswordReset, value); }

        /// <summary>
        /// Initializes the view model with navigation parameters.
        /// </summary>
        /// <param name="parameters">The navigation parameters.</param>
        public override async Task InitializeAsync(INavigationParameters parameters)
        {
            var task = Task.CompletedTask;
            if (CurrentItem == null)
            {
                task = GetSitecoreContentByName(ViewModelName);
            }

            // The continuation runs whether the content fetch completed or faulted. It reads its
            // labels from CurrentItem.
            await task.ContinueWith(task =>
            {
                if (parameters.TryGetValue("PageDetails", out string page))
                {
                    // Any page value other than "ForgotPassword_Page", compared without regard to
                    // case, selects the forgot-user-name texts. If there is no PageDetails
                    // parameter, none of these properties are set and IsPasswordReset keeps its
                    // earlier value.
                    IsPasswordReset = page.Equals("ForgotPassword_Page", StringComparison.OrdinalIgnoreCase);
                    TxtTitle = CurrentItem.GetValue(IsPasswordReset ? "LabelResetPassword" : "LabelForgotUserName");
                    TxtPlaceHolder = CurrentItem.GetValue(IsPasswordReset ? "TextResetPasswordEnterUsername" : "TextForgotUserEmailAddress");
                    BtnText = CurrentItem.GetValue(IsPasswordReset ? "ButtonTextContinue" : "ButtonTextSendUserName");
                    TxtDescription = CurrentItem.GetValue(IsPasswordReset ? "TextResetPasswordInstructions" : "TextForgotUserNameInstructions");
                }
            });

            // This check runs after the continuation has finished, so it sees the flag set above.
            if (IsPasswordReset)
            {
                SubmitCommand = new CustomDelegateCommand<string>(InitiatePasswordResetProcess);
            }
            await base.InitializeAsync(parameters);
        }
    }
}
