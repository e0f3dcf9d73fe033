using System;
using System.Text.RegularExpressions;
using Prism.Navigation;
using Prism.Services;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Provides functionality for viewing AdminLogin.
    /// </summary>
    public class AdminLoginViewModel : BaseViewModel, INavigationAware
    {
        private string partnerNumber;

        private string userRacfName;

        /// <summary>
        /// Starts true so the confirmation warning shows by default.
        /// </summary>
        private bool showWarningDialog = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdminLoginViewModel"/> class.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="customerService">The customer service.</param>
        public AdminLoginViewModel(INavigationService navigationService, ICustomerApi customerService)
            : base(navigationService)
        {
            // Lets errors continue rather than stop the flow under the base handling.
            this.DefaultErrorPolicy = ErrorPolicy.Continue;
            this.CustomerService = customerService;

            this.LoginCommand = new CustomDelegateCommand(this.OnLogin);
            this.CancelLoginCommand = new CustomDelegateCommand(this.OnCancelLogin);
        }

        private ICustomerApi CustomerService { get; set; }

        /// <summary>
        /// Gets or sets the partner number.
        /// </summary>
        public string PartnerNumber
        {
            get => this.partnerNumber;
            set => this.SetProperty(ref this.partnerNumber, value);
        }

        /// <summary>
        /// Gets or sets the user name of RACF.
        /// </summary>
        public string UserRacfName
        {
            get => this.userRacfName;
            set => this.SetProperty(ref this.userRacfName, value);
        }

        /// <summary>
        /// Gets or sets the log in command.
        /// </summary>
        public CustomDelegateCommand LoginCommand { get; set; }

        /// <summary>
        /// Gets or sets the cancel Login command.
        /// </summary>
        public CustomDelegateCommand CancelLoginCommand { get; set; }

        /// <inheritdoc/>
        protected override void OnUserProfileLoaded(UserProfile profile)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not we should show the warning dialog confirming
        /// the user wants to proceed to login next.
        /// </summary>
        public bool ShowWarningDialog
        {
            get => this.showWarningDialog;
            set => this.SetProperty(ref this.showWarningDialog, value);
        }

        private async void OnLogin()
        {
            try
            {
                // Null or empty partner
                if (string.IsNullOrWhiteSpace(this.PartnerNumber))
                {
                    await AlertAsync("Invalid Partner", "Please enter a partner number to proceed.", "Close");
                    return;
                }

                // Null or empty user name
                if (string.IsNullOrWhiteSpace(this.UserRacfName))
                {
                    await AlertAsync("Invalid RACF", "Please enter a RACF user name.", "Close");
                    return;
                }

                // Valid user got logged-out
                if (this.UserProfile is null || string.IsNullOrWhiteSpace(this.UserProfile.AccessToken))
                {
                    await AlertAsync("Token Expired", "It looks like the session expired. You will be taken back to the login page.", "Continue");
                    await NavigateAsync("/LoginPage");
                    return;
                }

                await PerformBusyActionAsync(async () =>
                {
                    var customer = await CustomerService.CustomerGetAsync(this.PartnerNumber);

                    // A customer record with no user name cannot be impersonated, so it is treated
                    // the same as not found.
                    if (customer is null || string.IsNullOrEmpty(customer.UserName))
                    {
                        await AlertAsync("Customer Not Found", "Please enter a valid partner number to proceed.", "Close");
                        return;
                    }

                    var parsedUserName = ParseUserName(customer.UserName);
                    // Combines the RACF name with the parsed customer name, e.g. "jdoe" and
                    // "cust1" give "jdoe@cust1".
                    var impersonatingUserName = $"{this.userRacfName}@{parsedUserName}";

                    if (!await ConfirmAsync("Confirm Required", $"This feature is for administrators only and activity will be logged. Would you like to continue as {parsedUserName}?", "Continue", "Cancel"))
                    {
                        return;
                    }

                    // Remember-me, biometrics and tour flags are forced off so the impersonated
                    // session does not persist or change the customer's device settings.
                    var localAccount = new LocalAccount(parsedUserName, impersonatingUserName)
                    {
                        DomainName = "extranet",
                        PartnerNumber = customer.Identity.PersonPartnerNumber,
                        IsBiometricAuthenticationEnabled = false,
                        IsRememberUserEnabled = false,
                        IsTORRADORUserAlreadyLoggedIn = false,
                        IsAppTourDismissed = false,
                        IsBiometricEnrollmentCompleted = false,
                        IsAdminUser = true,
                    };

                    // Headers are added only when the profile loads successfully; they identify
                    // both the staff user and the impersonated user on later API calls.
                    var authResult = await this.ProfileService.SetCurrentProfile(localAccount, this.UserProfile.AccessToken);
                    if (authResult == AppEnums.AuthenticationEnum.LoginSuccess)
                    {
                        Services.Client.Client.Configuration.Default.AddDefaultHeader("Current-User", this.UserProfile.UserName);
                        Services.Client.Client.Configuration.Default.AddDefaultHeader("Current-Impersonating-User", this.UserProfile.LocalAccount.ImpersonatingUserName);
                    }
                }, false);

                // Success is judged afterwards by whether the loaded profile's partner matches the
                // entered one; a cancel, a missing customer or a failed load all leave a different
                // partner and show the failure alert.
                var isSamePartner = this.UserProfile.PartnerNumber.Equals(this.PartnerNumber, StringComparison.OrdinalIgnoreCase);

                if (isSamePartner)
                {
                    await NavigateAsync("AccountDashboardPage", true);
                }
                else
                {
                    await AlertAsync("Login Failed", "Login failed for the user you entered. Please confirm that the user has a valid MyAccount to continue.", "Close");
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null partner number on the loaded profile,
                // is only recorded.
                this.ExceptionsManager.RecordException(this, ex);
            }
        }

        private string ParseUserName(string userName)
        {
            // Parses a user name to extract just the portion of a user name that we store
            // and send to the server as a 'constant' user name.
            // Example: 'user@domain' will become 'user'.
            return Regex.Replace(userName, @"^(?<domain>.*)\\(?<username>.*)|(?<username>[^\@]*)@(?<domain>.*)?$", "${username}");
        }

        private async void OnCancelLogin()
        {
            // Closing returns to the dashboard without any change to the session.
            await NavigateAsync("AccountDashboardPage", null, true);
        }

        /// <inheritdoc/>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <inheritdoc/>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
        }
    }
}
