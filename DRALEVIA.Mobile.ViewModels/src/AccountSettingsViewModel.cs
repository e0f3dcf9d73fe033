using System;
using System.Threading.Tasks;
using Prism.Events;
using Prism.Navigation;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Provides functionality for reviewing manage account settings for an individual customer account.
    /// </summary>
    public class AccountSettingsViewModel : BaseViewModel, IInitializeAsync, INavigatedAware
    {
        private bool isDefault;

        private string esi;

        private string serviceAddress;

        private string accountNumber;

        private string accountNickname;

        private bool usingSameMailingAddress;

        private string mailingAddress;

        private bool hasNickname;

        /// <summary>
        /// Starts false so the default-account control stays disabled until the profile shows more
        /// than one account.
        /// </summary>
        private bool _isDefaultAccountEnable = false;

        private bool canSwitchContractAccount = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountSettingsViewModel"/> class.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="customerService">The customer service.</param>
        /// <param name="userProfileService">The user profile service.</param>
        /// <param name="sitecoreService">The Sitecore service.</param>
        public AccountSettingsViewModel(
            INavigationService navigationService,
            ICustomerApi customerService,
            IUserProfileService userProfileService,
            ISitecoreService sitecoreService)
            : base(sitecoreService, navigationService)
        {
            this.CustomerService = customerService;
            this.EditAccountSettingsCommand = new Command(this.OnEditAccountSettings);
            // The task is awaited inside the lambda so exceptions stay within
            // PerformBusyActionAsync handling.
            this.SetDefaultAccountCommand = new CustomDelegateCommand(async () => await this.SetDefaultAccount());
            this.SwitchAccountCommand = new CustomDelegateCommand(this.SelectAccount);
            this.CallUsCommand = new CustomDelegateCommand(this.OnCallUsCommand);
        }

        /// <summary>
        /// Gets or sets the set default account command.
        /// </summary>
        public CustomDelegateCommand SetDefaultAccountCommand { get; set; }

        /// <summary>
        /// Gets or sets the edit account settings command.
        /// </summary>
        public Command EditAccountSettingsCommand { get; set; }

        /// <summary>
        /// Gets or sets the call us command.
        /// </summary>
        public CustomDelegateCommand CallUsCommand { get; set; }

        /// <summary>
        /// Gets or sets the switch account command.
        /// </summary>
        public CustomDelegateCommand SwitchAccountCommand { get; set; }

        private ICustomerApi CustomerService { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the selected customer account ESI is the default.
        /// </summary>
        public bool IsDefault
        {
            get => this.isDefault;
            set => this.SetProperty(ref this.isDefault, value);
        }

        /// <summary>
        /// Gets or sets the ESI associated with the selected customer account.
        /// </summary>
        public string ESI
        {
            get => this.esi;
            set => this.SetProperty(ref this.esi, value);
        }

        /// <summary>
        /// Gets or sets the service address associated with the selected customer account.
        /// </summary>
        public string ServiceAddress
        {
            get => this.serviceAddress;
            set => this.SetProperty(ref this.serviceAddress, value);
        }

        /// <summary>
        /// Gets or sets the selected customer account number.
        /// </summary>
        public string AccountNumber
        {
            get => this.accountNumber;
            set => this.SetProperty(ref this.accountNumber, value);
        }

        /// <summary>
        /// Gets or sets the nickname associated with the selected customer account.
        /// </summary>
        public string AccountNickname
        {
            get => this.accountNickname;
            set => this.SetProperty(ref this.accountNickname, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the selected customer account is using the same
        /// mailing address as the default contract account.
        /// </summary>
        public bool UsingSameMailingAddress
        {
            get => this.usingSameMailingAddress;
            set => this.SetProperty(ref this.usingSameMailingAddress, value);
        }

        /// <summary>
        /// Gets or sets the mailing address associated with the selected customer account.
        /// </summary>
        public string MailingAddress
        {
            get => this.mailingAddress;
            set => this.SetProperty(ref this.mailingAddress, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the selected account has a nickname associated with it.
        /// </summary>
        public bool HasNickname
        {
            get => this.hasNickname;
            set => this.SetProperty(ref this.hasNickname, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether editing default account control is enable.
        /// </summary>
        public bool IsDefaultAccountEnable
        {
            get => this._isDefaultAccountEnable;
            set => this.SetProperty(ref this._isDefaultAccountEnable, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the user is able to switch contract accounts.
        /// </summary>
        public bool CanSwitchContractAccount
        {
            get => this.canSwitchContractAccount;
            set => this.SetProperty(ref this.canSwitchContractAccount, value);
        }

        private async void OnEditAccountSettings()
        {
            NavigationParameters param = new NavigationParameters();
            param.Add("AccountSetting", "accountSetting");
            await this.NavigateAsync("EditAccountSettingsPage", param);
        }

        /// <inheritdoc/>
        protected override void OnUserProfileLoaded(UserProfile profile)
        {
            // Account fields are filled only when a selected account exists; otherwise they keep
            // their previous values.
            CustomerAccountModel account = profile.GetSelectedAccount();

            if (account != null)
            {
                this.ESI = account.EsiId;
                this.AccountNumber = account.AccountNumber;
                this.ServiceAddress = account.ServiceAddress.GetFormattedMultiLineString();
                this.IsDefault = account.IsDefaultAccount;
                this.CanSwitchContractAccount = profile.ContractAccounts != null && profile.ContractAccounts.Count > 1;
            }

            // Computed outside the null check so it updates even when no account is selected;
            // unlike the line above it uses NotNullOrEmpty rather than a null test.
            this.IsDefaultAccountEnable = profile.ContractAccounts.NotNullOrEmpty() && profile.ContractAccounts.Count > 1;
        }

        /// <inheritdoc/>
        public override void OnAppearing()
        {
            // Nickname and mailing address are refreshed on every appearance so edits made on the
            // edit page show on return.
            CustomerAccountModel account = this.UserProfile.GetSelectedAccount();
            if (account != null)
            {
                this.AccountNickname = account.Nickname;
                this.HasNickname = account.Nickname.HasValue();
                // A missing mailing address, or one equal to the selected service address, counts
                // as using the same address.
                this.UsingSameMailingAddress = account.MailingAddress == null ||
                    account.MailingAddress.Equals(this.UserProfile.GetSelectedServiceAddress());

                // Falls back to the profile-level mailing address when the account has none of its
                // own.
                this.MailingAddress = account.MailingAddress != null
                    ? account.MailingAddress.GetFormattedString()
                    : this.UserProfile.MailingAddress.GetFormattedString();
            }
        }

        /// <inheritdoc/>
        public async override Task InitializeAsync(INavigationParameters parameters)
        {
            await base.InitializeAsync(parameters);

            // Content is looked up by the runtime type name, so a subclass would load content
            // under its own name.
            await GetSitecoreContentByName(GetType().Name);
        }

        private async Task SetDefaultAccount()
        {
            await PerformBusyActionAsync(async () =>
            {
                CustomerAccountModel account = this.UserProfile.GetSelectedAccount();

                // The service is called only when the toggle differs from the stored flag, so
                // repeated taps with no change send nothing.
                if (account.IsDefaultAccount != this.IsDefault)
                {
                    // Any platform other than iOS reports the Android channel.
                    var channel = Mobile.Common.Helper.CurrentDeviceOS().Equals(AppEnums.DeviceOSEnum.IOS)
                        ? ChangeDefaultAccountRequest.ChannelEnum.MYAccountiOS
                        : ChangeDefaultAccountRequest.ChannelEnum.MYAccountAndroid;

                    // An empty DefaultAccountNumber is sent when the toggle is off, meaning no
                    // account should be default.
                    var request = new ChangeDefaultAccountRequest()
                    {
                        Channel = channel,
                        PartnerNumber = this.UserProfile.PartnerNumber,
                        DefaultAccountNumber = this.IsDefault ?
                            this.UserProfile.SelectedAccountNumber : string.Empty,
                    };

                    var result = await CustomerService.CustomerChangeDefaultAccountAsync(request);

                    if (result != null)
                    {
                        if (result.Success.HasValue)
                        {
                            if (result.Success.Value)
                            {
                                // On success every account is updated locally so at most one stays
                                // default; with an empty number none remains default. A null or
                                // false result leaves local flags unchanged.
                                this.UserProfile.ContractAccounts.ForEach(c =>
                                {
                                    c.IsDefaultAccount = request.DefaultAccountNumber == c.AccountNumber;
                                });
                            }
                        }
                    }
                }
            }, false);
        }

        private async void OnCallUsCommand()
        {
            try
            {
                // Throws FeatureNotSupportedException on devices without a dialer, handled below
                // with an alert.
                PhoneDialer.Open(this.CurrentItem["DeleteAccountPhone"]);
            }
            catch (FeatureNotSupportedException)
            {
                ExceptionsManager.RecordEvent("PHONE_CALL_FEATURE_NOT_SUPPORTED", this);
                await this.AlertAsync(string.Empty, this.CurrentItem["PhoneDialerNotSupported"], "Ok");
            }
            catch (Exception ex)
            {
                // Other error has occurred.
                this.ExceptionsManager.Manage(this, ex, ErrorPolicy.Ignore, string.Empty);
                // Other failures are recorded and ignored so the user sees no error.
                ExceptionsManager.RecordEvent("PHONE_CALL_DELETE_ACCOUNT_FAILED", this);
            }
        }

        /// <inheritdoc/>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Coming back from the account selector brings "AccountSelectionChanged", which reloads
        /// the details for the account chosen there.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters) => Initialize(parameters);

        private void SelectAccount()
        {
            var param = new NavigationParameters
            {
                { "PageNavigatedFrom", "MasterPage" },
                { "IsPageSelectorEnabled", true },
            };

            // Not awaited, so navigation failures are not observed here.
            this.navigationService.NavigateAsync("AccountSelectorViewPage", param);
        }
    }
}
