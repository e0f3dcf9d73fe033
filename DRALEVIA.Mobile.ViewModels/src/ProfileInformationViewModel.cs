/*
 * Shows a customer's profile by copying account details from the loaded user profile, contact and
 * login settings each time the page appears, and communication preferences fetched from the
 * consumption API into bindable properties. OnUserProfileLoaded fills the account fields and then
 * awaits GetCommunicationPreferences. OnNavigatedTo fetches preferences again when the page it
 * came back from passes CommunicationPreferencesChanged as true. Each alert threshold stores its
 * raw string and is formatted on read only while its matching flag is on. Four commands open the
 * edit pages.
 */
using FluentValidation;
using System;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Prism.Navigation;
using Prism.Commands;
using Prism.Services;

using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;

using DRALEVIA.Mobile.Core.DataAccess;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;

using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.ViewModels;
using DynamicData;
using System.Reactive.Linq;
using Plugin.Fingerprint;
using AutoMapper;
using Prism.Common;
using Plugin.Settings.Abstractions;
using System.Net.Http;
using DRALEVIA.Mobile.Core;

namespace DRALEVIA.Mobile.ViewModels
{
    public class ProfileInformationViewModel : BaseViewModel, INavigationAware
    {
        /// <summary>
        /// Holds the most recent preferences response; every fetch overwrites it, and it is read
        /// only inside GetCommunicationPreferences.
        /// </summary>
        CustomerPreferencesMobileResponse preferencesResponse = null;

        string accountOwner;
        string userName;
        string accountNumber;
        string serviceAddress;
        string esiId;
	    string homePhoneNumber;
        string primaryEmailAddress;
        string preferredLanguage;
        bool budgetAlertEnabled;
        string budgetAlertThreshold;
        bool usageAlertEnabled;
        string usageAlertThreshold;
        bool usageReportEnabled;
        bool paymentReminderEnabled;
        string paymentReminderThreshold;
        bool usingSameMailingAddress;
	    string mailingAddress;
	    bool rememberUserEnabled;
	    bool biometricAuthenticationEnabled;
	    string securityQuestion;

        public ProfileInformationViewModel(ISitecoreService sitecoreService, INavigationService navigationService, IConsumptionApi consumptionService)
		    : base(sitecoreService, navigationService)
        {
            // A null consumption API fails construction at once, so later fetches can call it
            // without checks.
            ConsumptionService = consumptionService ?? throw new ArgumentNullException(nameof(consumptionService), $"The specified argument cannot be null");

            EditMailingAddressCommand = new Command(OnEditMailingAddress);
            EditLoginPreferencesCommand = new Command(OnEditLoginPreferences);
            EditCustomerInformationCommand = new Command(OnEditCustomerInformation);
            EditCommunicationPreferencesCommand = new Command(OnEditCommunicationPreferences);
        }

        private IConsumptionApi ConsumptionService { get; set; }

        public string DefaultDisabledText { get => "Disabled"; }

	    public string AccountOwner { get => accountOwner; set { SetProperty(ref accountOwner, value); } }
	    public string UserName { get => userName; set { SetProperty(ref userName, value); } }
	    public string AccountNumber { get => accountNumber; set { SetProperty(ref accountNumber, value); } }
	    public string ServiceAddress { get => serviceAddress; set { SetProperty(ref serviceAddress, value); } }
	    public string EsiId { get => esiId; set { SetProperty(ref esiId, value); } }
	    public string HomePhoneNumber { get => homePhoneNumber; set { SetProperty(ref homePhoneNumber, value); } }
	    public string PrimaryEmailAddress { get => primaryEmailAddress; set { SetProperty(ref primaryEmailAddress, value); } }
	    public string PreferredLanguage { get => preferredLanguage; set { SetProperty(ref preferredLanguage, value); } }
	    public bool BudgetAlertEnabled { get => budgetAlertEnabled; set { SetProperty(ref budgetAlertEnabled, value); } }
	    /// <summary>
	    /// Reads back as currency in the current culture only while budget alerts are on and the
	    /// stored text parses as a decimal; for example "25" becomes "$25.00" under a US culture.
	    /// Disabled alerts and text that does not parse both give an empty string.
	    /// </summary>
	    public string BudgetAlertThreshold
	    {
            get
            {
                decimal alert;
                if (budgetAlertEnabled && decimal.TryParse(budgetAlertThreshold, out alert))
                {
                    return string.Format("{0:C}", alert);
                }

                return string.Empty;
            }
	  	    // Stores the raw amount and notifies only when that raw value changes, so a flag
	  	    // change alone does not refresh this property.
	  	    set { SetProperty(ref budgetAlertThreshold, value); }
	    }

