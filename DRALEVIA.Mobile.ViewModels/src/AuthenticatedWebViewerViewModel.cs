using System;
using System.Threading.Tasks;
using Prism.Navigation;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Provides functionality for displaying a Webview.
    /// </summary>
    public class AuthenticatedWebViewerViewModel : BaseViewModel, INavigationAware
    {
        private CustomDelegateCommand reloadWebViewerCommand;

        private bool targetUrlIsValid;

        private string accessToken = string.Empty;

        private string targetUrl = string.Empty;

        private string title = string.Empty;

        private bool scalePageToFit = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthenticatedWebViewerViewModel"/> class.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        public AuthenticatedWebViewerViewModel(INavigationService navigationService)
            : base(navigationService)
        {
        }

        /// <summary>
        /// Gets a command used for reloading the contents of the external url.
        /// </summary>
        public CustomDelegateCommand ReloadWebViewerCommand
        {
            get => this.reloadWebViewerCommand;
            set => this.SetProperty(ref this.reloadWebViewerCommand, value);
        }

        /// <summary>
        /// Gets or sets the access token to use for authorization.
        /// </summary>
        public string AccessToken
        {
            get => this.accessToken;
            set => this.SetProperty(ref this.accessToken, value);
        }

        /// <summary>
        /// Gets or sets the url to the external site.
        /// </summary>
        public string TargetUrl
        {
            get => this.targetUrl;
            set => this.SetProperty(ref this.targetUrl, value);
        }

        /// <summary>
        /// Gets a value indicating whether the target url is a valid url.
        /// </summary>
        public bool TargetUrlIsValid
        {
            get => this.targetUrlIsValid;
            set => this.SetProperty(ref this.targetUrlIsValid, value);
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public string Title
        {
            get => this.title;
            set => this.SetProperty(ref this.title, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the page should scale to fit.
        /// </summary>
        public bool ScalePageToFit
        {
            get => this.scalePageToFit;
            set => this.SetProperty(ref this.scalePageToFit, value);
        }

        /// <summary>
        /// Toggles the loading state.
        /// </summary>
        /// <param name="showLoading">Specifies whether to show the loading indicator or not.</param>
        public void ToggleLoading(bool showLoading)
        {
            if (showLoading)
            {
                this.DialogService.ShowLoading(null);
            }
            else
            {
                this.DialogService.HideLoading();
            }
        }

        /// <inheritdoc/>
        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            // The alert is shown but the empty token is still assigned below, so the page loads
            // unauthenticated.
            if (string.IsNullOrEmpty(profile.AccessToken))
            {
                await this.AlertAsync("Login Failed", "There was a problem verifying your credentials. Please try again later.", "Close");
            }

            this.AccessToken = profile.AccessToken;
        }

        /// <inheritdoc/>
        public override async Task InitializeAsync(INavigationParameters parameters)
        {
            // Traffic tagging is on unless the caller passes "traffic" as false.
            bool isTraffic = true;

            if (parameters.TryGetValue("traffic", out bool trafficValue))
            {
                isTraffic = trafficValue;
            }

            if (parameters.TryGetValue("url", out string url))
            {
                if (isTraffic)
                {
                    // Appends with "&" when a query already exists, e.g. "a?x=1" becomes
                    // "a?x=1&traffic=AppiOS" on iOS.
                    var queryDelimiter = url.Contains("?") ? "&" : "?";

                    url += queryDelimiter + "traffic=" + Device.RuntimePlatform switch
                    {
                        Device.iOS => "AppiOS",
                        Device.Android => "Appdroid",
                        _ => "App",
                    };
                }

                // Validated after tagging, so the final URL including the traffic parameter must
                // be absolute.
                this.TargetUrlIsValid = Uri.IsWellFormedUriString(url, UriKind.Absolute);

                // An invalid URL is replaced with empty so the web view never loads a malformed
                // address.
                this.TargetUrl = this.TargetUrlIsValid ? url : string.Empty;
            }

            if (parameters.TryGetValue("title", out string title))
            {
                this.Title = title;
            }

            // The base call runs after parameters are read, so anything it triggers sees the final
            // TargetUrl and Title.
            await base.InitializeAsync(parameters);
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
