/*
 * Shows the selected account's communication messages as a dashboard widget. The first time the
 * view loads, the widget's screen content is fetched by view model name. When the user profile
 * loads, the messages are fetched, sorted newest first by ArDate and mapped to
 * CommunicationMessagesModel. The two visibility flags always end opposite each other, so the view
 * shows either the list or the empty notice.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Prism.Navigation;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Dashboard widget listing the selected account's messages, newest first, with a link to the
    /// full message center.
    /// </summary>
    public class MessageCenterViewModel : BaseViewModel
    {
        private readonly ICommunicationMessageService communicationMessageService;
        private readonly IMapper mapper;
        private List<CommunicationMessagesModel> accountListItems;
        private bool isAlertMessagesVisible;
        private bool isNoAlertVisible;

        public List<CommunicationMessagesModel> AccountListItems
        {
            get => accountListItems;
            set => SetProperty(ref accountListItems, value);
        }

        public bool IsAlertMessagesVisible
        {
            get => isAlertMessagesVisible;
            set => SetProperty(ref isAlertMessagesVisible, value);
        }

        public bool IsNoAlertVisible
        {
            get => isNoAlertVisible;
            set => SetProperty(ref isNoAlertVisible, value);
        }

        public CustomDelegateCommand ViewAllAlertCommand { get; private set; }

        public MessageCenterViewModel(ISitecoreService sitecoreService, INavigationService navigationService,
            ICommunicationMessageService communicationMessageService, IMapper mapper)
            : base(sitecoreService, navigationService)
        {
            this.communicationMessageService = communicationMessageService;
            this.mapper = mapper;
            ViewAllAlertCommand = new CustomDelegateCommand(async () => await NavigateAsync("CommunicationMessagesPage", true));
        }

        public override async void OnViewLoaded()
        {
            // Content is fetched only while none is held, so later loads of the view reuse it.
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }

            base.OnViewLoaded();
        }

        protected override async void OnUserProfileLoaded(UserProfile profile)
        {
            await PerformBusyActionAsync(async () =>
            {
                // The user level is sent as the enum member's name, "_3", which comes from
                // ToString. The empty string and false are passed as they stand.
                var result = await communicationMessageService.GetCommunicationMessages(profile.PartnerNumber, string.Empty,
                    profile.SelectedAccountNumber, CommunicationServiceRequest.UserLevelEnum._3.ToString(), false);
                // A null result, an error or a missing response all leave an empty list instead of
                // null, so the Any() check below cannot throw. Only an error is recorded.
                if (result == null || result.HasError || result.Response == null)
                {
                    if (result?.HasError == true)
                        ExceptionsManager.RecordException(this, result.Exception);
                    AccountListItems = new List<CommunicationMessagesModel>();
                }
                else
                {
                    // OrderByDescending is stable, so messages with equal ArDate keep the order
                    // the service returned them in.
                    AccountListItems = result.Response.OrderByDescending(p => p.ArDate).Select(message => mapper.Map<CommunicationMessagesModel>(message)).ToList();
                }
                // With zero messages, IsAlertMessagesVisible is false and IsNoAlertVisible is
                // true. With one or more, the two flags swap.
                IsAlertMessagesVisible = AccountListItems.Any();
                IsNoAlertVisible = !IsAlertMessagesVisible;
            });
        }
    }
}
