/*
 * Backs a form for editing the profile's mailing address. OnViewLoaded fetches page content once
 * and copies the field labels into bindable properties, and OnUserProfileLoaded copies the
 * profile's address into the editable fields. The getters for the PO box number, unit number and
 * postal code shape what is sent: a PO box address sends a null unit, a street address sends an
 * empty box number, and the postal code is cut to five characters. Save posts the request, maps
 * the sent address onto the profile on success, and then navigates back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Prism.Navigation;
using DRALEVIA.Mobile.Common;
using static DRALEVIA.Mobile.Common.Constants;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.ViewModels
{
	public class EditMailingAddressViewModel : BaseViewModel, INavigationAware
	{
		/// <summary>
		/// Converts the request's service Address into the app's Address model stored on
		/// UserProfile after a successful save.
		/// </summary>
		private IMapper Mapper { get; set; }

		public EditMailingAddressViewModel(ISitecoreService sitecoreService, INavigationService navigationService, ICustomerApi customerService, IMapper mapper) : base(sitecoreService, navigationService)
		{
            Mapper = mapper;
            CustomerService = customerService;
            SaveCommand = new Command(OnSaveCommand);
            CancelCommand = new Command(OnCancelCommand);
        }

        private ICustomerApi CustomerService { get; set; }

        public Command SaveCommand { get; set; }

        public Command CancelCommand { get; set; }

        private bool isPostOfficeBox;

        public bool IsPostOfficeBox
        {
            get => isPostOfficeBox;
            set => SetProperty(ref isPostOfficeBox, value);
        }

        private string postOfficeBoxNumber;

        public string PostOfficeBoxNumber
        {
            // When PO box mode is off, reads return empty but the stored number is kept, so
            // switching back on shows it again.
            get
            {
                if (isPostOfficeBox)
                {
                    return postOfficeBoxNumber;
                }

                return string.Empty;
            }

            set => SetProperty(ref postOfficeBoxNumber, value);
        }

        private string streetNumber;

        public string StreetNumber
        {
            get => streetNumber;
            set => SetProperty(ref streetNumber, value);
        }

        private string streetName;

        public string StreetName
        {
            get => streetName;
            set => SetProperty(ref streetName, value);
        }

        private string unitNumber;

        public string UnitNumber
        {
            // In PO box mode this returns null rather than empty, and the stored unit is kept for
            // when the mode is switched off.
            get
            {
                if (isPostOfficeBox)
                {
                    return null;
                }

                return unitNumber;
            }

            set => SetProperty(ref unitNumber, value);
        }

        private string city;

        public string City
        {
            get => city;
            set => SetProperty(ref city, value);
        }

        private string state;

        public string State
        {
            get => state;
            set => SetProperty(ref state, value);
        }

        private string postalCode;

        public string PostalCode
        {
            get
            {
                // "12345-6789" reads as "12345"; null values and values of five characters or
                // fewer pass through unchanged. The full value stays in the field.
                if (postalCode != null && postalCode.Length > 5)
                {
                    return new string(postalCode.Take(5).ToArray());
                }
                return postalCode;
            }

            set => SetProperty(ref postalCode, value);
        }



		/// <summary>
		/// Label texts for the form fields, filled from the content item in OnViewLoaded.
		/// </summary>
		private string _mailingFormPOText;

        public string MailingFormPOText
		{
			get => _mailingFormPOText;
			set => SetProperty(ref _mailingFormPOText, value);
		}

		private string _mailingFormPOBoxText;

		public string MailingFormPOBoxText
		{
			get => _mailingFormPOBoxText;
			set => SetProperty(ref _mailingFormPOBoxText, value);
		}

		private string _mailingFormStreetNumText;

		public string MailingFormStreetNumText
		{
			get => _mailingFormStreetNumText;
			set => SetProperty(ref _mailingFormStreetNumText, value);
		}

		private string _mailingFormStreetNameText;

		public string MailingFormStreetNameText
		{
			get => _mailingFormStreetNameText;
			set => SetProperty(ref _mailingFormStreetNameText, value);
		}

		private string _mailingFormSecondaryAddressText;

		public string MailingFormSecondaryAddressText
		{
			get => _mailingFormSecondaryAddressText;
			set => SetProperty(ref _mailingFormSecondaryAddressText, value);
		}

		private string _mailingFormCityAddressText;

		public string MailingFormCityAddressText
		{
			get => _mailingFormCityAddressText;
			set => SetProperty(ref _mailingFormCityAddressText, value);
		}

		private string _mailingFormStateAddressText;

		public string MailingFormStateAddressText
		{
			get => _mailingFormStateAddressText;
			set => SetProperty(ref _mailingFormStateAddressText, value);
		}

		private string _mailingFormPCAddressText;

		public string MailingFormPCAddressText
		{
			get => _mailingFormPCAddressText;
			set => SetProperty(ref _mailingFormPCAddressText, value);
		}

        public override async void OnViewLoaded()
        {
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }

            // Reads these keys by indexer, so CurrentItem must be loaded by this point.
            MailingFormCityAddressText = CurrentItem["TextCityAddress"];
            MailingFormPCAddressText = CurrentItem["TextPostalCodeAddress"];
            MailingFormPOBoxText = CurrentItem["TextPOBox"];
            MailingFormPOText = CurrentItem["LabelIsPostOffice"];
            MailingFormSecondaryAddressText = CurrentItem["TextSecondaryAddress"];
            MailingFormStateAddressText = CurrentItem["TextStateAddress"];
            MailingFormStreetNameText = CurrentItem["TextStreetName"];
            MailingFormStreetNumText = CurrentItem["TextStreetNumber"];

            base.OnViewLoaded();
        }

		protected override void OnUserProfileLoaded(UserProfile profile)
		{
            // With no mailing address on the profile, every field keeps its current value.
            if (profile.MailingAddress != null)
            {
                // PO box mode is on when the profile has a box number, which decides what the
                // shaping getters return on save.
                IsPostOfficeBox = profile.MailingAddress.PostOfficeBoxNumber.HasValue();
                PostOfficeBoxNumber = profile.MailingAddress.PostOfficeBoxNumber;
                StreetNumber = profile.MailingAddress.StreetNumber;
                StreetName = profile.MailingAddress.StreetName;
                UnitNumber = profile.MailingAddress.UnitNumber;
                City = profile.MailingAddress.City;
                State = profile.MailingAddress.State;
                PostalCode = profile.MailingAddress.PostalCode;
            }
        }

		private async void OnSaveCommand()
		{
            // The selected account supplies the nickname sent with the request, so it must not be
            // null here.
            var account = UserProfile.GetSelectedAccount();
            // Any platform other than "iOS" is reported as Android.
            var channel = Device.RuntimePlatform.Equals("iOS") ? UpdateMailingAddressRequest.ChannelEnum.iOS : UpdateMailingAddressRequest.ChannelEnum.Android;
            // Built from the getters, so the PO box, unit and five-character postal code rules
            // apply to what is sent.
            var request = new UpdateMailingAddressRequest
            {
                PartnerNumber = UserProfile.PartnerNumber,
                AccountNumber = UserProfile.SelectedAccountNumber,
                IsProfileMailingAddress = true,
                Channel = channel,
                LanguagePreference = UpdateMailingAddressRequest.LanguagePreferenceEnum.EnglishEnum,
                Nickname = account.Nickname,
                MailingAddress = new Services.Client.Models.Address
                {
					ESIID = string.Empty,
                    StreetNumber = StreetNumber,
                    StreetName = StreetName,
                    UnitNumber = UnitNumber,
                    City = City,
                    State = State,
                    Country = "US",
                    PostalCode = PostalCode,
                    POBox = PostOfficeBoxNumber
                }
            };

            // Created outside the busy action so the flag added inside it reaches GoBackAsync.
            var navigationParameters = new NavigationParameters();
            await PerformBusyActionAsync(async () =>
            {
                var result = await CustomerService.CustomerUpdateMailingAddressAsync(request);
                // A null response shows the warning, adds no flag, and still returns to the
                // previous page.
                if (result == null)
                {
                    await DialogService.ShowAlertDialogAsync(CurrentItem["TitleWarningText"], CurrentItem["WarningUpdateNotSaved"]);
                    return;
                }

                // A null Success counts as not confirmed.
                var mailingAddressUpdateConfirmed = result.Success.GetValueOrDefault(false);
                if (mailingAddressUpdateConfirmed)
                {
                    // The profile is updated from the request that was sent, not from anything
                    // returned by the server.
                    UserProfile.MailingAddress = Mapper.Map<Mobile.Models.Address>(request.MailingAddress);
                    Xamarin.Forms.DependencyService.Get<IAnalyticsTracker>()?
                        .TrackAction("UpdateProfile", new Dictionary<string, object> { {"dralevia.mobile.profile_update", 1} });
                }
                else if (result.Messages.NotNullOrEmpty())
                {
                    await DialogService.ShowAlertDialogAsync(CurrentItem["TitleUpdateFailed"], string.Join(Environment.NewLine, result.Messages));
                }

                // Added for both confirmed and failed responses, with true only when Success was
                // true.
                navigationParameters.Add("UserProfileUpdated", mailingAddressUpdateConfirmed);
            });

			await NavigationService.GoBackAsync(navigationParameters);
		}

        /// <summary>
        /// Leaves without saving. The edited fields are never copied back to the profile.
        /// </summary>
        private async void OnCancelCommand()
        {
            await NavigationService.GoBackAsync();
        }

        private string pageNavigatedFrom = string.Empty;

        public void OnNavigatedFrom(INavigationParameters parameters)
		{
		}

		public void OnNavigatedTo(INavigationParameters parameters)
		{
		}
	}
}
