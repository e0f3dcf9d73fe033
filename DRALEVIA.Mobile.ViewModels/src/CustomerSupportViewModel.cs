/*
 * Backs the customer support screen: once the view loads it fetches page content if none is
 * present, then pulls the outage-report location list from the content API and exposes it for
 * selection. Choosing a location broadcasts a MessagingCenter message with this view model as
 * sender. Commands dial a support number through the platform launcher and open the FAQ site in an
 * in-app web viewer titled from the loaded content. When the configured REST base URL contains
 * ".pp.", shaking the device while the page is showing pops up a dialog listing the app's
 * configuration settings.
 */
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;
using System.Linq;
using Xamarin.Essentials;

namespace DRALEVIA.Mobile.ViewModels
{
    public class CustomerSupportViewModel : BaseViewModel, INavigationAware
    {
        #region Private Properties

        /// <summary>
        /// Filled only by ReportPowerOutageAsync, and only with a non-empty list; stays null until
        /// then.
        /// </summary>
        private List<ReportOutages> _locationList;
        private ReportOutages selectedLocation;
        #endregion

        #region Public Properties
        /// <summary>
        /// Built once in the constructor around the injected API; ReportPowerOutageAsync makes its
        /// call through InvokeAsync on it.
        /// </summary>
        private IServiceManager<ISitecoreApi> SitecoreApiClientManager { get; set; }
        public List<ReportOutages> LocationList
        {
            get { return _locationList; }
            set
            {
                SetProperty(ref _locationList, value);
            }
        }


        public ReportOutages SelectedLocation
        {
            get
            {
                return selectedLocation;
            }
            set
            {
                SetProperty(ref selectedLocation, value);
                // The message goes out on every assignment, after SetProperty, even when the new
                // value equals the old one; subscribers receive this view model as sender and can
                // read SelectedLocation from it.
                MessagingCenter.Send(this, "SelectedLocation");
            }
        }
        public bool IsCallLayoutVisible { get; set; }

        public CustomDelegateCommand<string> DialNumberCommand { get; set; }
        public CustomDelegateCommand SearchFaqCommand { get; set; }
        #endregion

        #region Constructors

