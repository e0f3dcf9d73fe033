/*
 * Lets the user edit the email address and primary phone number and sends them to the customer
 * API. When the view loads, Sitecore content for the page is fetched if none is held yet, and the
 * OnUserProfileLoaded override fills the fields from the profile. Saving validates the view model
 * itself with the injected FluentValidation validator and turns the first error key into page text
 * through CurrentItem. If validation passes, the contact data is posted inside a busy action. On
 * success the shared UserProfile is updated, an analytics action is tracked and the page goes back
 * with a UserProfileUpdated flag; on failure an alert is shown and the page stays open.
 */
using FluentValidation;
using Prism.Navigation;
using Prism.Navigation.TabbedPages;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using static DRALEVIA.Mobile.Common.Constants;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;
using AutoMapper;

namespace DRALEVIA.Mobile.ViewModels
{
    public class EditCustomerInformationViewModel : BaseViewModel, 
        INavigationAware
    {
        #region private property(ies)
        /// <summary>
        /// Validates the whole view model on save, and its error messages are used as keys into the
        /// Sitecore content item rather than as display text.
        /// </summary>
        private IValidator<EditCustomerInformationViewModel> Validator { get; set; }
        private ICustomerApi CustomerService { get; set; }

        private ISitecoreApi SitecoreItemService { get; set; }




        private string emailAddress;
        private string confirmEmailAddress;
        private string primaryPhoneNumber;
        private string selectedSecurityQuestion;
        private bool biometricAuthenticationEnabled;
        private ObservableCollection<string> securityQuestions;
        private string selectedSecurityQuestionAnswer;
        #endregion

        #region public command(s)
        public Command SaveCommand { get; set; }
        public Command CancelSaveCommand { get; set; }
        #endregion

        #region public property(ies)
        public string EmailAddress
        {
            // A null is read back as an empty string, so the validator and the update request
            // never get null for the email. The confirm and phone getters below do the same, but
            // the security question properties do not.
            get => emailAddress ?? string.Empty;
            set => this.SetProperty(ref emailAddress, value);
        }

        public string ConfirmEmailAddress
        {
            get => confirmEmailAddress ?? string.Empty;
            set => this.SetProperty(ref confirmEmailAddress, value);
        }

        public string PrimaryPhoneNumber
        {
            get => primaryPhoneNumber ?? string.Empty;
            set => this.SetProperty(ref primaryPhoneNumber, value);
        }

        public string SelectedSecurityQuestion
        {
            get => selectedSecurityQuestion;
            set => this.SetProperty(ref selectedSecurityQuestion, value);
        }

        public bool BiometricAuthenticationEnabled
        {
            get => biometricAuthenticationEnabled;
            set => this.SetProperty(ref biometricAuthenticationEnabled, value);
        }

        public ObservableCollection<string> SecurityQuestions
        {
            get => securityQuestions;
            set => this.SetProperty(ref securityQuestions, value);
        }

        public string SelectedSecurityQuestionAnswer
        {
            get => selectedSecurityQuestionAnswer;
            set => this.SetProperty(ref selectedSecurityQuestionAnswer, value);
        }


        #endregion

        public EditCustomerInformationViewModel(ISitecoreService sitecoreService, INavigationService navigationService,
            ICustomerApi customerService, ISitecoreApi sitecoreApi, IValidator<EditCustomerInformationViewModel> validator)
            : base(sitecoreService, navigationService)
        {
            Validator = validator;
            CustomerService = customerService;

            SitecoreItemService = sitecoreApi;
            SaveCommand = new Command(OnSaveCommand);
            CancelSaveCommand = new Command(OnCancelSaveCommand);
        }

        public override async void OnViewLoaded()
        {
            // Content is fetched only once, and OnSaveCommand indexes CurrentItem with validator
            // messages, so a failed save can only show its text after this lookup has filled
            // CurrentItem.
            if (this.CurrentItem == null)
                await GetSitecoreContentByName("ProfileInformationViewModel");

            base.OnViewLoaded();
        }

        protected override void OnUserProfileLoaded(UserProfile profile)
        {
            EmailAddress = profile.EmailAddress.ToLower();
            // This is written through the field, so no change notification is raised for the
            // confirm value; both values start equal, so an unedited form still has a matching
            // confirmation.
            confirmEmailAddress = this.EmailAddress;
            PrimaryPhoneNumber = profile.HomePhoneNumber;
        }

        private async void OnSaveCommand()
        {
            var validationResults = Validator.Validate(this);
            // Messages are read before IsValid is checked but are used only on the failure
            // branches.
            var messages = validationResults.GetValidationErrorMessages();
            if (validationResults.IsValid)
            {
                await PerformBusyActionAsync(async () =>
                {
                    // Any platform other than iOS is reported as Android.
                    var contentUpdateValue = Device.RuntimePlatform.Equals(Device.iOS) ?
                    UpdateCustomerContactDataRequest.ChannelEnum.iOS :
                    UpdateCustomerContactDataRequest.ChannelEnum.Android;

                    var requestData = new UpdateCustomerContactDataRequest
                    {
                        Channel = contentUpdateValue,
                        LanguagePreference = UpdateCustomerContactDataRequest.LanguagePreferenceEnum.English,
                        PartnerNumber = UserProfile.PartnerNumber,
                        PrimaryEmailAddress = this.EmailAddress,
                        PrimaryPhoneNumber = this.PrimaryPhoneNumber
                    };

                    // A null response ends the save with a warning and without touching the
                    // profile or navigating.
                    var result = await CustomerService.CustomerUpdateCustomerContactDataAsync(requestData);

                    if (result == null)
                    {
                        await DialogService.ShowAlertDialogAsync(AlertDialogTitles.Warning, ErrorMessages.UpdateVerificationFailureMessage);
                        return;
                    }

                    // A missing Success value counts as failure.
                    bool contactUpdated = result.Success ?? false;

                    if (contactUpdated)
                    {
                        // The shared profile changes only after the service confirms the update,
                        // so a failed call leaves local data as it was.
                        UserProfile.EmailAddress = this.EmailAddress;
                        UserProfile.HomePhoneNumber = this.PrimaryPhoneNumber;
                    }
                    else if (result.Messages.NotNullOrEmpty())
                    {
                        // Server messages, when present, are shown as multiple lines in place of
                        // the generic failure text.
                        await DialogService.ShowAlertDialogAsync(AlertDialogTitles.UpdateFailed, result.Messages.ToMultilineString());
                    }
                    else
                    {
                        await DialogService.ShowAlertDialogAsync(AlertDialogTitles.UpdateFailed, ErrorMessages.UpdateVerificationFailureMessage);
                    }

                    // Analytics and navigation happen only on success; failures reach the return
                    // and leave the page open for another attempt.
                    if (contactUpdated)
                    {
                        DependencyService.Get<IAnalyticsTracker>()?
                        .TrackAction("UpdateProfile", new Dictionary<string, object>
                        {
                            { "dralevia.mobile.profile_update", 1 }
                        });

                        var parameters = new NavigationParameters();
                        parameters.Add("UserProfileUpdated", contactUpdated);

                        // The flag, always true here, tells the previous page that the profile
                        // changed.
                        await this.NavigationService.GoBackAsync(parameters);
                    }

                    return;
                });
            }
            else if (messages != null && messages.Any())
            {
                // Only the first message is shown, as the text stored under that key in the
                // content item: for messages [a, b] the dialog shows CurrentItem[a].
                await DialogService.ShowAlertDialogAsync(AlertDialogTitles.ValidationFailed, base.CurrentItem[messages.FirstOrDefault()]);
            }
            else
            {
                // Reached when validation fails without any message, so the user still sees a
                // notice.
                await DialogService.ShowAlertDialogAsync(AlertDialogTitles.ValidationFailed, ValidationMessages.GENERICVALIDATIONMESSAGE);
            }
        }

        private async void OnCancelSaveCommand()
        {
            // With no navigation service, cancel does nothing; otherwise it discards the edits by
            // going back without parameters.
            if (this.NavigationService != null)
            {
                await this.NavigationService.GoBackAsync();
            }
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
        }
    }
}
