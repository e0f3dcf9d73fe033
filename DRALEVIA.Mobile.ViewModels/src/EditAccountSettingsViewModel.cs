/*
 * Edits the selected account's nickname and mailing address. When the profile loads, the form is
 * filled from the account's mailing address, or from its service address when there is no mailing
 * address, and InitializeAsync loads the field labels from page content. Save runs the injected
 * validator on this view model, builds an update request from the form's getters and sends it to
 * the customer API inside a busy action. On confirmed success the nickname and mapped address are
 * copied onto the local account. Save then navigates back, and Cancel just goes back.
 */
using AutoMapper;
using FluentValidation;
using Prism.Navigation;
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.ViewModels
{
    public class EditAccountSettingsViewModel : BaseViewModel, IInitializeAsync
    {
        /// <summary>
        /// Runs against this instance in OnSaveCommand, so its rules see the getter-adjusted values
        /// such as the five-character postal code.
        /// </summary>
        private readonly IValidator<EditAccountSettingsViewModel> _validator;
        private bool isPostOfficeBox;
        private string postOfficeBoxNumber;
        private string streetNumber;
        private string streetName;
        private string unitNumber;
        private string city;
        private string state;
        private string postalCode;
        private string accountNickname;
        private string _mailingFormPOText;
        private string _mailingFormPOBoxText;
        private string _mailingFormStreetNumText;
        private string _mailingFormStreetNameText;
        private string _mailingFormSecondaryAddressText;
        private string _mailingFormCityAddressText;
        private string _mailingFormStateAddressText;
        private string _mailingFormPCAddressText;

        #region Public properties
        private IMapper Mapper { get; set; }
        private ICustomerApi CustomerService { get; set; }

        public Command SaveCommand { get; set; }
        public Command CancelCommand { get; set; }


        public bool IsPostOfficeBox { get => isPostOfficeBox; set => SetProperty(ref isPostOfficeBox, value); }

        public string PostOfficeBoxNumber
        {
            // Reads empty whenever IsPostOfficeBox is off, so a stored box number is not sent with
            // a street address; the stored value comes back if the box is turned on again.
            get => isPostOfficeBox ? postOfficeBoxNumber : string.Empty;
            set => SetProperty(ref postOfficeBoxNumber, value);
        }

        public string StreetNumber { get => streetNumber; set => SetProperty(ref streetNumber, value); }

        public string StreetName { get => streetName; set => SetProperty(ref streetName, value); }

        /// <summary>
        /// Reads null while IsPostOfficeBox is on, so a PO box address is sent without a unit
        /// number; the stored value is kept in the field.
        /// </summary>
        public string UnitNumber { get => isPostOfficeBox ? null : unitNumber; set => SetProperty(ref unitNumber, value); }

        public string City { get => city; set => SetProperty(ref city, value); }

        public string State { get => state; set => SetProperty(ref state, value); }

        /// <summary>
        /// Only the first five characters are returned, so "12345-6789" reads as "12345", while the
        /// full value stays in the field; null and values of five characters or fewer pass through
        /// unchanged.
        /// </summary>
        public string PostalCode
        {
            get
            {
                if (postalCode != null && postalCode.Length > 5)
                {
                    return new string(postalCode.Take(5).ToArray());
                }
                return postalCode;
            }
            set => SetProperty(ref postalCode, value);
        }

        public string AccountNickname { get => accountNickname; set => SetProperty(ref accountNickname, value); }
        /// <summary>
        /// These label texts are filled from page content in InitializeAsync.
        /// </summary>
        public string MailingFormPOText
        {
            get => _mailingFormPOText;
            set => SetProperty(ref _mailingFormPOText, value);

        }

        public string MailingFormPOBoxText
        {
            get => _mailingFormPOBoxText;
            set => SetProperty(ref _mailingFormPOBoxText, value);

        }

        public string MailingFormStreetNumText
        {
            get => _mailingFormStreetNumText;
            set => SetProperty(ref _mailingFormStreetNumText, value);

        }

        public string MailingFormStreetNameText
        {
            get => _mailingFormStreetNameText;
            set => SetProperty(ref _mailingFormStreetNameText, value);

        }

        public string MailingFormSecondaryAddressText
        {
            get => _mailingFormSecondaryAddressText;
            set => SetProperty(ref _mailingFormSecondaryAddressText, value);

        }

        public string MailingFormCityAddressText
        {
            get => _mailingFormCityAddressText;
            set => SetProperty(ref _mailingFormCityAddressText, value);

        }

        public string MailingFormStateAddressText
        {
            get => _mailingFormStateAddressText;
            set => SetProperty(ref _mailingFormStateAddressText, value);

        }

        public string MailingFormPCAddressText
        {
            get => _mailingFormPCAddressText;
            set => SetProperty(ref _mailingFormPCAddressText, value);

        }

        #endregion

        #region Constructors
        public EditAccountSettingsViewModel(INavigationService navigationService,
            ICustomerApi customerService,
            IMapper mapper,
            ISitecoreService sitecoreService,
            IValidator<EditAccountSettingsViewModel> validator)
            : base(sitecoreService, navigationService)
        {
            Mapper = mapper;
            CustomerService = customerService;
            SaveCommand = new Command(OnSaveCommand);
            CancelCommand = new Command(OnCancelCommand);
            _validator = validator;
        }
        #endregion

        protected override void OnUserProfileLoaded(UserProfile profile)
        {
            // With no selected account the form is left untouched; the nickname is overwritten
            // only when the account has one.
            var account = profile.GetSelectedAccount();

            if (account != null)
            {
                if (account.HasNickname)
                {
                    AccountNickname = account.Nickname;
                }

                // The mailing address wins when present; otherwise the service address seeds the
                // form, so saving can turn it into a mailing address.
                var address = account.MailingAddress ?? account.ServiceAddress;

                if (address != null)
                {
                    // The PO box toggle is derived from whether a box number has a value, which in
                    // turn decides what the PostOfficeBoxNumber and UnitNumber getters return.
                    IsPostOfficeBox = address.PostOfficeBoxNumber.HasValue();
                    PostOfficeBoxNumber = address.PostOfficeBoxNumber;
                    StreetNumber = address.StreetNumber;
                    StreetName = address.StreetName;
                    UnitNumber = address.UnitNumber;
                    City = address.City;
                    State = address.State;
                    PostalCode = address.PostalCode;
                }
            }
        }

        /// <summary>
        /// Invalid input shows the validator's messages one per line, or a generic message when
        /// there are none, and returns before any request is built.
        /// </summary>
        private async void OnSaveCommand()
        {
            var results = _validator.Validate(this);
            var errors = results.GetValidationErrorMessages();

            if (!results.IsValid)
            {
                if (errors != null && errors.Any())
                {
                    await AlertAsync(Mobile.Common.Constants.AlertDialogTitles.ValidationFailed, string.Join(System.Environment.NewLine, errors.ToArray()), "Close");
                }
                else
                {
                    await AlertAsync(Mobile.Common.Constants.AlertDialogTitles.ValidationFailed, Mobile.Common.Constants.ValidationMessages.GENERICVALIDATIONMESSAGE, "Close");
                }
                return;
            }
            // Captured before the request so a confirmed success updates this same account object.
            var selectedAccount = UserProfile.GetSelectedAccount();

            // Any platform other than iOS is reported with the Android channel.
            var channel = Device.RuntimePlatform.Equals(Device.iOS) ? UpdateMailingAddressRequest.ChannelEnum.EliteIOS : UpdateMailingAddressRequest.ChannelEnum.EliteAndroid;

            // Values come through the property getters, so the PO box, unit number and postal-code
            // rules apply here; IsProfileMailingAddress, the English preference and the "US"
            // country are fixed.
            var request = new UpdateMailingAddressRequest()
            {
                Channel = channel,
                PartnerNumber = UserProfile.PartnerNumber,
                AccountNumber = UserProfile.SelectedAccountNumber,
                IsProfileMailingAddress = false,
                Nickname = AccountNickname,
                LanguagePreference = UpdateMailingAddressRequest.LanguagePreferenceEnum.English,
                MailingAddress = new DRALEVIA.Services.Client.Models.Address
                {
                    ESIID = UserProfile.SelectedEsiId,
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
            // Created outside the busy action so the lambda can add the flag and GoBackAsync,
            // which runs after it, can pass it on.
            var navigationParameters = new NavigationParameters();
            await PerformBusyActionAsync(async () =>
            {
                var mailingAddressUpdateResponse = await CustomerService.CustomerUpdateMailingAddressAsync(request);

                // A null response shows a warning and leaves the lambda before the flag is added,
                // so navigation back still happens but with empty parameters.
                if (mailingAddressUpdateResponse == null)
                {
                    await DialogService.ShowAlertDialogAsync(CurrentItem["TitleWarningText"],
                        CurrentItem["WarningUpdateNotSaved"]);
                    return;
                }

                // A null Success counts as not confirmed.
                var mailingAddressUpdateConfirmed = mailingAddressUpdateResponse.Success.GetValueOrDefault(false);

                // Only a confirmed update changes the local account; Mapper converts the service
                // address into the mobile model, and the analytics call is skipped when no tracker
                // is registered. A failure shows the returned messages, if any, one per line.
                if (mailingAddressUpdateConfirmed)
                {
                    selectedAccount.Nickname = AccountNickname;
                    selectedAccount.MailingAddress = Mapper.Map<DRALEVIA.Mobile.Models.Address>(request.MailingAddress);
                    var tracker = Xamarin.Forms.DependencyService.Get<IAnalyticsTracker>();
                    tracker?.TrackAction("AccountSettingsUpdate", new System.Collections.Generic.Dictionary<string, object>() { { "dralevia.mobile.account_settings_update", 1 } });

                }
                else if (mailingAddressUpdateResponse.Messages.NotNullOrEmpty())
                {
                    await DialogService.ShowAlertDialogAsync(CurrentItem["TitleUpdateFailed"],
                        string.Join(System.Environment.NewLine, mailingAddressUpdateResponse.Messages));
                }

                // Added for both success and failure, so the previous page can tell whether the
                // profile changed.
                navigationParameters.Add("UserProfileUpdated", mailingAddressUpdateConfirmed);
            });
            // Runs after the busy action completes for any input that passed validation, whatever
            // the service returned.
            await NavigationService.GoBackAsync(navigationParameters);
        }

        private async void OnCancelCommand()
        {
            await NavigationService.GoBackAsync();
        }

        /// <summary>
        /// Content is looked up by the runtime class name, and the eight label texts are copied
        /// from it once it has loaded.
        /// </summary>
        public override async Task InitializeAsync(INavigationParameters parameters)
        {

            await GetSitecoreContentByName(this.GetType().Name);

            MailingFormCityAddressText = CurrentItem["TextCityAddress"];
            MailingFormPCAddressText = CurrentItem["TextPostalCodeAddress"];
            MailingFormPOBoxText = CurrentItem["TextPOBox"];
            MailingFormPOText = CurrentItem["LabelIsPostOffice"];
            MailingFormSecondaryAddressText = CurrentItem["TextSecondaryAddress"];
            MailingFormStateAddressText = CurrentItem["TextStateAddress"];
            MailingFormStreetNameText = CurrentItem["TextStreetName"];
            MailingFormStreetNumText = CurrentItem["TextStreetNumber"];
        }
    }
}
