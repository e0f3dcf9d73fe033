/*
 * Backs a screen that lists the user's communication messages. GetCommunicationMessages fetches
 * the messages for the profile's partner and selected account, sorts them newest first into
 * AccountListItems and shows the first ten as MessageItems. LoadMoreAsync then appends further
 * pages of ten. SelectMessageFilter reloads the messages and can narrow AccountListItems to one
 * message type, chosen from the Messagetypes list that InitializeMessageType builds from the
 * loaded data. Both lists hold the same model objects, so their IsMessageChecked flags are shared;
 * DeletMessagesAsync sends the ids of shown messages whose flag is false and reloads on success,
 * while ReadPDFAsync marks a message read and opens its document.
 */
using AutoMapper;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Services.Client;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.ViewModels
{
    public class CommunicationMessagesViewModel : BaseViewModel, INavigationAware
    {
        /// <summary>
        /// Wraps the billing API passed to the constructor; it is used only to fetch a message's
        /// document in ReadPDFAsync.
        /// </summary>
        readonly IServiceManager<IBillingApi> billingApiClientManager;
        readonly IMapper Mapper;
        #region Services

        /// <summary>
        /// Represents the service that will handle the communication messages.
        /// </summary>
        private ICommunicationMessageService CommunicationMessageService { get; set; }
        /// <summary>
        /// Profile-and-settings API client, called through CallWaitableAsync to delete messages and
        /// to mark one as read.
        /// </summary>
        private IProfileAndSettingsApi ProfileSettingsService { get; set; }
        #endregion

        #region Properties
        /// <summary>
        /// Every loaded message, newest first, possibly narrowed to one type by
        /// SelectMessageFilter; this is the source that LoadMoreAsync pages through.
        /// </summary>
        private List<CommunicationMessagesModel> accountListItems;
        public List<CommunicationMessagesModel> AccountListItems
        {
            get => accountListItems;
            set
            {
                SetProperty(ref accountListItems, value, nameof(AccountListItems));
                this.RaisePropertyChanged("accountListItems");
            }
        }
        /// <summary>
        /// The messages currently on screen: the first page plus any pages appended by
        /// LoadMoreAsync. Its items are the same objects held in AccountListItems, so a flag
        /// changed on one is seen in both.
        /// </summary>
        private List<CommunicationMessagesModel> messageItems;
        public List<CommunicationMessagesModel> MessageItems
        {
            get => messageItems;
            set
            {
                SetProperty(ref messageItems, value, nameof(MessageItems));
                this.RaisePropertyChanged("messageItems");
            }
        }
        /// <summary>
        /// Filter choices, rebuilt by InitializeMessageType after each successful load with "All
        /// Messages" first.
        /// </summary>
        private List<MessageTypeFilterList> messagetypes;
        public List<MessageTypeFilterList> Messagetypes
        {
            get => messagetypes;
            set
            {
                SetProperty(ref messagetypes, value);
            }
        }
        private bool isNoAlertsVisible;
        public bool IsNoMessagesVisible
        {
            get => isNoAlertsVisible;
            set => SetProperty(ref isNoAlertsVisible, value);
        }

        private bool isFilterVisible;
        public bool IsFilterVisible
        {
            get => isFilterVisible;
            set => SetProperty(ref isFilterVisible, value);
        }

        private bool messagesVisible;
        public bool IsMessagesVisible
        {
            get => messagesVisible;
            set => SetProperty(ref messagesVisible, value);
        }
        /// <summary>
        /// StartPageNumber is only ever set to "1" here; EndPageNumber holds the count of shown
        /// items and TotalRecords the count in AccountListItems.
        /// </summary>
        private string startPageNumber;

        public string StartPageNumber
        {
            get => startPageNumber;
            set => SetProperty(ref startPageNumber, value);
        }

        private string endPageNumber;
        public string EndPageNumber
        {
            get => endPageNumber;
            set => SetProperty(ref endPageNumber, value);
        }

        private string selectedAccountDetail;
        public string SelectedAccountDetail
        {
            get => selectedAccountDetail;
            set => SetProperty(ref selectedAccountDetail, value);
        }

        private string totalRecords;

        public string TotalRecords
        {
            get => totalRecords;
            set => SetProperty(ref totalRecords, value);
        }

        private string paginationText;

        public string PaginationText
        {
            get => paginationText;
            set => SetProperty(ref paginationText, value);
        }
        /// <summary>
        /// True after a load, after LoadMoreAsync and after UnCheckSelectAllAsync, when every shown
        /// message is kept; false after CheckSelectAllAsync marks them all for deletion.
        /// </summary>
        private bool isSelectAllChecked;

        public bool IsSelectAllChecked
        {
            get => isSelectAllChecked;
            set => SetProperty(ref isSelectAllChecked, value);
        }

        /// <summary>
        /// Computed with no backing field, so the SelectedFilterType setter raises its change
        /// notification.
        /// </summary>
        public bool SelectedFilterIsVisible => !string.IsNullOrEmpty(SelectedFilterType);
        private string selectedFilterType;

        public string SelectedFilterType
        {
            get => selectedFilterType;
            set
            {
                SetProperty(ref selectedFilterType, value);
                this.RaisePropertyChanged(nameof(SelectedFilterIsVisible));
            }
        }

        /// <summary>
        /// Image name for the delete control: "trash" after a load or UnCheckSelectAllAsync,
        /// "trashcircle" after CheckSelectAllAsync.
        /// </summary>
        private string trashImageSource;

        public string TrashImageSource
        {
            get => trashImageSource;
            set => SetProperty(ref trashImageSource, value);
        }
        #endregion

        #region Commands
        public CustomDelegateCommand GoToEditCommPrefCommand { get; set; }
        public CustomDelegateCommand CheckSelectAllCommand { get; set; }
        public CustomDelegateCommand CancelCommand { get; set; }
        public CustomDelegateCommand UnCheckSelectAllCommand { get; set; }
        public CustomDelegateCommand FilterByCommand { get; set; }
        public CustomDelegateCommand<MessageTypeFilterList> SelectFilterCommand { get; set; }
        public CustomDelegateCommand<CommunicationMessagesModel> ReadPDFCommand { get; set; }
        public CustomDelegateCommand LoadMoreCommand { get; set; }
        public CustomDelegateCommand DeleteMessagesCommand { get; set; }
        #endregion

       
        #region constructor
        /// <summary>
        /// Stores the services, wraps the billing API in a ServiceManager and binds each command to
        /// its handler; no data is loaded here.
        /// </summary>
        public CommunicationMessagesViewModel(ISitecoreService sitecoreService,
            INavigationService navigationService,
            ICommunicationMessageService communicationMessageService,
            IProfileAndSettingsApi profileSettingsService,
            IBillingApi billingApi,
            IMapper mapper) : base(sitecoreService, navigationService)
        {
            CommunicationMessageService = communicationMessageService;
            ProfileSettingsService = profileSettingsService;
            billingApiClientManager = new ServiceManager<IBillingApi>(billingApi);
            Mapper = mapper;
            LoadMoreCommand = new CustomDelegateCommand(LoadMoreAsync);
            CheckSelectAllCommand = new CustomDelegateCommand(CheckSelectAllAsync);
            UnCheckSelectAllCommand = new CustomDelegateCommand(UnCheckSelectAllAsync);
            GoToEditCommPrefCommand = new CustomDelegateCommand(async () => await GoToEditCommPrefAsync());
            ReadPDFCommand = new CustomDelegateCommand<CommunicationMessagesModel>(ReadPDFAsync);
            FilterByCommand = new CustomDelegateCommand(FilterMessages);
            CancelCommand = new CustomDelegateCommand(CloseFilterByModal);
            SelectFilterCommand = new CustomDelegateCommand<MessageTypeFilterList>(SelectMessageFilter);
            DeleteMessagesCommand = new CustomDelegateCommand(async () => await DeletMessagesAsync());
        }
        /// <summary>
        /// Show filter by
        /// </summary>
        private void FilterMessages()
        {
            IsFilterVisible = true;
        }

        /// <summary>
        /// close filter by modal
        /// </summary>
        private void CloseFilterByModal()
        {
            IsFilterVisible = false;
        }

        /// <summary>
        /// Command handler for a filter tap; it does not force a refresh, so cached messages may be
        /// used.
        /// </summary>
        private void SelectMessageFilter(MessageTypeFilterList filter)
        {
            SelectMessageFilter(filter, false);
        }
        /// <summary>
        /// Sets the "Viewing : type" label before starting the load, so InitializeMessageType can
        /// see which filter is active. For "All Messages" nothing is narrowed, and the full list
        /// set up by GetCommunicationMessages stands.
        /// </summary>
        private void SelectMessageFilter(MessageTypeFilterList filter, bool forceUpdate)
        {
            SelectedFilterType = $"Viewing : {filter.MessageType}";            
            GetCommunicationMessages(UserProfile, forceUpdate);
            // For a specific type, AccountListItems itself is narrowed, so later LoadMoreAsync
            // calls page only through that type. Example: with 23 loaded and 4 of the chosen type,
            // 4 are shown and the text reads "Showing 1 - 4 of 4".
            if (filter.MessageType != "All Messages" && AccountListItems != null && AccountListItems.Count > 0)
            {
                AccountListItems = AccountListItems.Where(p => p.MessageType == filter.MessageType).ToList();
                // Select runs lazily, so Take stops it after pageSize items and only those items
                // get IsMessageChecked set to true.
                MessageItems = AccountListItems.Select(x =>
                {
                    x.IsMessageChecked = true;
                    return x;
                }).Take(pageSize).ToList();
                TotalRecords = AccountListItems.Count().ToString();
                StartPageNumber = "1";
                EndPageNumber = MessageItems.Count().ToString();
                PaginationText = $"Showing {StartPageNumber} - {EndPageNumber} of {TotalRecords}";
            }
            IsFilterVisible = false;
            // Resets paging so the next LoadMoreAsync call adds the second page.
            pageCounter = 1;
            if (Messagetypes != null)
            {
                // Marks the chosen entry by setting its colour string; InitializeMessageType
                // creates fresh entries with no colour set.
                Messagetypes.FirstOrDefault(s => s.MessageType == filter.MessageType).SelectedColor = "#F0F4F8";
            }
        }

        /// <summary>
        /// Clears IsMessageChecked on every shown message, which puts them all into the delete
        /// request built by DeletMessagesAsync, and swaps the trash image.
        /// </summary>
        private void CheckSelectAllAsync()
        {
            IsSelectAllChecked = false;
            MessageItems.ForEach(p => p.IsMessageChecked = false);
            // After changing items in place, the setter is given a new list instance rather than
            // the reference it already holds.
            MessageItems = MessageItems.ToList();
            TrashImageSource = "trashcircle";
        }

        /// <summary>
        /// Reverse of CheckSelectAllAsync: every shown message gets IsMessageChecked true again, so
        /// none of them would be deleted.
        /// </summary>
        private void UnCheckSelectAllAsync()
        {
            IsSelectAllChecked = true;
            MessageItems.ForEach(p => p.IsMessageChecked = true);
            MessageItems = MessageItems.ToList();
            TrashImageSource = "trash";
        }

        /// <summary>
        /// Deletes the Messages user has selected
        /// </summary>
        private async Task DeletMessagesAsync()
        {
            await PerformBusyActionAsync(async () =>
            {
                // With nothing shown, the method only alerts and forces a reload from the service.
                if (MessageItems == null || MessageItems.Count == 0)
                {
                    await AlertAsync("Delete Messages", "There is not any message to delete please try again!!!", "Close");
                    GetCommunicationMessages(UserProfile, true);
                    return;
                }
                // Takes the ArcDocId of shown messages whose IsMessageChecked is false; messages
                // not yet paged in are never included. If no message is unchecked, the request is
                // sent with an empty id list.
                var itemsToDelete = MessageItems?.Where(p => !p.IsMessageChecked).Select(x => x.ArcDocId);
                var deleteMessageRequest = new DeleteCommunicationMsgRequest
                {
                    ContactAccountNumber = UserProfile.SelectedAccountNumber,
                    ArcDocId = itemsToDelete.ToList(),
                    BusinessPartnerNumber = UserProfile.PartnerNumber,
                    Language = DeleteCommunicationMsgRequest.LanguageEnum._1,
                    UserLevel = DeleteCommunicationMsgRequest.UserLevelEnum._4
                };

                ServiceResult<HttpStatusResult> result = await ProfileSettingsService.CallWaitableAsync(api => api.ProfileAndSettingsDeleteCommunicationMessageAsync(deleteMessageRequest));

                // A missing response and an error share one alert, and only the error case records
                // the exception. A response whose Success is false or missing falls through to the
                // last branch.
                if (result.Response is null || result.HasError)
                {
                    await AlertAsync("Delete Messages", "There was a problem in deleting the messages. We apologize for the inconvenience.", "Close");

                    if (result.HasError)
                    {
                        ExceptionsManager.RecordException(this, result.Exception);
                    }                  
                }
                else if(result.Response.Success.GetValueOrDefault(false))
                {
                    await AlertAsync("Delete Messages", $"The seleted message was deleted successfully", "Close");
                    // Reloads with forceRefresh true so the list comes from the service rather
                    // than from cached messages.
                    GetCommunicationMessages(UserProfile, true);
                }
                else
                {
                    await AlertAsync("Delete Messages", "There was a problem in deleting the messages. We apologize for the inconvenience.", "Close");
                }
            }, false);
        }

        /// <summary>
        /// The leading slash makes this an absolute Prism navigation, building the page stack from
        /// MasterPage down to the web viewer. The web viewer receives the preferences URL and the
        /// page title as parameters.
        /// </summary>
        private async Task GoToEditCommPrefAsync()
        {
            var parameters = new NavigationParameters
            {
                { "url", Constants.EditCommunicationPrefWebURL },
                { "title", "Edit Communication Preferences" },
            };

            await navigationService.NavigateAsync("/MasterPage/NavigationPage/ProfileInformationPage/CommunicationPrefsPage/AuthenticatedWebViewerPage", parameters);
        }

        private async void ReadPDFAsync(CommunicationMessagesModel message)
        {
            await PerformBusyActionAsync(async () =>
            {
                // The mark-read call comes first; the document is fetched only when this call
                // returns a response and no error.
                var dmi = await ProfileSettingsService.CallWaitableAsync(api => api.ProfileAndSettingsMarkMessageAsReadAsync(message.ArchiveId, message.ArcDocId, UserProfile.SelectedAccountNumber, UserProfile.PartnerNumber, CommunicationServiceRequest.LanguagePreferenceEnum._0.ToString(), CommunicationServiceRequest.UserLevelEnum._3.ToString()));

                if (dmi.Response is null || dmi.HasError)
                {
                    await AlertAsync("Mark Message As Read", "There was a problem in mark as read. We apologize for the inconvenience.", "Close");

                    if (dmi.HasError)
                    {
                        ExceptionsManager.RecordException(this, dmi.Exception);
                    }                    
                }
                else
                {
                    // IsRead takes the Success flag, or false if it is missing; the document is
                    // fetched whether or not Success was true.
                    message.IsRead = dmi.Response.Success.GetValueOrDefault(false);
                    var result = await this.billingApiClientManager.InvokeAsync(async cl =>
                    {
                        return await cl.BillingGetCommunicationMessageAsync(message.ArchiveId, message.ArcDocId);
                    });
                    // The document stream reaches PdfViewerPage under the "PdfDocumentStream" key.
                    // A null result, or a null response without an error, ends with nothing shown.
                    if (result != null && result.Response != null)
                    {
                        var pm = new NavigationParameters();
                        pm.Add("PdfDocumentStream", result.Response);
                        await NavigateAsync("PdfViewerPage", pm);
                    }
                    else if (result != null && result.HasError)
                    {
                        ExceptionsManager.RecordEvent("Problem in retrieving Message", this);
                        await DialogService.ShowAlertDialogAsync("Temporarily Unavailable", "There was a problem retrieving your Message. Please check back later.");
                    }
                }
            }, false);            
        }

        /// <summary>
        /// Page size and the 1-based number of pages shown; SelectMessageFilter resets the counter
        /// to 1.
        /// </summary>
        private int pageSize = 10;
        private int pageCounter = 1;
        /// <summary>
        /// Example with 23 messages: the first call raises pageCounter to 2, skips 10 and adds
        /// items 11 to 20 ("Showing 1 - 20 of 23"). The next call skips 20 and adds 3. The call
        /// after that computes 30, which is not less than 23, and returns with the list unchanged.
        /// </summary>
        public void LoadMoreAsync()
        {
            pageCounter++;           
            if(pageCounter <= 1)
            {
                return;
            }
            var nextSetOfRecords = pageSize * (pageCounter - 1);
            bool isMoreRecords = nextSetOfRecords < AccountListItems.Count();

            if (!isMoreRecords)
            {
                return;
            }
            // AddRange extends the current list in place. The new list built on the next line then
            // sets IsMessageChecked to true on every shown item, including any the user had
            // unchecked.
            MessageItems.AddRange(AccountListItems.Skip(nextSetOfRecords).Take(pageSize).ToList());
            MessageItems = MessageItems.Select(x => { x.IsMessageChecked = true; return x; }).ToList();
            IsSelectAllChecked = true;
            EndPageNumber = MessageItems.Count().ToString();
            TotalRecords = AccountListItems.Count().ToString();
            PaginationText = $"Showing {StartPageNumber} - {EndPageNumber} of {TotalRecords}";
        }
        #endregion

        #region Lifecycle
        /// <summary>
        /// Fetches page content by ViewModelName only when none is loaded yet, then lets the base
        /// class continue.
        /// </summary>
        public async override void OnViewLoaded()
        {

            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }

            base.OnViewLoaded();
        }

        /// <summary>
        /// Logs an event when page content is missing but still goes on to load. The first load
        /// applies the "All Messages" filter with a forced refresh, and exceptions caught here are
        /// recorded instead of thrown.
        /// </summary>
        protected override void OnUserProfileLoaded(UserProfile profile)
        {
            try
            {
                if (CurrentItem == null)
                {
                    ExceptionsManager.RecordEvent("Current_Item_Null", this);
                }

                SelectMessageFilter(new MessageTypeFilterList { MessageType = "All Messages" }, true);
            }
            catch (Exception ex)
            {
                ExceptionsManager.RecordException(this, ex);
                ExceptionsManager.RecordEvent("Communication messages failure", this);
            }

        }
        #endregion

        #region methods
        /// <summary>
        /// Gets the communication messages for a given profile and sets up the first page of the list.
        /// </summary>
        /// <param name="profile">Profile for which to bring messages</param>
        /// <param name="forceRefresh">Whether to bypass cached messages</param>
        private async void GetCommunicationMessages(UserProfile profile, bool forceRefresh)
        {
            await PerformBusyActionAsync(async () =>
            {



                // Passes an empty string as the second argument and the user-level enum's text
                // form; forceRefresh decides whether cached messages may be returned.
                var userAlertsServiceResult = await CommunicationMessageService.GetCommunicationMessages(profile.PartnerNumber, string.Empty, profile.SelectedAccountNumber, CommunicationServiceRequest.UserLevelEnum._3.ToString(), forceRefresh);
                // Logged as soon as the call returns, before its result is checked.
                ExceptionsManager.RecordEvent("Communication messages success", this);
                // On failure the empty state is shown and an alert raised; the exception is
                // recorded only when HasError is set.
                if (userAlertsServiceResult == null || userAlertsServiceResult.Response == null || userAlertsServiceResult.HasError)
                {
                    IsNoMessagesVisible = true;

                    await AlertAsync("Message", "There was a problem loading your messages. We apologize for the inconvenience.", "Close");

                    if (userAlertsServiceResult.HasError)
                    {
                        ExceptionsManager.RecordException(this, userAlertsServiceResult.Exception);
                    }                    
                }
                else
                {
                    // Orders by ArDate descending, so the newest message is first, and maps each
                    // item to the view model type with AutoMapper.
                    AccountListItems = userAlertsServiceResult.Response.OrderByDescending(p => p.ArDate).Select(message => Mapper.Map<CommunicationMessagesModel>(message)).ToList();
                    // Same lazy Select and Take as in SelectMessageFilter. Example: 23 messages
                    // give 10 shown items and "Showing 1 - 10 of 23".
                    MessageItems = AccountListItems.Select(x =>
                    {
                        x.IsMessageChecked = true;
                        return x;
                    }).Take(pageSize).ToList();
                    TotalRecords = AccountListItems.Count().ToString();
                    StartPageNumber = "1";
                    IsSelectAllChecked = true;
                    EndPageNumber = MessageItems.Count().ToString();
                    PaginationText = $"Showing {StartPageNumber} - {EndPageNumber} of {TotalRecords}";
                    // Exactly one of the list and the empty state is shown, depending on whether
                    // any message was loaded.
                    IsMessagesVisible = AccountListItems.NotNullOrEmpty();
                    IsNoMessagesVisible = AccountListItems.NullOrEmpty();
                    InitializeMessageType();
                    TrashImageSource = "trash";
                    // Gives "Details for: nickname/account number", or "Details for: /account
                    // number" when the selected account has no nickname.
                    SelectedAccountDetail = $"Details for: {(profile.GetSelectedAccount().HasNickname ? profile.GetSelectedAccount().Nickname : string.Empty)}/{profile.SelectedAccountNumber}";
                }
            }, false);
        }

        /// <summary>
        /// Example: loaded types A, B, A give "All Messages", "A", "B". GroupBy keeps the order in
        /// which each type first appears, so the filter list follows the newest-first order of the
        /// messages.
        /// </summary>
        private void InitializeMessageType()
        {
            Messagetypes = new List<MessageTypeFilterList>();
            var types = AccountListItems.GroupBy(x => x.MessageType).Select(x => x.FirstOrDefault().MessageType).ToList();
            types.Insert(0, "All Messages");

            foreach (var type in types)
            {
                Messagetypes.Add(new MessageTypeFilterList { MessageType = type });
            }
            // The items were added to the list directly, so the setter is given a new list
            // instance afterwards.
            Messagetypes = Messagetypes.ToList();
            // The "All Messages" entry is marked only when the label exactly matches the format
            // that SelectMessageFilter writes.
            if (SelectedFilterType == "Viewing : All Messages")
            {
                Messagetypes.FirstOrDefault(s => s.MessageType == "All Messages").SelectedColor = "#F0F4F8";
            }
        }
        #endregion
        /// <summary>
        /// Required by INavigationAware; the navigation parameters are not used in either
        /// direction.
        /// </summary>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {

        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {

        }
    }
}
