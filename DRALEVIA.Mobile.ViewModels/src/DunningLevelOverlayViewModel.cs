/*
 * Drives an overlay that warns about a past-due account. When the user profile loads it takes the
 * selected account, formats the past-due amount and an account date, decides whether payment is
 * allowed, and picks a title and message from page content according to the dunning level. Page
 * content is fetched on view load when not already present. One command goes to the payment page;
 * the other clears the profile's pending past-due warning flag and returns to the account
 * dashboard.
 */
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.ViewModels
{
    public class DunningLevelOverlayViewModel : BaseViewModel, INavigationAware
    {
        #region Public Properties
        private string _amountDue;
        private string _accountNum;
        private string _overlayMessage;
        private string _overlayTitle;
        private string _accountDate;
        private bool canMakePayment;

        public string AmountDue
        {
            get => _amountDue;
            set => SetProperty(ref _amountDue, value);
        }

        public string AccountNum
        {
            get => _accountNum;
            set => SetProperty(ref _accountNum, value);
        }

        public string OverlayMessage
        {
            get => _overlayMessage;
            set => SetProperty(ref _overlayMessage, value);
        }

        public string OverlayTitle
        {
            get => _overlayTitle;
            set => SetProperty(ref _overlayTitle, value);
        }

        public string AccountDate
        {
            get => _accountDate;
            set => SetProperty(ref _accountDate, value);
        }
        public bool CanMakePayment { get => canMakePayment; set => SetProperty(ref canMakePayment, value); }

        /// <summary>
        /// Proxies the profile's IsPastDueWarningPending flag: it reads false when there is no
        /// profile, and a set is ignored without one.
        /// </summary>
        public bool CanDisplayAlertDialog
        {
            get => UserProfile?.IsPastDueWarningPending == true;
            set
            {
                if (UserProfile != null)
                    UserProfile.IsPastDueWarningPending = value;
            }
        }

        /// <summary>
        /// Returns the profile's id when a profile exists and the id passes HasValue, otherwise an
        /// empty string.
        /// </summary>
        public string CorrelationId
        {
            get
            {
                if (UserProfile != null && UserProfile.CorrelationId.HasValue())
                    return UserProfile.CorrelationId;
                return string.Empty;
            }
        }

        public CustomDelegateCommand MakePaymentCommand { get; set; }
        public CustomDelegateCommand DismissCommand { get; set; }

        public Action DisplayAlertDialog { get; set; }

        #endregion


        #region Constructors

        public DunningLevelOverlayViewModel(ISitecoreService sitecoreService, INavigationService navigationService)
            : base(sitecoreService, navigationService)
        {
            DismissCommand = new CustomDelegateCommand(async () => await OnDismiss());
            MakePaymentCommand = new CustomDelegateCommand(async () => await OnMakePayment());
        }
        #endregion

        /// <summary>
        /// The null-conditional makes a missing account and a missing level both compare as null,
        /// so either case records the event; the fields below are still filled when only the level
        /// is missing.
        /// </summary>
        protected override void OnUserProfileLoaded(UserProfile profile)
        {
            var account = profile.GetSelectedAccount();
            if (account?.DunningLevel == null)
            {
                ExceptionsManager.RecordEvent("Dunning_Level_Alert_DunningLevel_Null", this);
            }
            if (account != null)
            {
                AccountNum = account.AccountNumber;
                // "F" uses the current culture's default fixed-point digits, so 42.5 usually
                // becomes "$42.50".
                AmountDue = "$" + account.PastDueAmount.ToString("F");
                // Payment is offered only for a known level below Stage5Level4; a null level gives
                // false.
                CanMakePayment = account.DunningLevel < ContractAccountDetail.DunningLevelEnum.Stage5Level4 && account.DunningLevel != null;
                // Levels above PaymentArrangedAccountIsCurrent show the disconnection date; any
                // other level, including null, since a lifted comparison with null is false, shows
                // the due date, formatted as month/day/four-digit year.
                var datetodiaplay = account.DunningLevel > ContractAccountDetail.DunningLevelEnum.PaymentArrangedAccountIsCurrent ? account.DisconnectionDate : account.DueDate;
                var disconnectionDate = Convert.ToDateTime(datetodiaplay);
                AccountDate = disconnectionDate.ToString("MM/dd/yyyy");

                // Each listed level selects its own content keys, with Stage1Level4 pairing its
                // message with the "DL30Title" key; any other level, or null, leaves the title and
                // message as they were.
                switch (account.DunningLevel)
                {
                    case ContractAccountDetail.DunningLevelEnum.PaymentArrangedAccountIsCurrent:
                        OverlayMessage = CurrentItem.GetValue("DL10OverlayMessage");
                        OverlayTitle = CurrentItem.GetValue("DL10Title");
                        break;
                    case ContractAccountDetail.DunningLevelEnum.Stage1Level3:
                        OverlayMessage = CurrentItem.GetValue("DL30OverlayMessage");
                        OverlayTitle = CurrentItem.GetValue("DL30Title");
                        break;
                    case ContractAccountDetail.DunningLevelEnum.Stage1Level4:
                        OverlayMessage = CurrentItem.GetValue("DL50OverlayMessage");
                        OverlayTitle = CurrentItem.GetValue("DL30Title");
                        break;
                    case ContractAccountDetail.DunningLevelEnum.Stage5Level4:
                        OverlayMessage = CurrentItem.GetValue("DL70OverlayMessage");
                        OverlayTitle = CurrentItem.GetValue("DL70Title");
                        break;
                }
            }
        }

        /// <summary>
        /// Fetches page content only while CurrentItem is still null, then hands off to base
        /// handling.
        /// </summary>
        public override async void OnViewLoaded()
        {
            if (CurrentItem == null)
                await GetSitecoreContentByName(ViewModelName);
            base.OnViewLoaded();
        }

        private async Task OnMakePayment()
        {
            await NavigateAsync("PayMyBillPage");
        }

        /// <summary>
        /// Clearing the flag first means CanDisplayAlertDialog reads false afterwards; the absolute
        /// path makes Prism reset the stack to the dashboard.
        /// </summary>
        private async Task OnDismiss()
        {
            if(UserProfile  != null)
            {
                CanDisplayAlertDialog = false;
            }
            await NavigateAsync("/MasterPage/NavigationPage/AccountDashboardPage");
        }

       

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
           
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
        }

    }
}
