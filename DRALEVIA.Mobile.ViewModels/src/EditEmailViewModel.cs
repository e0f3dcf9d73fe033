/*
 * Lets the user change the profile email address, checked against a retyped confirmation before
 * anything is sent. ValidateFields runs three ValidationObject rules through Validator, and
 * ShowErrors turns the resulting messages into per-field invalid flags and a single ErrorText for
 * the view. OnSaveCommand builds the update request only once validation passes and sends it
 * inside a busy action. The outcome is recorded in a captured saved flag and navigation
 * parameters. The page goes back after the busy action ends, and only when the service reported
 * success; otherwise a toast or alert is shown and the page stays open.
 */
using AutoMapper;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.Common;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.ViewModels
{
    public class EditEmailViewModel : BaseViewModel
    {
        #region Private variables

        /// <summary>
        /// Each text is both passed to Validator and compared by value in ShowErrors to choose
        /// which field to flag, so editing a constant keeps both uses in step.
        /// </summary>
        private const string CONFIRM_EMAIL_FORMAT_ERROR = "Invalid confirm email format";
        private const string EMAIL_FORMAT_ERROR = "Invalid email format";
        private const string EMAIL_REQUIRED = "Email required";
        private const string CONFIRM_EMAIL_REQUIRED = "Confirm Email required";
        private const string FIELDS_DONT_MATCH = "Email and Confirm Email don't match";
        private string email;
        private string confirmEmail;

        private bool isInvalidEmail;
        private bool isInvalidConfirmEmail;
        private string errorText;

        #endregion

        #region Properties

        IMapper Mapper { get; set; }
        ICustomerApi CustomerService { get; set; }
        #endregion

        #region Commands and properties

        public Command SaveCommand { get; set; }
        public Command CancelCommand { get; set; }

        public string Email
        {
            get
            {
                return this.email;
            }
            set
            {
                this.SetProperty(ref email, value);
            }
        }

        public string ConfirmEmail
        {
            get
            {
                return this.confirmEmail;
            }
            set
            {
                this.SetProperty(ref confirmEmail, value);
            }
        }

        public bool IsInvalidEmail
        {
            get
            {
                return this.isInvalidEmail;
            }
            set
            {
                this.SetProperty(ref isInvalidEmail, value);
            }
        }

        public bool IsInvalidConfirmEmail
        {
            get
            {
                return this.isInvalidConfirmEmail;
            }
            set
            {
                this.SetProperty(ref isInvalidConfirmEmail, value);
            }
        }
        public string ErrorText
        {
            get
            {
                return this.errorText;
            }
            set
            {
                this.SetProperty(ref errorText, value);
            }
        }

        #endregion

        #region Constructors

        public EditEmailViewModel(INavigationService navigationService, ICustomerApi customerService,
            IMapper mapper)
            : base(navigationService)
        {
            Mapper = mapper;
            CustomerService = customerService;
            SaveCommand = new Command(OnSaveCommand);
            CancelCommand = new Command(OnCancelCommand);
        }

        #endregion

        #region Methods

        protected override void OnUserProfileLoaded(UserProfile profile)
        {
            // An empty or null stored address leaves Email unchanged. ConfirmEmail is never
            // prefilled, so the user has to retype the address before saving.
            if (!string.IsNullOrEmpty(profile.EmailAddress))
            {
                Email = profile.EmailAddress;
            }
        }

        private bool ValidateFields()
        {
            var validationObjects = new List<ValidationObject> {
                new ValidationObject(Validator.EmailAndConfirmEmailMatch, true, Email, ConfirmEmail, "Field required",FIELDS_DONT_MATCH ),
                new ValidationObject(Validator.ValidateEmailFormat, Email , true ,EMAIL_REQUIRED, EMAIL_FORMAT_ERROR ),
                new ValidationObject(Validator.ValidateEmailFormat, ConfirmEmail, true, CONFIRM_EMAIL_REQUIRED, CONFIRM_EMAIL_FORMAT_ERROR )
            };

            // Both flags are reset before each run, so a field fixed since the last attempt loses
            // its invalid state before the new results replace Errors.
            Errors.Clear();
            IsInvalidEmail = false;
            IsInvalidConfirmEmail = false;
            Errors = Validator.Validate(validationObjects);

            if (Errors.Any())
                ShowErrors(Errors);

            // True means no messages came back, which is the only case in which OnSaveCommand goes
            // on to contact the service.
            return !Errors.Any();
        }

        private void ShowErrors(List<string> errors)
        {
            // One message can flag a field, and across the loop both fields can be flagged.
            // ErrorText is overwritten on each pass, so only the last message stays visible, e.g.
            // [FIELDS_DONT_MATCH, EMAIL_FORMAT_ERROR] flags both fields and shows "Invalid email
            // format".
            foreach (var error in errors)
            {
                if (error == EMAIL_REQUIRED || error == EMAIL_FORMAT_ERROR)
                    IsInvalidEmail = true;

                if (error == CONFIRM_EMAIL_REQUIRED || error == FIELDS_DONT_MATCH || error == CONFIRM_EMAIL_FORMAT_ERROR)
                    IsInvalidConfirmEmail = true;

                ErrorText = error;
            }
        }

        #endregion

        #region Commands methods

        private async void OnSaveCommand()
        {
            if (!ValidateFields())
                return;

            //Send Email to service backend:
            var request = new UpdateCustomerEmailAddressRequest
            {
                Channel = Device.RuntimePlatform.Equals(Device.iOS) ? 
                    UpdateCustomerEmailAddressRequest.ChannelEnum.iOS :
                    UpdateCustomerEmailAddressRequest.ChannelEnum.Android,

                LanguagePreference = UpdateCustomerEmailAddressRequest.LanguagePreferenceEnum.English,
                PartnerNumber = UserProfile.PartnerNumber,
                EmailAddress = Email
            };

            // Both values are filled inside the busy action's lambda and read after it, which
            // keeps navigation outside the busy scope.
            var navigationParameters = new NavigationParameters();
            bool saved = false;

            await PerformBusyActionAsync(async () =>
            {
               var result =  await CustomerService.CustomerUpdateCustomerEmailAddressAsync(request);

                // A null response shows a five-second toast and returns without setting saved, so
                // the page stays open.
                if(result == null)
                {
                    DialogService.ShowToastMessage("This is a toastMessage!", TimeSpan.FromSeconds(5));
                    return;
                }

                // A missing Success value counts as failure.
                bool emailUpdated = result.Success ?? false;

                if (emailUpdated)
                {
                    // The profile takes the address from the request, i.e. the Email value at the
                    // moment validation passed, not anything typed later.
                    UserProfile.EmailAddress = request.EmailAddress;

                    // The flag is added only when the update succeeded.
                    navigationParameters.Add("UserProfileUpdated", true);
                    saved = true;
                }
                else if (result.Messages != null && result.Messages.Any())
                {
                    // All server messages are joined one per line; when there are none, a fixed
                    // text is shown instead.
                    await DialogService.ShowAlertDialogAsync("Update Failed", string.Join(Environment.NewLine, result.Messages));
                }
                else
                {
                    await DialogService.ShowAlertDialogAsync("Update Failed", "The email address could not be updated.");
                }

                return;
            });

            if (saved)
                await NavigationService.GoBackAsync(navigationParameters);
        }

        private async void OnCancelCommand()
        {
           // Going back without parameters discards the edit and sends no UserProfileUpdated flag.
           await NavigationService.GoBackAsync();
        }

        #endregion
    }
}