	    public bool UsageAlertEnabled { get => usageAlertEnabled; set { SetProperty(ref usageAlertEnabled, value); } }
	    public string UsageAlertThreshold
	    {
            // Appends a percent sign to the stored value while usage alerts are on, so "15" reads
            // as "15%"; otherwise it reads as empty.
            get => (usageAlertEnabled) ? usageAlertThreshold + "%" : string.Empty;

            set { SetProperty(ref usageAlertThreshold, value); }
	    }

	    public bool UsageReportEnabled { get => usageReportEnabled; set { SetProperty(ref usageReportEnabled, value); } }
	    public bool PaymentReminderEnabled { get => paymentReminderEnabled; set { SetProperty(ref paymentReminderEnabled, value); } }
	    public string PaymentReminderThreshold
	    {
            // Returns the stored text only while payment reminders are on and the text passes
            // HasValue, and empty otherwise.
            get => (paymentReminderEnabled && paymentReminderThreshold.HasValue()) ? paymentReminderThreshold : string.Empty;
		    set { SetProperty (ref paymentReminderThreshold, value); }
	    }

	    public bool UsingSameMailingAddress { get => usingSameMailingAddress; set { SetProperty(ref usingSameMailingAddress, value); } }
	    public string MailingAddress { get => mailingAddress; set { SetProperty(ref mailingAddress, value); } }
	    public bool RememberUserEnabled { get => rememberUserEnabled; set { SetProperty(ref rememberUserEnabled, value); } }
	    public bool BiometricAuthenticationEnabled { get => biometricAuthenticationEnabled; set { SetProperty(ref biometricAuthenticationEnabled, value); } }
        public string SecurityQuestion { get => securityQuestion; set { SetProperty(ref securityQuestion, value); } }

        public Command EditCustomerInformationCommand { get; set; }
        public Command EditCommunicationPreferencesCommand { get; set; }
        public Command EditMailingAddressCommand { get; set; }
        public Command EditLoginPreferencesCommand { get; set; }

        async void OnEditLoginPreferences()
        {
            await NavigateAsync ("EditLoginPreferencesPage");
        }

        async void OnEditMailingAddress()
        {
            // The mailing address editor receives ProfileParameter set to "profile".
            var navigationParameters = new NavigationParameters { { "ProfileParameter", "profile" } };
            await NavigateAsync("EditMailingAddressPage", navigationParameters);
        }

        async void OnEditCustomerInformation()
        {
            await NavigateAsync("EditCustomerInformationPage");
        }

        async void OnEditCommunicationPreferences()
        {
            await NavigateAsync("CommunicationPrefsPage");
        }

        public override async void OnViewLoaded()
        {
            // Content is requested by the view model's name only while CurrentItem is null, so a
            // later load reuses what was already fetched.
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName (ViewModelName);
            }

            base.OnViewLoaded();
        }

