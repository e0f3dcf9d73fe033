/*
 * View model for a maintenance screen that styles itself by maintenance type and lets the user try
 * to leave once the service is back. InitializeAsync reads the "Type" and "ReloadPath" navigation
 * parameters and loads the maintenance content item if it is not loaded yet. It then picks a
 * background color and a media image for the type and sets the image and reload flags. If the type
 * is none, it goes straight on to the login page. OnViewLoaded fills the scheduled sub-header from
 * the same content item, and the reload command asks the API for maintenance status before
 * navigating away.
 */
using System;
using System.Threading.Tasks;
using Prism.Navigation;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.ViewModels
{
    public class MaintenanceViewModel : BaseViewModel
    {
        private bool imageAvailable;
        private MaintenanceResult.MaintenanceTypeEnum maintenanceType;
        /// <summary>
        /// White is the starting color; maintenance types that the switch in InitializeAsync does
        /// not list keep it.
        /// </summary>
        private string backgroundColor = "#ffffff";
        private byte[] imageData;
        private string scheduledSubHeader;
        private bool reloadEnabled;
        private string reloadPath;
        private CustomDelegateCommand reloadPageCommand;

        public MaintenanceViewModel(ISitecoreService sitecoreService, INavigationService navigationService, ISitecoreApi sitecoreApi)
            : base(sitecoreService, navigationService)
        {
            this.SitecoreApiService = sitecoreApi;
            this.ReloadPageCommand = new CustomDelegateCommand(this.OnReloadPreviousPage);
        }

        public ISitecoreApi SitecoreApiService { get; private set; }

        public bool IsImageAvailable
        {
            get
            {
                return this.imageAvailable;
            }

            set
            {
                this.SetProperty(ref this.imageAvailable, value);
            }
        }

        public MaintenanceResult.MaintenanceTypeEnum MaintenanceType
        {
            get
            {
                return this.maintenanceType;
            }

            set
            {
                this.SetProperty(ref this.maintenanceType, value);
            }
        }

        public string BackgroundColor
        {
            get
            {
                return this.backgroundColor;
            }

            set
            {
                this.SetProperty(ref this.backgroundColor, value);
            }
        }

        public byte[] ImageData
        {
            get
            {
                return this.imageData;
            }

            set
            {
                this.SetProperty(ref this.imageData, value);
            }
        }

        public string ScheduledSubHeader
        {
            get
            {
                return this.scheduledSubHeader;
            }

            set
            {
                this.SetProperty(ref this.scheduledSubHeader, value);
            }
        }

        public bool IsReloadEnabled
        {
            get
            {
                return this.reloadEnabled;
            }

            set
            {
                this.SetProperty(ref this.reloadEnabled, value);
            }
        }

        public string ReloadPath
        {
            get
            {
                return this.reloadPath;
            }

            set
            {
                this.SetProperty(ref this.reloadPath, value);
            }
        }

        public CustomDelegateCommand ReloadPageCommand
        {
            get
            {
                return this.reloadPageCommand;
            }

            set
            {
                this.SetProperty(ref this.reloadPageCommand, value);
            }
        }

        /// <summary>
        /// Runs inside the busy wrapper. If the maintenance check fails, the user gets a connection
        /// alert and stays on this page. Otherwise navigation goes to ReloadPath when it has a
        /// value, else to the absolute "/LoginPage", which in Prism resets the navigation stack.
        /// </summary>
        private async void OnReloadPreviousPage()
        {
            await this.PerformBusyActionAsync(async () =>
            {
                // Only IsFailed is checked on the result; any other outcome counts as success and
                // navigates away.
                var sitecoreApiMaintheanceModeCheckResponse = await this.SitecoreApiService.CallWaitableAsync((api) => api.SitecoreCheckForMaintenanceModeAndRedirectAsync());
                if (sitecoreApiMaintheanceModeCheckResponse.IsFailed)
                {
                    await this.AlertAsync("Connection Failure", "Please make sure your device is connected to the internet and try again.", "Close");
                }
                else
                {
                    await this.NavigationService.NavigateAsync(this.ReloadPath.HasValue() ? this.ReloadPath : "/LoginPage");
                }
            });
        }

        /// <summary>
        /// Loads the maintenance content item if InitializeAsync has not already done so, then
        /// copies its ScheduledSubHeader text when the field has a value.
        /// </summary>
        public override async void OnViewLoaded()
        {
            if (this.CurrentItem == null)
            {
                await this.GetSitecoreContentById(Models.Settings.SitecoreMaintenanceItemId);
            }

            var scheduledSubHeader = this.CurrentItem.GetValue("ScheduledSubHeader");
            if (scheduledSubHeader.HasValue())
            {
                // A "{0}" placeholder is filled with "later"; for example "We will be back {0}"
                // becomes "We will be back later". Text without a placeholder is used as it is.
                var newValue = scheduledSubHeader.Contains("{0}") ? string.Format(scheduledSubHeader, "later") : scheduledSubHeader;
                this.ScheduledSubHeader = newValue;
            }
        }

        /// <summary>
        /// The order matters: the type is parsed first, the content item is loaded second because
        /// the images come from it, then the flags are set, and base initialization runs last.
        /// </summary>
        public async override Task InitializeAsync(INavigationParameters parameters)
        {
            if (parameters.TryGetValue("Type", out string typeString))
            {
                // A missing or unparseable "Type" leaves MaintenanceType at its current value, so
                // the switch below still runs on that value.
                if (Enum.TryParse(typeString, out MaintenanceResult.MaintenanceTypeEnum type))
                {
                    this.MaintenanceType = type;
                }
            }

            // The pictures below are read from the content item.
            if (this.CurrentItem == null)
            {
                await this.GetSitecoreContentById(Models.Settings.SitecoreMaintenanceItemId);
            }

            // Each listed type gets an RGB color, turned into a hex string for BackgroundColor,
            // and the image from its own media field. Unlisted types, none among them, keep the
            // previous color and image.
            switch (this.MaintenanceType)
            {
                case MaintenanceResult.MaintenanceTypeEnum.unexpected:
                case MaintenanceResult.MaintenanceTypeEnum.unexpectederror:
                    this.BackgroundColor = Color.FromRgb(209, 209, 209).ToHex();
                    this.ImageData = await this.sitecoreService.GetMedia(this.CurrentItem.InnerItem, "UnexpectedBackgroundImage");
                    break;
                case MaintenanceResult.MaintenanceTypeEnum.weekly:
                    this.BackgroundColor = Color.FromRgb(27, 72, 93).ToHex();
                    this.ImageData = await this.sitecoreService.GetMedia(this.CurrentItem.InnerItem, "WeeklyBackgroundImage");
                    break;
                case MaintenanceResult.MaintenanceTypeEnum.scheduled:
                    this.BackgroundColor = Color.FromRgb(31, 77, 61).ToHex();
                    this.ImageData = await this.sitecoreService.GetMedia(this.CurrentItem.InnerItem, "ScheduledBackgroundImage");
                    break;
            }

            // The fallback given to GetValueOrDefault is the current path, or an empty string when
            // none is set; without the parameter, ReloadPath is left unchanged.
            if (parameters.TryGetValue("ReloadPath", out string reloadPath))
            {
                this.ReloadPath = reloadPath.GetValueOrDefault(this.reloadPath ?? string.Empty);
            }

            // The image counts as available only when bytes came back, so both null and a
            // zero-length array hide it.
            this.IsImageAvailable = this.ImageData != null && this.ImageData.Length > 0;
            // This compares the enum's underlying values, so reload is enabled for unexpectederror
            // and for any member whose value is at least as large. The order in which the enum
            // declares its members decides the outcome.
            this.IsReloadEnabled = this.MaintenanceType >= MaintenanceResult.MaintenanceTypeEnum.unexpectederror;

            // None means no maintenance is active, so the user goes on to login with a biometric
            // check requested. base.InitializeAsync still runs after this navigation.
            if (this.MaintenanceType == MaintenanceResult.MaintenanceTypeEnum.none)
            {
                await this.NavigateAsync("LoginPage?AutoCheckBiometric=true");
            }

            await base.InitializeAsync(parameters);
        }
    }
}
