/*
 * Shows and submits the last step of online account creation. OnNavigatedTo receives a
 * CreateOnlineAccountRequest under "COARequest", stores it and fills the display properties.
 * Continue then sends that stored request through the wrapped customer API and sets ConfirmCOA or
 * ErrorCOA from the result. Continue therefore depends on OnNavigatedTo having run first with a
 * valid request. Back returns to the previous page, and both the message-submit and cancel
 * commands go to the login page.
 */
using Prism.Navigation;
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using Unity;

namespace DRALEVIA.Mobile.ViewModels
{
    public class AccountInformationStepThreeViewModel : BaseViewModel, INavigationAware
    {
        #region Properties

        private string _name;
        private string _accountNumber;
        private string _userName;
        private string _email;
        private string _securityQuestion;
        private string _address;
        private bool _confirmCOA;
        private bool _errorCOA;
        /// <summary>
        /// Set only in OnNavigatedTo and read by Continue, so it stays null until a request
        /// arrives.
        /// </summary>
        private CreateOnlineAccountRequest coaRequest { get; set; }
        private INavigationService _navigationService { get; set; }
        private IServiceManager<ICustomerApi> CustomerApiClientManager { get; set; }

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }
        public string AccountNumber
        {
            get { return _accountNumber; }
            set { SetProperty(ref _accountNumber, value); }
        }
        public string UserName
        {
            get { return _userName; }
            set { SetProperty(ref _userName, value); }
        }
        public string Email
        {
            get { return _email; }
            set { SetProperty(ref _email, value); }
        }
        public string SecurityQuestion
        {
            get { return _securityQuestion; }
            set { SetProperty(ref _securityQuestion, value); }
        }
        public string Address
        {
            get { return _address; }
            set { SetProperty(ref _address, value); }
        }
        public bool ConfirmCOA
        {
            get { return _confirmCOA; }
            set { SetProperty(ref _confirmCOA, value); }
        }
        public bool ErrorCOA
        {
            get { return _errorCOA; }
            set { SetProperty(ref _errorCOA, value); }
        }

        public CustomDelegateCommand BackCommand { get; set; }
        public CustomDelegateCommand ContinueCommand { get; set; }
        public CustomDelegateCommand MessageSubmitCommand { get; set; }
        public CustomDelegateCommand CancelCommand { get; set; }
        #endregion

        public AccountInformationStepThreeViewModel(INavigationService navigationService
            , ICustomerApi customerApi
            , ISitecoreService sitecoreService) : base(sitecoreService, navigationService)
        {
            _navigationService = navigationService;
            // Calls go through this wrapper, whose InvokeAsync result carries HasError and
            // Response, which Continue checks.
            CustomerApiClientManager = new ServiceManager<ICustomerApi>(customerApi);

            ContinueCommand = new CustomDelegateCommand(Continue);
            BackCommand = new CustomDelegateCommand(Back);
            MessageSubmitCommand = new CustomDelegateCommand(Signin);
            // Cancel and message-submit share Signin, so both leave for the login page.
            CancelCommand = new CustomDelegateCommand(Signin);
            // The page starts with neither the confirmation nor the error state shown.
            ConfirmCOA = false;
        }
        #region Methods

        public override async void OnViewLoaded()
        {
            // Page content is fetched only while CurrentItem is empty, so later loads reuse the
            // content already fetched.
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }
        }

        public async void Continue()
        {
            await PerformBusyActionAsync(async () =>
            {
                // The API call starts on a thread-pool thread and is awaited inside the busy
                // wrapper.
                var response = await Task.Run(async () =>
                    await CustomerApiClientManager.InvokeAsync(async cl =>
                    {
                        return await cl.CustomerCreateOnlineAccountAsync(coaRequest);
                    }));
                // A null response, an error flag, a null inner response or a Success value other
                // than true all lead to the error branch.
                if (response != null && !response.HasError && response.Response != null && response.Response.Success == true)
                {
                    ConfirmCOA = true;
                    ErrorCOA = false;
                    UserName = !coaRequest.UserName.StartsWith("extranet") ? coaRequest.UserName : coaRequest.UserName.Split('\\').ElementAtOrDefault(1) ?? coaRequest.UserName;
                    // For example, "12", "Main St", an empty unit, "Town", "ST" and "12345" give
                    // "12 Main St , Town, ST 12345". An empty unit leaves a stray space before the
                    // comma, and a null address gives an empty string.
                    Address = coaRequest.UserProfile.Address != null ? coaRequest.UserProfile.Address.StreetNumber + " " + coaRequest.UserProfile.Address.StreetName + " " + coaRequest.UserProfile.Address.UnitNumber + ", " + coaRequest.UserProfile.Address.City + ", " + coaRequest.UserProfile.Address.State + " " + coaRequest.UserProfile.Address.PostalCode : string.Empty;
                    AccountNumber = coaRequest.BusinessPartnerDetailInformation.AccountNumber;
                }
                else
                {
                    ConfirmCOA = false;
                    // The two flags are always set opposite to each other, so exactly one outcome
                    // shows after a call.
                    ErrorCOA = true;
                }
            }, false);
        }

        public async void Back()
        {
            // Tells the previous page to clear its password field when it is shown again.
            var navigationParams = new NavigationParameters
            {
                { "ClearPassword", true }
            };
            await _navigationService?.GoBackAsync(navigationParams);
        }
        public async void Signin()
        {
            await _navigationService?.NavigateAsync("/LoginPage");
        }
        #endregion

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // Values are filled only when the key is present and not null. Otherwise the earlier
            // values stay and coaRequest is unchanged.
            if (parameters.TryGetValue("COARequest", out CreateOnlineAccountRequest COARequest) && COARequest != null)
            {
                coaRequest = COARequest;
                Name = coaRequest.UserProfile.FirstName + " " + coaRequest.UserProfile.LastName;
                AccountNumber = coaRequest.BusinessPartnerDetailInformation.AccountNumber;
                // Shows the raw user name here, prefix included. Continue shortens it only after a
                // successful call.
                UserName = coaRequest.UserName;
                Email = coaRequest.UserProfile.Email;
                SecurityQuestion = coaRequest.UserProfile.SecurityQuestion;
            }
        }

        public override void Initialize(INavigationParameters parameters)
        {

        }

    }
}
