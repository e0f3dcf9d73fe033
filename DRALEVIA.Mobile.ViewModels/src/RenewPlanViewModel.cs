/*
 * Backs a plan renewal screen. ShopOtherPlansCommand navigates to "ShopPlanPage", OnViewLoaded
 * loads content once, and OnUserProfileLoaded stores the profile. Offers and IsVisible raise
 * change notifications through SetProperty. Once a profile is stored, each OnAppearing runs an
 * empty action through PerformBusyActionAsync.
 */
using System;
using System.Collections.ObjectModel;
using Prism.Navigation;
using AutoMapper;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Mobile.ViewModels.Events;

namespace DRALEVIA.Mobile.ViewModels
{
    public class RenewPlanViewModel : BaseViewModel
    {
        private Core.Models.UserProfile currentProfile;

        private ObservableCollection<Services.Client.Models.Offer> _offers;
        public ObservableCollection<Services.Client.Models.Offer> Offers
        {
            get { return _offers; }
            set
            {
                SetProperty(ref _offers, value);
            }
        }

        private bool isVisible;
        public bool IsVisible
        {
            get { return isVisible; }
            set { SetProperty(ref isVisible, value); }
        }
        private readonly IEnrollmentService EnrollmentService;
        private readonly IServiceManager<IEnrollmentApi> EnrollmentManager;
        private readonly IMapper mapper;

        public CustomDelegateCommand ShopOtherPlansCommand { get; set; }

        public RenewPlanViewModel(INavigationService navigationService, IEnrollmentService enrollmentService, IEnrollmentApi enrollmentApi, IMapper mapper, ISitecoreService sitecoreService) : base(sitecoreService, navigationService)
        {
            EnrollmentService = enrollmentService;
            this.mapper = mapper;
            EnrollmentManager = new ServiceManager<IEnrollmentApi>(enrollmentApi);
            ShopOtherPlansCommand = new CustomDelegateCommand(ShopOtherPlans);
        }

        private async void ShopOtherPlans()
        {
            await NavigateAsync("ShopPlanPage", null, false);
        }

        public override async void OnAppearing()
        {
            base.OnAppearing();
            // currentProfile is set only in OnUserProfileLoaded, so any appearance before the
            // profile arrives skips the busy call.
            if (currentProfile != null)
            {
                await PerformBusyActionAsync(() => { });
            }
        }

        public override async void OnViewLoaded()
        {
            if (CurrentItem == null)
            {
                // Content is looked up by the fixed name "ElectricVehicleSavingsViewModel".
                await GetSitecoreContentByName("ElectricVehicleSavingsViewModel");
            }
            base.OnViewLoaded();
        }

        protected async override void OnUserProfileLoaded(Core.Models.UserProfile profile)
        {
            await PerformBusyActionAsync(async () =>
            {
                // An exception here is passed to ExceptionsManager and also recorded as a
                // "RenewPlanViewModelError" event, all inside the outer busy wrapper.
                try
                {
                    currentProfile = profile;
                    await PerformBusyActionAsync(() => { });
                }
                catch (Exception ex)
                {
                    ExceptionsManager.Manage(this, ex);
                    ExceptionsManager.RecordEvent("RenewPlanViewModelError", this);
                }
            });
        }
    }
}
