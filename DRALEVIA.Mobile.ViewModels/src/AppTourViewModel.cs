using System;
using System.Threading.Tasks;
using Prism.Navigation;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels.Events;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Provides the logic for handling App Tour scenarios.
    /// </summary>
    public class AppTourViewModel : BaseViewModel, INavigationAware
    {
        /// <summary>
        /// Gets the credential store service.
        /// </summary>
        public ICredentialStoreService CredentialStoreService { get; private set; }

        /// <summary>
        /// Gets or sets the video URL.
        /// </summary>
        public string VideoUrl
        {
            get => videoUrl;
            set => this.SetProperty(ref videoUrl, value);
        }

        // Gets a boolean value which indicates if videoUrl is valid.
        private bool IsVideoUrlValid => videoUrl.HasValue() && Uri.IsWellFormedUriString(videoUrl, UriKind.Absolute);

        /// <summary>
        /// Gets or sets the dismiss the App Tour command.
        /// </summary>
        public CustomDelegateCommand DismissCommand { get; set; }

        private string videoUrl = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="AppTourViewModel"/> class.
        /// </summary>
        /// <param name="sitecoreService">The Sitecore service.</param>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="credentialStoreService">The credentialStore service.</param>
        public AppTourViewModel(
            ISitecoreService sitecoreService,
            INavigationService navigationService,
            ICredentialStoreService credentialStoreService)
            : base(sitecoreService, navigationService)
        {
            CredentialStoreService = credentialStoreService;
            DismissCommand = new CustomDelegateCommand(async () => await DismissAsync());
        }

        /// <inheritdoc/>
        public override async void OnViewLoaded()
        {
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }

            base.OnViewLoaded();
        }

        /// <inheritdoc/>
        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            // Assumes CurrentItem has loaded by the time the profile arrives; a missing "VideoUrl"
            // key gives an empty string, which fails validation.
            this.VideoUrl = CurrentItem.GetValueOrDefault("VideoUrl", string.Empty);

            // The tour is marked dismissed only when there is a video to show, so it is stored
            // once per account.
            if (IsVideoUrlValid)
            {
                var authAccount = profile.LocalAccount.SetPropertyValue(AccountProperty.IsAppTourDismissed, true);
                if (authAccount != null)
                {
                    try
                    {
                        await CredentialStoreService.SaveAsync(authAccount);
                    }
                    catch (Exception ex)
                    {
                        // A save failure is recorded only; the tour may then appear again on a
                        // later launch.
                        this.ExceptionsManager.RecordException(this, ex);
                    }
                }
            }
        }

        // Dismisses the App Tour and navigates to 'AccountDashboardPage'.
        private async Task DismissAsync()
        {
            // The absolute path resets the navigation stack so the tour cannot be returned to with
            // back.
            await this.NavigateAsync("/MasterPage/NavigationPage/AccountDashboardPage", null, false);
        }

        /// <inheritdoc/>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <inheritdoc/>
        public async void OnNavigatedTo(INavigationParameters parameters)
        {
            // If we don't have an valid VideoUrl then display the AccountDashBoardPage.
            if (!IsVideoUrlValid)
            {
                await NavigateAsync("AccountDashboardPage", true);
            }
        }
    }
}
