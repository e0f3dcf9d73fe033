/*
 * Backs the communication preferences screen: it reads the customer's saved alert and report
 * choices from the consumption API when OnUserProfileLoaded receives the profile, maps them onto
 * bindable properties, and writes them back through SaveCommand. The constructor fills the
 * language and payment-due pickers from fixed lists. The loaded service values are then matched
 * against those lists, so the lists must be in place before the profile callback runs. A
 * successful save navigates back with a flag for the previous page, while
 * EditCommunicationPreferencesCommand opens a web page for editing instead. CostExceedAmount keeps
 * its text in dollar form by reformatting itself on each assignment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Navigation;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Mobile.ViewModels.Exceptions;

namespace DRALEVIA.Mobile.ViewModels
{
    public class CommunicationPrefsViewModel : BaseViewModel
    {
        IConsumptionApi consumptionService;

        private List<string> _languages;
        public List<string> Languages
        {
            get { return _languages; }
            set { SetProperty(ref _languages, value); }
        }

        private string _selectedLanguage;
        public string SelectedLanguage
        {
            get { return _selectedLanguage; }
            set { SetProperty(ref _selectedLanguage, value); }
        }

        private bool _costExceedAlert;
        public bool CostExceedAlert
        {
            get { return _costExceedAlert; }
            set { SetProperty(ref _costExceedAlert, value); }
        }

        private string _costExceedAmount;
        public string CostExceedAmount
        {
            get { return _costExceedAmount; }
            // The setter runs CostExceedAmount_Changed after storing the value, and that method
            // may assign the property a second time with the reformatted text.
            set { SetProperty(ref _costExceedAmount, value); CostExceedAmount_Changed(); }
        }

        private bool _usageExceedAlert;
        public bool UsageExceedAlert
        {
            get { return _usageExceedAlert; }
            set { SetProperty(ref _usageExceedAlert, value); }
        }

        private int _usageExceedPerc;
        public int UsageExceedPerc
        {
            get { return _usageExceedPerc; }
            set { SetProperty(ref _usageExceedPerc, value); }
        }

        private bool _electricityReport;
        public bool ElectricityReport
        {
            get { return _electricityReport; }
            set { SetProperty(ref _electricityReport, value); }
        }

        private bool _paymentDueAlert;
        public bool PaymentDueAlert
        {
            get { return _paymentDueAlert; }
            set { SetProperty(ref _paymentDueAlert, value); }
        }

        private List<string> _paymentDueRange;
        public List<string> PaymentDueRange
        {
            get { return _paymentDueRange; }
            set { SetProperty(ref _paymentDueRange, value); }
        }

        private string _selectedPaymentDueRange;
        public string SelectedPaymentDueRange
        {
            get { return _selectedPaymentDueRange; }
            set { SetProperty(ref _selectedPaymentDueRange, value); }
        }

        private bool _budgetAlert;
        public bool BudgetAlert
        {
            get { return _budgetAlert; }
            set { SetProperty(ref _budgetAlert, value); }
        }

        private string _budgetAlertAmount;
        public string BudgetAlertAmount
        {
            get { return _budgetAlertAmount; }
            set { SetProperty(ref _budgetAlertAmount, value); }
        }

        private bool _usageAlert;
        public bool UsageAlert
        {
            get { return _usageAlert; }
            set { SetProperty(ref _usageAlert, value); }
        }

        private int _usageAlertPercentage;
        public int UsageAlertPercentage
        {
            get { return _usageAlertPercentage; }
            set { SetProperty(ref _usageAlertPercentage, value); }
        }

        public CustomDelegateCommand SaveCommand { get; set; }

        public CustomDelegateCommand EditCommunicationPreferencesCommand { get; set; }


        /// <summary>
        /// Picker sources are assigned here, before any profile load, because OnUserProfileLoaded
        /// looks up the saved language and payment-due range inside these lists.
        /// </summary>
        public CommunicationPrefsViewModel(ISitecoreService sitecoreService, INavigationService navigationService, IConsumptionApi consumptionService): base(sitecoreService, navigationService)
        {
            this.consumptionService = consumptionService;
            this.SaveCommand = new CustomDelegateCommand(Save);

            Languages = Helper.Languages;
            PaymentDueRange = Helper.PaymentDueRange;

            EditCommunicationPreferencesCommand = new CustomDelegateCommand(EditCommunicationPreferences);

        }
        /// <summary>
        /// Content is fetched only while CurrentItem is still empty, so showing the view again
        /// reuses what was already downloaded; the fetch is awaited before base.OnViewLoaded runs.
        /// </summary>
        public async override void OnViewLoaded()
        {
            if (this.CurrentItem == null)
            {
                await this.GetSitecoreContentByName(ViewModelName);
            }


            base.OnViewLoaded();
        }

        /// <summary>
        /// Runs inside PerformBusyActionAsync; a null response leaves every property at its current
        /// value. Nullable flags fall back to false, so a missing alert setting shows as switched
        /// off.
        /// </summary>
        protected async override void OnUserProfileLoaded(UserProfile profile)
        {
            await PerformBusyActionAsync(async () =>
            {

                var preferencesResponse = await consumptionService.ConsumptionGetCustomerPreferencesMobileAsync(profile.PartnerNumber, profile.SelectedAccountNumber, profile.SelectedEsiId, null, null);
                if (preferencesResponse != null)
                {
                    // Picks the single list entry whose text contains the service's language
                    // value; no match gives null, and more than one match makes SingleOrDefault
                    // throw.
                    this.SelectedLanguage = Languages.SingleOrDefault(language => language.Contains(preferencesResponse.Language));

                    this.PaymentDueAlert = preferencesResponse.PaymentDueAlert.GetValueOrDefault(false);

                    // The range arrives as text. A number is treated as a 1-based position in
                    // PaymentDueRange, so "2" selects the second entry; a number outside the list
                    // makes ElementAt throw, and the catch then looks for an entry containing the
                    // raw text. Text that is not a number leaves the selection unchanged.
                    if (preferencesResponse.PaymentDueAlertRange.HasValue())
                    {
                        try
                        {
                            if (int.TryParse(preferencesResponse.PaymentDueAlertRange, out var paymentDueRange))
                            {
                                this.SelectedPaymentDueRange = PaymentDueRange.ElementAt(paymentDueRange - 1);
                            }
                        }
                        catch
                        {
                            this.SelectedPaymentDueRange = PaymentDueRange.SingleOrDefault(r => r.Contains(preferencesResponse.PaymentDueAlertRange));
                        }
                    }

                    this.BudgetAlert = preferencesResponse.BudgetAlert.GetValueOrDefault(false);
                    this.BudgetAlertAmount = preferencesResponse.BudgetAlertAmount;


                    this.UsageAlert = preferencesResponse.UsageAlert.GetValueOrDefault(false);
                    this.UsageAlertPercentage = Convert.ToInt32(preferencesResponse.UsageAlertPercent);


                    this.ElectricityReport = preferencesResponse.EurReport.GetValueOrDefault(false);
                }

            });
        }

        /// <summary>
        /// Account number is passed before partner number here, the reverse of the read call's
        /// order. Only the busy-action result decides what follows: a response with Success true
        /// records two analytics events and goes back, a response with Success false does nothing,
        /// and an error with no response is handed to ExceptionsManager.
        /// </summary>
        async void Save()
        {
            var result = await PerformBusyActionAsync(async () =>
            {
                return await consumptionService.ConsumptionSetCustomerPreferencesMobileAsync(
                    UserProfile.SelectedAccountNumber,
                    UserProfile.PartnerNumber,
                    UserProfile.SelectedEsiId,
                    UserProfile.EmailAddress,
                    BudgetAlert,
                    BudgetAlertAmount,
                    UsageAlert,
                    Convert.ToString(UsageAlertPercentage),
                    ElectricityReport,
                    PaymentDueAlert,
                    SelectedPaymentDueRange,
                    SelectedLanguage);
            });




            if (result != null && result.Response != null)
            {
                if (result.Response.Success.GetValueOrDefault(false))
                {
                    AnalyticsTracker.Track("UpdateProfile", "dralevia.mobile.profile_update", 1);

                    AnalyticsTracker.Track("SaveCommunicationPreferences", "dralevia.mobile.save_communication_preferences", 1);

                    NavigationParameters parameters = new NavigationParameters();
                    // This value is always true here, since the branch is only entered on success.
                    parameters.Add("CommunicationPreferencesChanged", result.Response.Success.GetValueOrDefault(false));
                    await NavigationService.GoBackAsync(parameters);
                }
            }
            else if (result != null && result.HasError)
            {
                ExceptionsManager.Manage(this, result.Exception);
            }

        }


        /// <summary>
        /// Strips every dollar sign and puts one back in front, so "12$5" becomes "$125". Text that
        /// is only "$" strips to empty and is written back as empty, and the next call returns at
        /// once on it. Reassigning only when the text differs stops the setter from recursing
        /// without end: the second pass finds the value already formatted.
        /// </summary>
        private void CostExceedAmount_Changed()
        {
            if (string.IsNullOrEmpty(CostExceedAmount))
            {
                return;
            }

            var updatedCostExceedAmount = CostExceedAmount.Replace("$", string.Empty);
            // Added the $ in front for the amount entered by user
            if (updatedCostExceedAmount.HasValue())
            {
                updatedCostExceedAmount = string.Format("${0}", updatedCostExceedAmount);
            }

            // Only set the property again if it is different from the current value
            if (!updatedCostExceedAmount.Equals(CostExceedAmount, StringComparison.OrdinalIgnoreCase))
            {
                CostExceedAmount = updatedCostExceedAmount;
            }
        }

        private async void EditCommunicationPreferences()
        {

            NavigationParameters navParams = new NavigationParameters();
            // The target page gets the edit URL and a title read from the loaded content, so
            // CurrentItem must be loaded before this command runs.
            navParams.Add("url", Mobile.Common.Constants.EditCommunicationPrefWebURL);
            navParams.Add("title", CurrentItem["LinkEditCommunicationPreferences"]);
            // The leading slash makes this an absolute Prism path, so the navigation stack is
            // rebuilt along the listed pages instead of the page being pushed onto the current
            // stack.
            await navigationService.NavigateAsync("/MasterPage/NavigationPage/ProfileInformationPage/CommunicationPrefsPage/AuthenticatedWebViewerPage", navParams);
        }



    }
}
