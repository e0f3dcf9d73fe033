using Prism.Navigation;
using Prism.Services;
using System;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// ViewModel for viewing the ResetPasswordPage.
    /// </summary>
    public class ResetPasswordViewModel : BaseViewModel
    {
        //The variables
        private string updatedPassword = string.Empty;
        private string confirmUpdatedPassword = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResetPasswordViewModel"/> class.
        /// </summary>
        /// <param name="navigationService">Navigation Service.</param>
        /// <param name="customerService">The Customer API instance to use.</param>
        /// <param name="dialogService">Dialog Service.</param>
        public ResetPasswordViewModel(INavigationService navigationService, ICustomerApi customerService, IPageDialogService dialogService)
            : base(navigationService)
        {
            ResetPasswordCommand = new CustomDelegateCommand(ResetPassword);
            CancelCommand = new CustomDelegateCommand(Cancel);
            CustomerService = customerService;
        }

        private ICustomerApi CustomerService { get; set; }

        private string UserName { get; set; }

        /// <summary>
        /// Gets or sets the Updated Password.
        /// </summary>
        public string UpdatedPassword
        {
            get
            {
                return updatedPassword;
            }

            set => SetProperty(ref updatedPassword, value);
        }

        /// <summary>
        /// Gets or sets the Confirm updated password.
        /// </summary>
        public string ConfirmUpdatedPassword
        {
            get
            {
                return confirmUpdatedPassword;
            }

            set => SetProperty(ref confirmUpdatedPassword, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="CustomDelegateCommand"/> associated with the ability to reset the password.
        /// </summary>
        public CustomDelegateCommand ResetPasswordCommand { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="CustomDelegateCommand"/> associated with the ability to cancel change password.
        /// </summary>
        public CustomDelegateCommand CancelCommand { get; set; }

        private async void ResetPassword()
        {
            // Both fields must be non-empty. A value made only of whitespace still passes this
            // check.
            if (string.IsNullOrEmpty(UpdatedPassword) || string.IsNullOrEmpty(ConfirmUpdatedPassword))
            {
                await AlertAsync("Attention", "You must complete the form below to continue.", "Close");
                return;
            }

            // This comparison is ordinal and case-sensitive.
            if (!UpdatedPassword.Equals(ConfirmUpdatedPassword))
            {
                await AlertAsync("Attention", "The passwords you entered do not match", "Close");
                return;
            }

            // UserName comes from the "Username" navigation parameter and is null if that
            // parameter was absent.
            var request = new ChangePasswordRequest()
            {
                UserName = UserName,
                CurrentPassword = UpdatedPassword,
                UpdatedPassword = ConfirmUpdatedPassword,
            };

            await PerformBusyActionAsync(
                async () =>
                {
                    var result = await CustomerService.CallAsync(api => api.CustomerChangePasswordAsync(request));

                    // Call failures are passed to the exceptions manager, and no alert is shown
                    // from here.
                    if (result.HasError)
                    {
                        ExceptionsManager.Manage(this, result.Exception);
                        return;
                    }

                    // A null Success falls through to the error alert.
                    if (result.Response.Success == true)
                    {
                        await AlertAsync("Password Updated", "Your password has been changed. Click the button below to return to the login page.", "Login");
                        // Absolute navigation replaces the stack, so going back does not return to
                        // this form.
                        await NavigationService.NavigateAsync("/LoginPage?ItemId=resetPassword");
                    }
                    else
                    {
                        await AlertAsync("Error", "There was a problem updating your password. Please call us at 1-800-555-0100 for help updating your MyAccount password.", "Close");
                    }
                });
        }

        private async void Cancel()
        {
            await NavigateAsync("LoginPage");
        }

        /// <summary>
        /// Initializes the view model with navigation parameters.
        /// </summary>
        /// <param name="parameters">The navigation parameters.</param>
        public override void Initialize(INavigationParameters parameters)
        {
            // If the "Username" parameter is missing, UserName stays null.
            if (parameters.TryGetValue("Username", out string username))
            {
                UserName = username;
            }

            base.Initialize(parameters);
        }
    }
}
