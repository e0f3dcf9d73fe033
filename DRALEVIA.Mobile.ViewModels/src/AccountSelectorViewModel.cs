using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Prism.Events;
using Prism.Navigation;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Provides functionality for viewing page selector of ManageAccount.
    /// </summary>
    public class AccountSelectorViewModel : BaseViewModel, INavigationAware
    {
        /// <summary>
        /// Set only from the navigation parameter in Initialize; stays false when the caller passes
        /// no "IsPageSelectorEnabled" entry, which makes selection open the flyout instead of going
        /// back.
        /// </summary>
        private bool pageSelectorEnabled;

        private CustomDelegateCommand<CustomerAccountModel> accountSelectedCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountSelectorViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="sitecoreService">The Sitecore service.</param>
        public AccountSelectorViewModel(
            IEventAggregator eventAggregator,
            INavigationService navigationService,
            ISitecoreService sitecoreService)
            : base(sitecoreService, navigationService)
        {
            EventManager = eventAggregator;
        }

        /// <inheritdoc/>
        protected override void OnUserProfileLoaded(UserProfile profile)
        {
            // The list is replaced with a new collection rather than cleared, so the bound view
            // sees one property change instead of per-item events.
            AccountListItems = new ObservableCollection<CustomerAccountModel>(profile.ContractAccounts);
        }

        /// <inheritdoc/>
        public async override void OnViewLoaded()
        {
            // Content is fetched only once per instance; later loads reuse the cached CurrentItem.
            if (CurrentItem == null)
            {
                await this.GetSitecoreContentByName(this.ViewModelName);
            }

            base.OnViewLoaded();
        }

        /// <inheritdoc/>
        protected override void OnSelectedAccountChanged(UserProfile profile)
        {
        }

        /// <inheritdoc/>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <inheritdoc/>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        /// <inheritdoc/>
        public override void Initialize(INavigationParameters parameters)
        {
            parameters.TryGetValue<bool>("IsPageSelectorEnabled", out pageSelectorEnabled);
        }

        private IEventAggregator EventManager { get; set; }

        /// <summary>
        /// Gets a value indicating whether the page selector is enabled.
        /// </summary>
        public bool IsPageSelectorEnabled => pageSelectorEnabled;

        private ObservableCollection<CustomerAccountModel> accountListItems = new ObservableCollection<CustomerAccountModel>();

        /// <summary>
        /// Gets the Account List.
        /// </summary>
        public ObservableCollection<CustomerAccountModel> AccountListItems
        {
            get => accountListItems;
            set => this.SetProperty(ref accountListItems, value);
        }

        /// <summary>
        /// Gets the on account selected command.
        /// </summary>
        public CustomDelegateCommand<CustomerAccountModel> OnAccountSelctedCommand =>
            accountSelectedCommand ?? (accountSelectedCommand = new CustomDelegateCommand<CustomerAccountModel>(
                async (account) =>
                {
                    // The selection must be stored before publishing, because subscribers read the
                    // selected account from the same profile passed in the event.
                    ProfileService.SetSelectedAccount(account.AccountNumber, account.EsiId);
                    EventAggregator.GetEvent<SelectedCustomerAccountHasChanged>().Publish(UserProfile);
                    NavigationParameters param = new NavigationParameters();

                    // Lets the page being returned to know it should refresh for the new account.
                    param.Add("AccountSelectionChanged", true);
                    if (IsPageSelectorEnabled)
                    {
                        // Reached when this page was pushed from a header or settings page, so
                        // going back returns there with the flag.
                        await NavigationService.GoBackAsync(param);
                    }
                    else
                    {
                        // NOTE: Only open the flyout menu if we're in the dashboard or
                        // some area of the profile screen
                        if (global::Xamarin.Forms.Application.Current.MainPage is FlyoutPage)
                        {
                            // Opening the flyout is skipped when the main page is not a
                            // FlyoutPage, because the property only applies to that page type.
                            global::Xamarin.Forms.Application.Current.MainPage.SetValue(FlyoutPage.IsPresentedProperty, true);
                        }
                    }
                }));
    }
}
