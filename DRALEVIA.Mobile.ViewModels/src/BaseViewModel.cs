#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Common;
using Prism.Mvvm;
using Prism.Events;
using Prism.Navigation;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Common.Extensions;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.Core.Models;
using static DRALEVIA.Mobile.Core.Models.Profile;
using DRALEVIA.Mobile.ViewModels.Common;
using DRALEVIA.Mobile.ViewModels.Events;
using Unity;
using DRALEVIA.Services.Client.Client;
using Xamarin.Forms;

#endregion

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Base class for all viewmodels. Provides default implementation for Prism mandatory 
    /// methods, like InitializeAsync and Initialize, and provides dependency injection
    /// and other base funcionality.
    /// </summary>
    public abstract class BaseViewModel : BindableBase, IInitializeAsync, IInitialize
    {
        protected INavigationService navigationService;
        protected readonly ISitecoreService sitecoreService;

        public event Action<UserProfile> SelectedAccountChanged = profile => { };
        public event Action<bool> BusyStateChanged = busy => { };

        public event Action<ContentDictionary> ContentLoaded = dict => { };

        protected string itemId = string.Empty;
        private ErrorPolicy errorPolicy = ErrorPolicy.ShowAlertDialog;
        private bool modelReady = true;
        private bool displayErrors = true;
        private ContentDictionary currentItem;
        private bool isBusy;
        private PageData pageContext;
        public PageData EmergencyNotificationPageContext;
        private Dictionary<string, string> userProperty;
        private Func<string, string, string[], Task<string>> notifyActionHandler;
        private Action<string> notifyErrorHandler;
        private BaseViewModel parentViewModel;
        private bool requiresUpdate;

        public CustomDelegateCommand<string> NavigateCommand { get; private set; }

        public BaseViewModel()
        {
            Errors = new List<string>();
            Children = new List<BaseViewModel>();
            // The app constants always load for "en-US", whatever the device culture is.
            ContentDictionary = Helper.FetchAndInitialzeAppConstants("en-US");

            // NavigateCommand passes its parameter as the path. The other arguments use their
            // defaults, so no parameters are sent and no master-page prefix is added.
            NavigateCommand = new CustomDelegateCommand<string>(async parameter => await NavigateAsync(parameter));
        }

        public BaseViewModel(ISitecoreService sitecoreService) : this()
        {
            this.sitecoreService = sitecoreService;
        }
        
        public BaseViewModel(INavigationService navigationService) : this()
        {
            this.navigationService = navigationService;
        }

        public BaseViewModel(ISitecoreService sitecoreService, INavigationService navigationService) : this(sitecoreService)
        {
            this.navigationService = navigationService;
        }

        public Dictionary<string, string> UserProperty
        {
            get { return userProperty; }
            set { SetProperty(ref userProperty, value); }
        }

        public virtual bool IsLoadingSpinnerEnabled { get { return true; } }

        /// <summary>
        /// Gets whether the current content item has been loaded.
        /// </summary>
        public bool IsContentLoaded => CurrentItem != null;

        /// <summary>
        /// Implementation of the business logic when user selects a different profile
        /// </summary>
        /// <param name="profile"></param>
        protected virtual void OnSelectedAccountChanged(UserProfile profile)
        {
            // A null profile is ignored entirely: the viewmodel is not marked ready and the
            // children are not notified. A non-null profile is passed down recursively to every
            // nested child.
            if (profile != null)
            {
                IsReady = true;
                OnUserProfileLoaded(profile);
                if (Children != null && Children.Any())
                    Children.ForEach(child => { child.OnSelectedAccountChanged(profile); });
            }
        }

        public async Task NavigateAsync(string path, bool hasMasterPage)
        {
            // On iOS the pending loading dialogs are cleared before navigating.
            if (Device.RuntimePlatform == Device.iOS)
                await Task.Run(() => { DialogService?.ClearLoadingQueue(true); });
            // The master-page prefix is added only when it is not already there, so a path such as
            // "/MasterPage/NavigationPage/Home" is not doubled. NavigationService resolves to the
            // root viewmodel's service.
            await Device.InvokeOnMainThreadAsync(async () => await NavigationService?.NavigateAsync(hasMasterPage && !path.StartsWith("/MasterPage/NavigationPage/") ? $"/MasterPage/NavigationPage/{path}" : path));
        }

        public async Task NavigateAsync(string page, NavigationParameters parameters = null, bool useMasterPage = false)
        {
            // Unlike the overload above, this one prefixes the page without checking for an
            // existing prefix.
            await Device.InvokeOnMainThreadAsync(async () => await NavigationService?.NavigateAsync(useMasterPage ? $"/MasterPage/NavigationPage/{page}" : page, parameters));
        }

        /// <summary>
        /// This is async void, so callers cannot await it, and exceptions from the dialog or
        /// navigation are not returned to them. Errors already marked as handled, and null errors,
        /// are ignored.
        /// </summary>
        public async void SetErrorResult(ManagedException error, string friendlyMessage = null, string reloadPath = null)
        {
            if (error == null || error.IsErrorHandled)
                return;
            switch (error.Policy)
            {
                case ErrorPolicy.ShowAlertDialog:
                    await AlertAsync("Alert", friendlyMessage ?? error.Message, "Close");
                    break;
                case ErrorPolicy.ShowRetry:
                    // The retry page receives reloadPath as a query value, with an empty string
                    // when none is given.
                    await NavigationService.NavigateAsync($"/{"MaintenancePage"}?Type={DRALEVIA.Services.Client.Models.MaintenanceResult.MaintenanceTypeEnum.ServiceFailed}&ReloadPath={reloadPath ?? string.Empty}");
                    break;
                case ErrorPolicy.ExitSession:
                    await NavigateAsync($"LoginPage?FailureMessage={friendlyMessage ?? error.Message}");
                    break;
            }
        }

        public async void SetErrorResult(ErrorPolicy policy, string message)
        {
            switch (policy)
            {
                case ErrorPolicy.ShowAlertDialog:
                    await AlertAsync("Alert", message, "Close");
                    break;
                // Without an exception object there is no retry page, so ShowRetry falls back to
                // ending the session, just like ExitSession.
                case ErrorPolicy.ShowRetry:
                case ErrorPolicy.ExitSession:
                    await NavigateAsync($"LoginPage?FailureMessage={message}");
                    break;
            }
        }

        public void SetErrorResult(string message)
        {
            SetErrorResult(DefaultErrorPolicy, message);
        }

        [Unity.Dependency]
        public IViewModelExceptionManager ExceptionsManager { get; set; }
        [Unity.Dependency]
        public IDialogService DialogService { get; set; }
        [Unity.Dependency]
        public IUserProfileService ProfileService { get; set; }
        [Unity.Dependency]
        public IEventAggregator EventAggregator { get; set; }

        protected List<string> Errors { get; set; }

        /// <summary>
        /// Returns the viewmodel name, by default the type name.
        /// </summary>
        public virtual string ViewModelName { get { return GetType().Name; } }


        public UserProfile UserProfile
        {
            get
            {
                // Calls the profile service on every read, so the value is never cached.
                return ProfileService.GetCurrentProfile();
            }
        }

        /// <summary>
        /// Must return item id, by default empty. Override to return an item id used when 
        /// IsContentLoaded returns false.
        /// </summary>
        protected string ItemId => itemId ?? string.Empty;
        /// <summary>
        /// Dictionary of site constant values.
        /// </summary>
        public Dictionary<string, string> ContentDictionary { get; private set; }

        /// <summary>
        /// Sitecore service
        /// </summary>
        protected ISitecoreService SitecoreService { get { return sitecoreService; } }

        /// <summary>
        /// Returns the source navigation serivice. Override to execute business logic
        /// associated with this default behaviour.
        /// </summary>
        public virtual INavigationService NavigationService
        {
            // Nested viewmodels always navigate with the top-most ancestor's service, so their own
            // injected service is ignored while they have a parent.
            get
            {
                // Get root viewmodel
                if (Parent != null)
                {
                    var parentViewModel = Parent;
                    while (parentViewModel.Parent != null)
                        parentViewModel = parentViewModel.Parent;
                    if (parentViewModel != null)
                        return parentViewModel.NavigationService;
                }
                return navigationService;
            }
        }

        /// <summary>
        /// Navigation service delegate, needed to override the default navigation service behaviour.
        /// </summary>
        public Action<TaskCompletionSource<string>, string, string, string[]> AskDelegate { get; set; }

        /// <summary>
        /// Refresh data (on siblings and parent)
        /// </summary>
        public SimpleRefreshDelegate SimpleRefreshDelegate { get; set; }

        /// <summary>
        /// Notify question/answer delegate
        /// </summary>
        public Func<string, string, string[], Task<string>> NotifyActionHandler
        {
            get
            {
                BaseViewModel rootViewModel;
                // The root's handler takes precedence when it has one. Otherwise this viewmodel's
                // own handler is used.
                if (TryGetViewModelRoot(this, out rootViewModel) && rootViewModel != null && rootViewModel.NotifyActionHandler != null)
                    return rootViewModel.NotifyActionHandler;
                return notifyActionHandler;
            }
            set
            {
                notifyActionHandler = value;
            }
        }

        public Action<string> NotifyErrorHandler
        {
            get
            {
                BaseViewModel rootViewModel;
                // Here, any viewmodel with a parent always returns the root's handler, even when
                // that is null, so a handler set on a child is never used.
                if (TryGetViewModelRoot(this, out rootViewModel))
                    return rootViewModel.NotifyErrorHandler;
                return notifyErrorHandler;
            }
            set
            {
                notifyErrorHandler = value;
            }
        }

        /// <summary>
        /// Gets a list of child (nested, not siblings) viewmodels. A child viewmodel is not reset 
        /// between account selection. In that case, InitializeAsync is called only
        /// on the root viewmodel.
        /// </summary>
        public List<BaseViewModel> Children { get; private set; }

        public BaseViewModel Parent
        {
            get
            {
                return parentViewModel;
            }
            set
            {
                // Setting a null parent is reported as an ExitSession error, and the previous
                // parent is kept.
                if (value == null)
                {
                    ExceptionsManager.Manage(this, new Exception("Null Parent Viewmodel"), ErrorPolicy.ExitSession);
                    return;
                }
                parentViewModel = value;
                // Each assignment adds this viewmodel to the parent's Children without removing it
                // from an earlier parent, so setting the same parent twice adds a duplicate entry.
                parentViewModel.Children.Add(this);
            }
        }

        public bool RequiresUpdate
        {
            get
            {
                return requiresUpdate;
            }
            set
            {
                SetProperty(ref requiresUpdate, value);
            }
        }


        public ErrorPolicy DefaultErrorPolicy
        {
            get
            {
                return errorPolicy;
            }
            set { SetProperty(ref errorPolicy, value); }
        }

        /// <summary>
        /// Gets or set wether model is ready or not. A model is not ready when pulling 
        /// data from webservice.
        /// </summary>
        public bool IsReady
        {
            get
            {
                return modelReady;
            }
            set
            {
                SetProperty(ref modelReady, value);
            }
        }

        /// <summary>
        /// Gets or sets wether errors are displayed on the UI
        /// </summary>
        public bool DisplayErrors
        {
            get
            {
                return displayErrors;
            }
            set
            {
                SetProperty(ref displayErrors, value);
            }
        }

        /// <summary>
        /// Gets or sets the current page context.
        /// </summary>
        public PageData PageContext
        {
            get
            {
                return pageContext;
            }
            set
            {
                SetProperty(ref pageContext, value);
            }
        }


        /// <summary>
        /// Gets or sets a busy state. IsBusy property informs the viewmodel and the 
        /// Master/Detail pages if the viewmodel is currently busy, that is, the/
        /// user interface must display a wait state and does not allow executing further operations.
        /// Viewmodels must not modify this property. Instead, use PerformBusyActionAsync to set
        /// IsBusy to false. This property value is only overriden when required to forcefully 
        /// set busy state.
        /// </summary>
        public bool IsBusy
        {
            get { return isBusy; }
            set { SetProperty(ref isBusy, value); }
        }

        /// <summary>
        /// Gets or sets current content item.
        /// </summary>
        public ContentDictionary CurrentItem
        {
            get { return currentItem; }
            set
            {
                SetProperty(ref currentItem, value);
                // IsHidden is derived from CurrentItem, so its binding must be refreshed whenever
                // the item changes.
                RaisePropertyChanged(nameof(IsHidden));
            }
        }

        /// <summary>
        /// Gets or sets current emergency notification content item.
        /// </summary>
        public ContentDictionary EmergencyNotificationItem { get; set; }
       

        /// <summary>
        /// Gets current content item hidden property
        /// </summary>
        public bool IsHidden => CurrentItem != null && CurrentItem["IsHidden"] != null && CurrentItem["IsHidden"].ToString() == "1";

        /// <summary>
        /// Gets the visibility of Emergency notification in a particular page
        /// </summary>
        public bool ShowEmergencyNotification
        {
            get
            {
                if (EmergencyNotificationPageContext?.CurrentItem?.Fields?.Any() != true)
                {
                    // No fields found, no message to display
                    return false;
                }

                if (!EmergencyNotificationPageContext.CurrentItem.Fields.ContainsKey("ShowEmergencyNotification"))
                {
                    // Return is flag not found
                    return false;
                }
                string showNotification = EmergencyNotificationPageContext.CurrentItem.Fields["ShowEmergencyNotification"];
                if (string.IsNullOrEmpty(showNotification))
                {
                    // no value found, not able to display
                    return false;
                }
                // The notice is shown only when the field is "1" and the item's revision differs
                // from the revision stored in Settings. This way, a revision that is already
                // stored there is not shown again.
                return showNotification == "1" && EmergencyNotificationItemRevisionID != string.Empty
                    && EmergencyNotificationItemRevisionID != Settings.EmergencyNotificationRevisionId;
            }
        }
       
       /// <summary>
       /// Fetches current Emergency notification item revision Id
       /// </summary>
        public string EmergencyNotificationItemRevisionID
        {
            get
            {
                if (EmergencyNotificationItem == null)
                {
                    return string.Empty;
                }

                // Returns the "__Revision" field of the item, and an empty string when there is no
                // item.
                return EmergencyNotificationItem["__Revision"];
            }
        }

        public async void OnNavigateBack()
        {
            var parameters = new NavigationParameters
            {
                {"AccountSelectionChanged", RequiresUpdate}
            };
            await NavigationService.GoBackAsync(parameters);
        }

        /// <summary>
        /// Get the root viewmodel
        /// </summary>
        /// <param name="viewModel"></param>
        /// <param name="rootViewModel"></param>
        /// <returns></returns>
        public bool TryGetViewModelRoot(BaseViewModel viewModel, out BaseViewModel rootViewModel)
        {
            if (viewModel == null)
                throw new ArgumentNullException(nameof(viewModel));
            // Returns false for a viewmodel without a parent. The viewmodel itself is never
            // returned as its own root.
            rootViewModel = viewModel.Parent;
            if (rootViewModel == null)
                return false;
            while (rootViewModel.Parent != null)
            {
                rootViewModel = rootViewModel.Parent;
            }
            return true;
        }

        /// <summary>
        /// Event: view loaded on screen. Parameter passed as list may be null.
        /// </summary>
        public virtual void OnViewLoaded()
        {
            // Exceptions from profile lookup or subclass handlers are swallowed, so a failure here
            // never surfaces to the view.
            try
            {
                if (UserProfile != null && !IsHidden)
                {
                    OnUserProfileLoaded(UserProfile);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Event: view to be displayed.
        /// </summary>
        public virtual void OnAppearing()
        {
        }

        /// <summary>
        /// Event: view no more displayed.
        /// </summary>
        public virtual void OnDisappearing()
        {
        }

        /// <summary>
        /// Fires  PropertyChanged event.
        /// Override to listen/respond to specific properties.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case "IsBusy":
                    {
                        // BusyStateChanged is raised before the base class raises PropertyChanged.
                        // Its default empty handler means invoking it never fails on null.
                        BusyStateChanged(IsBusy);
                        break;
                    }
            }
            base.OnPropertyChanged(args);
        }

        /// <summary>
        /// Toggle busy state
        /// </summary>
        /// <param name="busyStateEnabled"></param>
        public void ToggleBusyState(bool busyStateEnabled)
        {
            this.IsBusy = busyStateEnabled;
        }

        /// <summary>
        /// Override to provide business logic that will be executed when user profile 
        /// is loaded (after login and account selection).
        /// </summary>
        /// <param name="profile"></param>
        protected virtual void OnUserProfileLoaded(UserProfile profile)
        {
        }

        private int BusyQueueCount { get; set; }

        /// <summary>
        /// Calls actionHandler and show a wait screen until is finished.
        /// Use actionHandler to perform time consuming operations that may 
        /// require blocking the user interface.
        /// </summary>
        /// <param name="actionHandler"></param>
        public async Task PerformBusyActionAsync(Action actionHandler, bool retry = false)
        {
            await PerformBusyActionAsync(async () =>
            {
                // The synchronous handler runs on a thread-pool task, so the UI thread is not
                // blocked. Exceptions it throws come back through the awaited task into the catch
                // of the overload below.
                await Task.Factory.StartNew(actionHandler);
            });
        }

        /// <summary>
        /// Calls actionHandler and show a wait screen until is finished.
        /// Use actionHandler to perform time consuming operations that may 
        /// require blocking the user interface.
        /// </summary>
        /// <param name="actionHandler"></param>
        /// <param name="retry">Indicates that execution must be retried once</param>
        public async Task PerformBusyActionAsync(Func<Task> actionHandler, bool retry = false)
        {
            try
            {
                IsBusy = true;
                BusyQueueCount++;

                // Ignore loading if it's background operation e.g When Iphone in foreground
                if (IsLoadingSpinnerEnabled)
                {
                    DialogService.ToggleLoading(true);
                }

                if (actionHandler != null)
                {
                    await actionHandler.Invoke();
                }
            }
            catch (Exception ex)
            {
                if (!retry)
                {
                    // On failure the counter is reset to zero, so every other busy action in
                    // flight on this viewmodel also stops counting, and the finally block then
                    // sets IsBusy to false.
                    BusyQueueCount = 0;
                    // Ignore loading if it's background operation e.g When Iphone in foreground
                    if (IsLoadingSpinnerEnabled)
                    {
                        DialogService.ToggleLoading(false);
                    }
                    // Exceptions are handed to the manager on the main thread because it may show
                    // dialogs or navigate.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ExceptionsManager.Manage(this, ex);
                    });
                }
                else
                {
                    // The retry runs once, because retry is left at its default of false for the
                    // second attempt. Its own finally block decrements the counter, and this
                    // call's finally block decrements it again, which the positive-count guard
                    // absorbs.
                    await PerformBusyActionAsync(actionHandler);
                }
            }
            finally
            {
                // The busy counter is decremented only while positive, and IsBusy stays true while
                // other busy actions are still running. Example: with two overlapping calls the
                // count goes 1, 2; the first to finish leaves 1 (still busy) and the second leaves
                // 0 (not busy).
                IsBusy = BusyQueueCount > 0 ? --BusyQueueCount > 0 : false;

                // Ignore loading if it's background operation e.g When Iphone in foreground
                if (IsLoadingSpinnerEnabled)
                {
                    DialogService.ToggleLoading(false);
                }
            }
        }

        /// <summary>
        /// Calls actionHandler and show a wait screen until is finished.
        /// Use actionHandler to perform time consuming operations that may 
        /// require blocking the user interface.
        /// The result of the execution can be accessed from the result object.
        /// </summary>
        /// <param name="actionHandler"></param>
        public async Task<ServiceResult<T>> PerformBusyActionAsync<T>(Func<Task<T>> actionHandler)
        {
            // The inner lambda catches every exception from actionHandler, so the outer busy
            // action never sees a failure and the caller gets the exception in the result instead.
            // When the handler returns null, the result is left without a response.
            TaskCompletionSource<ServiceResult<T>> source = new TaskCompletionSource<ServiceResult<T>>();
            await PerformBusyActionAsync(async () =>
            {
                ServiceResult<T> result = new ServiceResult<T>();
                try
                {
                    var r = await actionHandler.Invoke();
                    if (r != null)
                    {
                        result.SetResponse(r);
                    }
                }
                catch (Exception ex)
                {
                    result.Exception = ex;
                }
                // The source is set inside the busy action, so awaiting it after the busy action
                // returns completes immediately unless the busy action itself failed before
                // reaching this point.
                source.SetResult(result);
            });
            return await source.Task;
        }

        /// <summary>
        /// Fetch page context from sitecore until content is loaded
        /// </summary>
        /// <param name="itemId">Item id.</param>
        public async Task GetSitecoreContentById(string itemId)
        {
            // The completion source is set when content loads. If the service returns null, or
            // the busy action throws, it is completed with null after the busy action returns.
            var completionSource = new TaskCompletionSource<string>();
            // Content is fetched only once per viewmodel. Once CurrentItem is set, later calls
            // return without reloading.
            if (CurrentItem != null)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(itemId))
            {
                return;
            }
            await PerformBusyActionAsync(async () =>
            {
                PageContext = await sitecoreService.LoadPageByItemId(itemId);

                if (PageContext != null)
                {
                    CurrentItem = new ContentDictionary(PageContext.CurrentItem);

                    if (CurrentItem != null)
                    {
                        completionSource.SetResult(CurrentItem.ItemId);
                    }
                }
            });
            completionSource.TrySetResult(null);
            await completionSource.Task;
        }

        /// <summary>
        /// Fetch page context from sitecore until content is loaded
        /// </summary>
        /// <param name="viewModel"></param>
        public async Task GetSitecoreContentByName(string viewModel)
        {
            // Same as loading by id. A null page or a failed load completes this completion
            // source with null after the busy action returns.
            var completionSource = new TaskCompletionSource<string>();
            if (CurrentItem != null)
            {
                return;
            }
            if (string.IsNullOrEmpty(viewModel)) return;

            await PerformBusyActionAsync(async () =>
            {
                PageContext = await sitecoreService.LoadPageByPageName(viewModel);
                if (PageContext != null)
                {
                    CurrentItem = new ContentDictionary(PageContext.CurrentItem);

                    if (CurrentItem != null)
                    {
                        completionSource.SetResult(CurrentItem.ItemId);
                    }
                }
            });
            completionSource.TrySetResult(null);
            await completionSource.Task;
        }

        protected async Task AlertAsync(string title, string message, string closeButton = "Close")
        {
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                // Any loading dialog is hidden first so that it does not cover the alert. The same
                // applies to every alert and confirmation below.
                DialogService.HideLoading();
                await DialogService.ShowAlertDialogAsync(title, message, closeButton);
            });
        }

        public async Task AlertAsync(string title, string message1, string message2, string closeButton)
        {
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                DialogService.HideLoading();
                await DialogService.ShowAlertDialogAsync(title, message1, message2, closeButton);
            });
        }

        public async Task AlertAsync(string title, string message1, List<FormattedString> items, string closeButton)
        {
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                DialogService.HideLoading();
                await DialogService.ShowAlertDialogAsync(title, message1, items, closeButton);
            });
        }


        protected async Task<bool> ConfirmAsync(string title, string message, string okButton, string cancelButton)
        {
            return await Device.InvokeOnMainThreadAsync(async () =>
                {
                    DialogService.HideLoading();
                    return await DialogService.ShowConfirmationDialogAsync(title, message, okButton, cancelButton);
                });
        }

        protected async Task<bool> ConfirmAsync(string title, string message, List<FormattedString> items, string okButton, string cancelButton)
        {
            return await Device.InvokeOnMainThreadAsync(async () =>
            {
                DialogService.HideLoading();
                return await DialogService.ShowConfirmationDialogAsync(title, message, items, okButton, cancelButton);
            });
        }

        /// <summary>
        /// This view model is being displayed. This method is defined for compatibility purposes and provide a default 
        /// behaviour. Override as needed in derived classes.
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns>A task that awaits initialization</returns>
        public virtual Task InitializeAsync(INavigationParameters parameters)
        {
            // Initialization runs synchronously, and the returned task is already completed.
            var ts = new TaskCompletionSource<bool>();
            Initialize(parameters);
            ts.SetResult(true);
            return ts.Task;
        }

        /// <summary>
        /// This view model is being displayed. This method is defined for compatibility purposes and provide a default 
        /// behaviour. Override as needed in derived classes.
        /// </summary>
        /// <param name="parameters"></param>
        public virtual void Initialize(INavigationParameters parameters)
        {
            // TryGetValue writes straight into the requiresUpdate field, bypassing SetProperty, so
            // no change notification is raised. The parent's OnNavigateBack passes this flag back
            // through the back navigation.
            if (parameters != null && parameters.TryGetValue("AccountSelectionChanged", out requiresUpdate) && requiresUpdate)
            {
                OnSelectedAccountChanged(UserProfile);
            }
        }
    }
}