        public CustomerSupportViewModel(
            ISitecoreApi sitecoreApi,
            ISitecoreService sitecoreService,
            INavigationService navigationService)
            : base(sitecoreService, navigationService)
        {
            SitecoreApiClientManager = new ServiceManager<ISitecoreApi>(sitecoreApi);

            // The lambda awaits DialNumber so the command passes its string parameter straight
            // through as the number to dial.
            DialNumberCommand = new CustomDelegateCommand<string>(async (x) => await DialNumber(x));
            SearchFaqCommand = new CustomDelegateCommand(SearchFaq);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Content loads first, and only when CurrentItem is still null, so later reads such as
        /// SearchFaq's title lookup find it; the outage list follows and base handling runs last.
        /// </summary>
        public override async void OnViewLoaded()
        {
            if (CurrentItem == null)
                await GetSitecoreContentByName(ViewModelName);
            await ReportPowerOutageAsync();
            base.OnViewLoaded();
        }

        private async Task ReportPowerOutageAsync()
        {
            // The call runs inside the busy wrapper and the service manager; the result carries
            // HasError and Exception plus a nested Response whose own Response holds the list.
            var reportOutageResponse = await PerformBusyActionAsync(async () =>
            {
                return await SitecoreApiClientManager.InvokeAsync(async (api) =>
                {
                    return await api.SitecoreGetReportOutagesAsync();
                }, null);
            });

            // LocationList is replaced only when there is no error and the nested list is non-null
            // with at least one entry; an empty result keeps whatever list was already shown.
            if (!reportOutageResponse.HasError && reportOutageResponse.Response != null
                 && reportOutageResponse.Response.Response != null && reportOutageResponse.Response.Response.Any())
            {
                LocationList = reportOutageResponse.Response.Response;
            }

            // Errors go to ExceptionsManager instead of being thrown, so OnViewLoaded still
            // reaches base.OnViewLoaded.
            if(reportOutageResponse.HasError)
            {
                ExceptionsManager.Manage(this, reportOutageResponse.Exception);
            }
        }

        /// <summary>
        /// Keeps only the text before the first "or", so "800-555-0100 or 800-555-0199" becomes
        /// "800-555-0100 " with its trailing space, then asks the launcher to open a tel: URI; the
        /// bool TryOpenAsync returns is not used.
        /// </summary>
        private async Task DialNumber(string dailNum)
        {
            if(!string.IsNullOrEmpty(dailNum) && dailNum.Contains("or"))
            {
                dailNum = dailNum.Substring(0, dailNum.IndexOf("or"));
            }

            var uri = new Uri("tel:" + dailNum);

            await Launcher.TryOpenAsync(uri);
        }

        /// <summary>
        /// The title comes from the content key "SearchOurFAQs", so CurrentItem has to be loaded
        /// first; the absolute path starting with "/" makes Prism rebuild the stack with the web
        /// viewer above the support page.
        /// </summary>
        private async void SearchFaq()
        {
            var parameters = new NavigationParameters
            {
                { "url",  Mobile.Common.Constants.CustomerSupportWebURL},
                {  "title" , CurrentItem["SearchOurFAQs"] }
            };

            await navigationService.NavigateAsync("/MasterPage/NavigationPage/CustomerSupportPage/AuthenticatedWebViewerPage", parameters);
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
           
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {

        }

        /// <summary>
        /// Shake diagnostics are wired only when RestBaseUrl contains ".pp."; the sensor is started
        /// before the handler is attached.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            if (Models.Settings.RestBaseUrl.Contains(".pp."))
            {
                ToggleAccelerometer(true);
                Accelerometer.ShakeDetected += Accelerometer_ShakeDetected;
            }
        }
        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // Mirrors OnAppearing with the same check, detaching the handler before stopping the
            // sensor, so the handler stays attached only while the page is showing.
            if (Models.Settings.RestBaseUrl.Contains(".pp."))
            {
                Accelerometer.ShakeDetected -= Accelerometer_ShakeDetected;
                ToggleAccelerometer(false);
            }
        }
        /// <summary>
        /// Writes one "Name: value" line per setting and shows them in an alert titled "Settings";
        /// any exception is caught and ignored, so none escapes this async void handler.
        /// </summary>
        private async void Accelerometer_ShakeDetected(object sender, EventArgs e)
        {
            try
            {
                StringBuilder sBuilder = new StringBuilder();

                sBuilder.AppendLine("ApplicationName: " + Models.Settings.ApplicationName);
                sBuilder.AppendLine("RestBaseUrl: " + Models.Settings.RestBaseUrl);
                sBuilder.AppendLine("WebBaseUrl: " + Models.Settings.WebBaseUrl);
                sBuilder.AppendLine("PaymetricTokenizerUrl: " + Models.Settings.PaymetricTokenizerUrl);
                sBuilder.AppendLine($"CachingInHours: {Models.Settings.CachingInHours}");
                sBuilder.AppendLine("Device: " + Models.Settings.Device);
                sBuilder.AppendLine($"IsRunningInRealWorld: {Models.Settings.IsRunningInRealWorld}");
                sBuilder.AppendLine($"LatestDBVersion: {Models.Settings.LatestDBVersion}");
                sBuilder.AppendLine($"ShowAdminOptions: {Models.Settings.ShowAdminOptions}");
                sBuilder.AppendLine($"MediaLastUpdated: {Models.Settings.MediaLastUpdated}");
                await DialogService.ShowAlertDialogAsync("Settings", sBuilder.ToString());
            }
            catch(Exception)
            {

            }
        }
        /// <summary>
        /// Checking IsMonitoring means Start runs only when idle and Stop only when running;
        /// FeatureNotSupportedException on a device without the sensor, and any other exception,
        /// are swallowed, leaving shake detection inactive.
        /// </summary>
        void ToggleAccelerometer(bool start)
        {
            try
            {
                if (start)
                {
                    if (!Accelerometer.IsMonitoring)
                        Accelerometer.Start(SensorSpeed.Default);
                }
                else
                {
                    if (Accelerometer.IsMonitoring)
                        Accelerometer.Stop();
                }
            }
            catch (FeatureNotSupportedException)
            {

            }
            catch (Exception)
            {

            }
        }
        #endregion
    }
}
