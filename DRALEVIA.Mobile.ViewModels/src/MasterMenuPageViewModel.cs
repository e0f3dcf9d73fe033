/*
 * Builds the side menu for the user's selected account and navigates when an item is tapped. Once
 * the profile arrives, OnUserProfileLoaded calls SetupMenu. SetupMenu asks the content service for
 * the menu by partner and account number, then maps the result into MenuItems inside a busy
 * action.
 */
using System.Collections.Generic;
using AutoMapper;
using Prism.Navigation;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels.Events;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Menu of the master page: its items come from the content service for the selected account,
    /// and tapping one navigates to its path.
    /// </summary>
    public class MasterMenuPageViewModel : BaseViewModel
    {
        private readonly ISitecoreItemService sitecoreItemService;
        private readonly IMapper mapper;
        private List<MenuItemModel> menuItems;

        public string Title { get; } = "Menu";

        public List<MenuItemModel> MenuItems
        {
            get => menuItems;
            set => SetProperty(ref menuItems, value);
        }

        public CustomDelegateCommand<MenuItemModel> TapGestureCommand { get; private set; }

        public MasterMenuPageViewModel(INavigationService navigationService, ISitecoreItemService sitecoreItemService, IMapper mapper)
            : base(navigationService)
        {
            this.sitecoreItemService = sitecoreItemService;
            this.mapper = mapper;
            TapGestureCommand = new CustomDelegateCommand<MenuItemModel>(OnMenuItemTapped);
        }

        /// <summary>
        /// Declared async void, so callers cannot await it or catch its errors. With no profile
        /// loaded, it returns and leaves the previous MenuItems in place.
        /// </summary>
        public async void SetupMenu()
        {
            var profile = UserProfile;
            if (profile == null)
                return;
            await PerformBusyActionAsync(async () =>
            {
                var items = await sitecoreItemService.GetNavigationMenu(profile.PartnerNumber, profile.SelectedAccountNumber);
                // The whole list is replaced rather than edited in place, so the view gets one new
                // list per load.
                MenuItems = mapper.Map<List<MenuItemModel>>(items);
            });
        }

        private async void OnMenuItemTapped(MenuItemModel item)
        {
            // Items that only group a submenu have no path of their own.
            if (string.IsNullOrEmpty(item?.NavigationPath))
                return;
            // Navigates by the item's own path.
            await NavigateAsync(item.NavigationPath, true);
        }

        /// <summary>
        /// Runs on each profile load, so switching the selected account rebuilds the menu for the
        /// new account.
        /// </summary>
        protected override void OnUserProfileLoaded(UserProfile profile)
        {
            SetupMenu();
        }
    }
}