        /// <summary>
        /// Runs as a busy action that awaits the preferences fetch, which starts its own nested
        /// busy action.
        /// </summary>
        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            await PerformBusyActionAsync(async () =>
            {
	            var account = profile.GetSelectedAccount();
                AccountOwner = profile.AccountOwner;
                AccountNumber = profile.SelectedAccountNumber;
                EsiId = profile.SelectedEsiId;
                UserName = profile.UserName;
                // Service address comes from the selected account, while the account number and
                // ESI id come straight from the profile.
                ServiceAddress = account.ServiceAddress.GetFormattedMultiLineString();

                await GetCommunicationPreferences(profile);
            });
        }

        /// <summary>
        /// Runs on every appearance, so contact and login values edited on other pages show up when
        /// the user returns here.
        /// </summary>
        public override async void OnAppearing()
        {
            await PerformBusyActionAsync(async () =>
            {
                // Format telephone number
                var formattedPhoneNumber = Regex.Replace(UserProfile.HomePhoneNumber, @"(\d{3})(\d{3})(\d{4})", "($1) $2-$3");
	            var isAvailable = await CrossFingerprint.Current.IsAvailableAsync();

                HomePhoneNumber = formattedPhoneNumber;
		        SecurityQuestion = UserProfile.SecurityQuestion;
		        PrimaryEmailAddress = UserProfile.EmailAddress.ToLower();
                MailingAddress = UserProfile.MailingAddress.GetFormattedString();
		        RememberUserEnabled = UserProfile.LocalAccount.IsRememberUserEnabled;
		        // Biometric login shows as on only if the device reports fingerprint support and
		        // the local account has the setting on.
		        BiometricAuthenticationEnabled = isAvailable && UserProfile.LocalAccount.IsBiometricAuthenticationEnabled;
		        // A missing mailing address counts as using the service address, as does one equal
		        // to the selected service address.
		        UsingSameMailingAddress = UserProfile.MailingAddress == null || UserProfile.MailingAddress.Equals(UserProfile.GetSelectedServiceAddress());
            });
        }

        async Task GetCommunicationPreferences(UserProfile profile)
        {
            await PerformBusyActionAsync (async() =>
            {
                // Communications Preferences
                preferencesResponse = await ConsumptionService.ConsumptionGetCustomerPreferencesMobileAsync(profile.PartnerNumber, profile.SelectedAccountNumber, profile.SelectedEsiId);

                // A null response leaves every preference property at its previous value.
                if (preferencesResponse != null)
                {
                    PreferredLanguage = preferencesResponse.Language;
                    UsageReportEnabled = preferencesResponse.EurReport ?? false;
                    PaymentReminderEnabled = preferencesResponse.PaymentDueAlert ?? false;

                    if (preferencesResponse.PaymentDueAlertRange.HasValue())
                    {
                        // Leading zeros are dropped, so "05" becomes "5" and "00" becomes an empty
                        // string.
                        PaymentReminderThreshold = preferencesResponse.PaymentDueAlertRange.TrimStart('0') ?? "";
                    }
                    else
                    {
                        PaymentReminderThreshold = string.Empty;
                    }

                    // Each flag is assigned before its threshold. A missing flag counts as off.
                    BudgetAlertEnabled = preferencesResponse.BudgetAlert ?? false;
                    BudgetAlertThreshold = preferencesResponse.BudgetAlertAmount;
                    UsageAlertEnabled = preferencesResponse.UsageAlert ?? false;
                    UsageAlertThreshold = preferencesResponse.UsageAlertPercent;

                    // The threshold getters depend on their flags, and SetProperty notifies only
                    // when the raw string changes. Raising these by hand refreshes the display
                    // when only a flag changed, for example when the same amount stays stored but
                    // budget alerts turn on.
                    RaisePropertyChanged(nameof(BudgetAlertThreshold));
                    RaisePropertyChanged(nameof(UsageAlertThreshold));
                    RaisePropertyChanged(nameof(PaymentReminderThreshold));
                }
            });
        }

        /// <summary>
        /// Required by INavigationAware; leaving this page needs no cleanup.
        /// </summary>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public async void OnNavigatedTo(INavigationParameters parameters)
        {
	        // Refresh preferences data on return, forcing new data retrieval in case anything has changed
	        if (parameters.TryGetValue("CommunicationPreferencesChanged", out bool shouldRefresh))
	        {
		        if (shouldRefresh)
		        {
			        // Uses the current UserProfile, so the fetch targets whichever account is
			        // selected at the time of the return.
			        await GetCommunicationPreferences(UserProfile);
		        }
	        }
        }
    }
}
