using System;
using Prism.Events;
using Prism.Navigation;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Provides functionality for displaying the service address with account switch,
    /// which is shown in the header view.
    /// </summary>
    public class AccountServiceAddressHeaderViewModel : BaseViewModel
    {
        private CustomerAccountModel selectedCustomerAccount;

        /// <summary>
        /// Starts false so the switch command does nothing until a profile with more than one
        /// contract account has loaded.
        /// </summary>
        private bool canSwitchContractAccount = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountServiceAddressHeaderViewModel"/> class.
        /// </summary>
        /// <param name="sitecoreService">The Sitecore service.</param>
        public AccountServiceAddressHeaderViewModel(ISitecoreService sitecoreService)
            : base(sitecoreService)
        {
            // The command is always enabled; the guard inside the handler decides whether
            // navigation happens.
            this.SwitchContractAccountCommand = new CustomDelegateCommand(OnSwitchContractAccount);
        }

        /// <summary>
        /// Gets or sets the switch contract account command.
        /// </summary>
        public CustomDelegateCommand SwitchContractAccountCommand { get; set; }

        /// <summary>
        /// Gets a value indicating whether the selected account has a nickname associated with it.
        /// </summary>
        public bool SelectedAccountHasNickname => this.selectedCustomerAccount != null &&
            this.selectedCustomerAccount.Nickname.HasValue();

        /// <summary>
        /// Gets or sets the selected account that is being managed.
        /// </summary>
        public CustomerAccountModel SelectedCustomerAccount
        {
            get => this.selectedCustomerAccount;
            set => this.SetProperty(ref this.selectedCustomerAccount, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the user is able to switch contract accounts.
        /// </summary>
        public bool CanSwitchContractAccount
        {
            get => this.canSwitchContractAccount;
            set => this.SetProperty(ref this.canSwitchContractAccount, value);
        }

        private async void OnSwitchContractAccount()
        {
            // With zero or one contract account there is nothing to switch to, so the tap is
            // ignored.
            if (this.CanSwitchContractAccount)
            {
                // Tells the selector to go back after a choice instead of opening the flyout menu.
                var navParam = new NavigationParameters
                {
                    { "IsPageSelectorEnabled", true },
                };

                await this.NavigateAsync("AccountSelectorViewPage", navParam, false);
            }
        }

        /// <inheritdoc/>
        protected override void OnUserProfileLoaded(UserProfile profile)
        {
            if (profile != null)
            {
                // Requires at least two accounts; a null account list counts as not switchable.
                this.CanSwitchContractAccount = profile.ContractAccounts != null && profile.ContractAccounts.Count > 1;
                // May be null when no account is selected, in which case
                // SelectedAccountHasNickname is false.
                this.SelectedCustomerAccount = profile.GetSelectedAccount();
            }
        }

        /// <inheritdoc/>
        public async override void OnViewLoaded()
        {
            if (this.CurrentItem == null)
            {
                await this.GetSitecoreContentByName(this.ViewModelName);
            }

            base.OnViewLoaded();
        }
    }
}
