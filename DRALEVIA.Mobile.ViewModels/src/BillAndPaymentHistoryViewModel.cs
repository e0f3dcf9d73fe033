/*
 * Shows a year-filterable list of an account's bills and payments, and lets the user open a bill's
 * PDF or cancel a scheduled payment. Navigating to the page installs a placeholder dropdown entry
 * with an empty key. The WhenAnyValue subscription on DropDownItems sees that placeholder, loads
 * both histories into sourceList, and replaces the dropdown with real period entries. That
 * replacement fires the subscription again, which copies the matching items into derivedCache, the
 * sorted source of HistoryDataItems. Tapping a dropdown entry swaps in a new dictionary and
 * refilters the same way, so OnNavigatedTo must run before filtering can happen.
 */
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Api;
using System.Collections.Concurrent;
using DRALEVIA.Mobile.Models;
using AutoMapper;
using System.Globalization;
using System.IO;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.ViewModels
{
    public class BillAndPaymentHistoryViewModel : BaseViewModel, INavigationAware
    {
        private readonly IServiceManager<IBillingApi> billingApiClientManager;
        private readonly IServiceManager<IPaymentApi> paymentApiClientManager;


        private readonly IMapper mapper;

        /// <summary>
        /// Set when a scheduled payment is tapped; CancelPayment uses it as the payment to cancel
        /// and then clears it.
        /// </summary>
        private PaymentHistoryModel selectedPayment;

        public static string billHistoryItemText = string.Empty;

        public static string paymentHistoryItemText = string.Empty;

        /// <summary>
        /// Passed as the item count to both the bill-history and payment-history requests.
        /// </summary>
        private static readonly int historyItemsToShow = 27;

        private readonly IAnalyticsTracker analyticsTracker;

        /// <summary>
        /// Holds every loaded bill and payment; position numbers are stamped onto its items as they
        /// are added.
        /// </summary>
        private readonly SourceList<IHistoryDataItem> sourceList;

        /// <summary>
        /// Holds the subset of sourceList items for the selected period, keyed by ItemPosition; the
        /// sorted HistoryDataItems collection is built from it.
        /// </summary>
        private readonly SourceCache<IHistoryDataItem, int> derivedCache;

        /// <summary>
        /// Assigned from outside the view model and awaited in OnNavigatedTo with the tab index
        /// parsed from the "DefaultTab" parameter.
        /// </summary>
        public SetActiveTabDelegate SetActiveTabDelegate;

        private List<BillHistoryModel> billHistoryItems;

        private ReadOnlyObservableCollection<IHistoryDataItem> historyDataItems;

        private List<PaymentHistoryModel> paymentHistoryItems;

        /// <summary>
        /// Dropdown periods keyed by filter value; the subscription in OnUserProfileLoaded reacts
        /// each time a new dictionary instance is assigned.
        /// </summary>
        private ConcurrentDictionary<string, DropdownItem> dropDownItems;

        private string amountDollar;

        private string amountCurrency;

        private string formattedLabelText;

        private string formattedConfirmText;

        private bool showSchedulePaymentPopup;

        private bool showConfirmPopup;

        private bool dropDownExpanded;

        private CustomDelegateCommand<BillHistoryModel> billHistoryItemSelectedCommand;

        private CustomDelegateCommand<PaymentHistoryModel> paymentHistoryItemSelectedCommand;

        private CustomDelegateCommand<BillHistoryModel> openBillPDFCommand;

        private CustomDelegateCommand cancelPaymentCommand;

        private CustomDelegateCommand closeCommand;

        private CustomDelegateCommand doneCommand;

        private CustomDelegateCommand<DropdownItem> dropdownItemTappedCommand;

        public List<BillHistoryModel> BillHistoryItems
        {
            get => billHistoryItems;
            set => SetProperty(ref billHistoryItems, value);
        }


        /// <summary>
        /// Filled by the Bind call in the constructor; the setter only raises change notification.
        /// </summary>
        public ReadOnlyObservableCollection<IHistoryDataItem> HistoryDataItems
        {
            get => historyDataItems;
            set => SetProperty(ref historyDataItems, value);
        }

        public List<PaymentHistoryModel> PaymentHistoryItems
        {
            get => paymentHistoryItems;
            set => SetProperty(ref paymentHistoryItems, value);
        }

        public ConcurrentDictionary<string, DropdownItem> DropDownItems
        {
            get => dropDownItems;
            set => SetProperty(ref dropDownItems, value);
        }


        public string AmountDollar
        {
            get => amountDollar;

            set => SetProperty(ref amountDollar, value);
        }

        public string AmountCurrency
        {
            get => amountCurrency;

            set => SetProperty(ref amountCurrency, value);
        }

        public string FormattedLabelText
        {
            get => formattedLabelText;

            set => SetProperty(ref formattedLabelText, value);
        }

        public string FormattedConfirmText
        {
            get => formattedConfirmText;

            set => SetProperty(ref formattedConfirmText, value);
        }

        public bool ShowSchedulePaymentPopup
        {
            get => showSchedulePaymentPopup;
            set => SetProperty(ref showSchedulePaymentPopup, value);
        }

        public bool ShowConfirmPopup
        {
            get => showConfirmPopup;
            set => SetProperty(ref showConfirmPopup, value);
        }

        public bool DropDownExpanded
        {
            get => dropDownExpanded;
            set => SetProperty(ref dropDownExpanded, value);
        }

        public CustomDelegateCommand<BillHistoryModel> BillHistoryItemSelectedCommand => billHistoryItemSelectedCommand ??=
            new CustomDelegateCommand<BillHistoryModel>(itemTapped => HistoryItemSelected(itemTapped));

        public CustomDelegateCommand<PaymentHistoryModel> PaymentHistoryItemSelectedCommand => paymentHistoryItemSelectedCommand ??=
               new CustomDelegateCommand<PaymentHistoryModel>(itemTapped => PaymentHistoryItemSelected(itemTapped));

        public CustomDelegateCommand<BillHistoryModel> OpenBillPDFCommand => openBillPDFCommand ??=
            new CustomDelegateCommand<BillHistoryModel>(itemTapped => OpenBillPdf(itemTapped));

        public CustomDelegateCommand CancelPaymentCommand => cancelPaymentCommand ??=
            new CustomDelegateCommand(CancelPayment);

        public CustomDelegateCommand CloseCommand => closeCommand ??=
            new CustomDelegateCommand(ClosePopup);

        public CustomDelegateCommand DoneCommand => doneCommand ??=
            new CustomDelegateCommand(CloseConfirmPopup);

        public CustomDelegateCommand<DropdownItem> DropdownItemTappedCommand => dropdownItemTappedCommand ??=
            new CustomDelegateCommand<DropdownItem>(itemTapped => OnDropdownItemTapped(itemTapped));

        public BillAndPaymentHistoryViewModel(ISitecoreService sitecoreService,
            INavigationService navigationService,
            IBillingApi billingApi,
            IPaymentApi paymentApi,
            IMapper mapper) : base(sitecoreService, navigationService)
        {
            // Each API is wrapped in a ServiceManager, and every call in this class goes through
            // its InvokeAsync.
            this.billingApiClientManager = new ServiceManager<IBillingApi>(billingApi);
            this.paymentApiClientManager = new ServiceManager<IPaymentApi>(paymentApi);
            this.mapper = mapper;

            ShowSchedulePaymentPopup = false;
            ShowConfirmPopup = false;

            // Resolved from the Xamarin DependencyService rather than the constructor, so it can
            // be null; most uses go through ?.
            analyticsTracker = DependencyService.Get<IAnalyticsTracker>();

            sourceList = new SourceList<IHistoryDataItem>();

            // The counter is captured by the pipeline below and never reset, so items added by a
            // later reload get higher positions than any earlier ones and stay unique as cache
            // keys.
            int counter = 0;

            // The Transform lambda is used for its side effect of writing each new item's
            // ItemPosition, for example 1 to 3 for three bills and 4 and 5 for two payments added
            // after them. The transformed output is discarded.
            sourceList.Connect()
                  .Transform(x => x.ItemPosition = ++counter)
                  .DisposeMany()
                  .Subscribe();


            // Keyed by the position stamped above, so a bill and a payment with the same date are
            // still separate entries.
            derivedCache = new SourceCache<IHistoryDataItem, int>(x => x.ItemPosition);

            // Newest OperationDate first, with ties kept in insertion order by ItemPosition.
            // Results are marshalled to the UI thread and bound into historyDataItems, with a
            // reset threshold of 25 changes.
            derivedCache.Connect()
               .Sort(SortExpressionComparer<IHistoryDataItem>.Descending(t => t.OperationDate).ThenBy(t => t.ItemPosition))
               .ObserveOn(RxApp.MainThreadScheduler)
               .Bind(out historyDataItems, 25)
               .DisposeMany()
               .Subscribe();
        }

        public override async void OnViewLoaded()
        {
            // Sitecore content is fetched only on the first load, while CurrentItem is still
            // unset, before the base handling runs.
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }

            base.OnViewLoaded();
        }

        protected override void OnUserProfileLoaded(UserProfile profile)
        {
            if (this != null)
            {
                // WhenAnyValue also emits the current value when it subscribes. Each new
                // DropDownItems instance drives one of two branches: loading data, or filtering
                // it.
                this.WhenAnyValue(r => r.DropDownItems)
                    .Subscribe(async items =>
                    {
                        // Skips the emission before OnNavigatedTo has set any dropdown.
                        if (items == null || items.Count == 0)
                        {
                            return;
                        }

                        // Only the placeholder from OnNavigatedTo has an empty key, so this branch
                        // runs once per navigation. Real period keys are never empty.
                        if (items.FirstOrDefault().Key == string.Empty)
                        {
                            // Bills are awaited before payments, so bills get the lower
                            // ItemPosition values when both are added below.
                            await PerformBusyActionAsync(async () =>
                            {
                                await GetBillingHistory();
                                await GetPaymentHistory();

                            }, false);


                            // A single Edit replaces the whole list. Items from an earlier load
                            // are dropped, and the new ones are re-stamped with fresh positions.
                            sourceList.Edit(x =>
                            {
                                x.Clear();

                                if (BillHistoryItems?.Any() == true)
                                {
                                    x.AddRange(BillHistoryItems);
                                }

                                if (PaymentHistoryItems?.Any() == true)
                                {
                                    x.AddRange(PaymentHistoryItems);
                                }
                            });

                            // With no history at all, the placeholder dropdown stays and no filter
                            // pass happens, so the visible list stays empty.
                            if (sourceList.Items.Any())
                            {
                                // Collects the distinct years that have activity, newest first.
                                // This reads OperationDate.Value, so every item needs a date.
                                var years = sourceList.Items
                                    .Select(x => x.OperationDate.Value.Year)
                                    .Distinct()
                                    .OrderByDescending(l => l)
                                    .ToList();

                                var currentTear = DateTime.Now.Year;
                                var previousTear = currentTear - 1;

                                // "Last 12 Months" is keyed by the date one year ago in yyyy-MM-dd
                                // form and starts selected. "Year to Date" is keyed by the current
                                // year as four digits.
                                Dictionary<string, DropdownItem> items2 = new Dictionary<string, DropdownItem>
                                {
                                    {DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd"), new DropdownItem(DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd"), "Last 12 Months", null, true)},
                                    {currentTear.ToString(), new DropdownItem(currentTear.ToString(), "Year to Date")}
                                };

                                // The current year is already covered by "Year to Date". Removing
                                // it here keeps it from being added twice, which would make
                                // Dictionary.Add throw.
                                if (years.Contains(currentTear))
                                {
                                    years.Remove(currentTear);
                                }

                                // For example, with activity in years Y, Y-1 and Y-3, Y is
                                // dropped, Y-1 becomes "Last Year", and Y-3 gets its own entry
                                // labelled with the year.
                                if (years.Contains(previousTear))
                                {
                                    items2.Add(previousTear.ToString(), new DropdownItem(previousTear.ToString(), "Last Year"));
                                    years.Remove(previousTear);
                                }

                                foreach (var year in years)
                                {
                                    items2.Add(year.ToString(), new DropdownItem(year.ToString(), year.ToString()));
                                }

                                // Assigning a new instance fires this subscription again, and that
                                // pass takes the filtering branch below with "Last 12 Months"
                                // selected.
                                DropDownItems = new ConcurrentDictionary<string, DropdownItem>(items2);

                                ExceptionsManager.RecordEvent("Bill_Payment_Rewards_History_Successfully_Loaded", this);
                            }
                        }
                        else
                        {
                            // OnDropdownItemTapped keeps exactly one entry selected, so this finds
                            // the active period.
                            var defaultItem = items.FirstOrDefault(i => i.Value.IsSelected);

                            derivedCache.Edit(d =>
                            {
                                d.Clear();

                                // The key length picks the filter. A 10-character yyyy-MM-dd key
                                // keeps items on or after that date. A 4-character year key keeps
                                // items from that calendar year.
                                if (defaultItem.Key.Length > 4)
                                {
                                    var filterDate = DateTime.ParseExact(defaultItem.Key, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                                    d.AddOrUpdate(sourceList.Items.Where(j => j.OperationDate.Value >= filterDate));
                                }
                                else
                                {
                                    d.AddOrUpdate(sourceList.Items.Where(j => j.OperationDate.Value.Year == int.Parse(defaultItem.Key)));
                                };
                            });
                        }
                    }, ex =>
                    {
                        // Errors from either branch end the subscription; the error is logged and
                        // a failure event is recorded.
                        ExceptionsManager.RecordException(this, ex);
                        ExceptionsManager.RecordEvent("Bill_Payment_Rewards_History_Failure", this);
                    });
            }
        }

        private async Task GetPaymentHistory()
        {
            // The request runs on a thread-pool thread through Task.Run. Its result is awaited
            // back here before PaymentHistoryItems is set.
            var response = await Task.Run(async () =>
            {
                return await paymentApiClientManager.InvokeAsync(async (cl) =>
                {
                    return await cl.PaymentGetPaymentHistoryAsync(UserProfile.SelectedAccountNumber, historyItemsToShow);
                });
            });

            // Each returned record is mapped on its own. An empty or missing response leaves
            // PaymentHistoryItems unchanged, and only a flagged error is reported.
            if (response != null && response.Response.NotNullOrEmpty())
            {
                PaymentHistoryItems = response.Response.Select(a => mapper.Map<PaymentHistoryModel>(a)).ToList();
            }
            else if (response != null && response.HasError)
            {
                ExceptionsManager.Manage(this, response.Exception);
            }
        }


        private async Task GetBillingHistory()
        {
            var response = await Task.Run(async () =>
            {
                return await billingApiClientManager.InvokeAsync(async (cl) =>
                {
                    return await cl.BillingGetBillHistoryAsync(UserProfile.SelectedAccountNumber, historyItemsToShow);
                });
            });

            // Results are used only when the response carries an Invoices collection. The whole
            // response object is mapped to the list of bill models in one step.
            if (response != null && response.Response != null && response.Response.Invoices != null)
            {
                BillHistoryItems = mapper.Map<IEnumerable<BillHistoryModel>>(response.Response).ToList();
            }
            else if (response != null && response.HasError)
            {
                ExceptionsManager.Manage(this, response.Exception);
            }
        }

        private async void CancelPayment()
        {
            // Does nothing unless a scheduled payment was chosen through
            // PaymentHistoryItemSelected.
            if (selectedPayment != null)
            {
                var response = await paymentApiClientManager.InvokeAsync(async (paymentApi) =>
                {
                    return await paymentApi.PaymentCancelSchedulePaymentAsync(selectedPayment.ConfirmationId);
                });

                // Success means a non-empty confirmation number. It goes into the confirmation
                // text, and the cancel popup is swapped for the confirmation popup.
                if (!response.HasError && response != null && !string.IsNullOrEmpty(response.Response))
                {
                    var confirmNum = response.Response;

                    FormattedConfirmText = string.Format("Your scheduled payment has been cancelled. Cancellation confirmation number is <b>{0}</b>", confirmNum);

                    ShowSchedulePaymentPopup = false;
                    ShowConfirmPopup = true;

                    analyticsTracker?.TrackAction("CancelScheduledPayment", new Dictionary<string, object>()
                    {
                        {"dralevia.mobile.cancel_scheduled_payment", 1},
                    });
                }
                else
                {
                    ExceptionsManager.Manage(this, response.Exception);
                }

                // Cleared whether or not the cancel succeeded, so a retry needs the payment to be
                // tapped again.
                selectedPayment = null;
            }
        }

        private void ClosePopup()
        {
            ShowSchedulePaymentPopup = false;
        }

        private async void CloseConfirmPopup()
        {
            // The confirmation popup is hidden first. Then the page is navigated to again, with
            // true as the third argument.
            ShowConfirmPopup = false;

            await NavigateAsync("BillAndPaymentHistoryPage", null, true);
        }

        private void HistoryItemSelected(IHistoryDataItem selectedItem)
        {
            var newItem = selectedItem;

            derivedCache.Edit(d =>
            {
                // Only items currently in the filtered cache are toggled. The AddOrUpdate under
                // the same key republishes the item so the bound list refreshes its expanded
                // state.
                if (d.Keys.Contains(selectedItem.ItemPosition))
                {
                    newItem.IsExpanded = !newItem.IsExpanded;

                    d.AddOrUpdate(newItem);
                }
            });
        }

        /// <summary>
        /// A scheduled payment opens the cancel question for it; other payments expand.
        /// </summary>
        private void PaymentHistoryItemSelected(PaymentHistoryModel selectedItem)
        {
            if (!selectedItem.HasPaymentScheduled)
            {
                HistoryItemSelected(selectedItem);
                return;
            }

            selectedPayment = selectedItem;
            // The amount always gets two decimals and the date M/dd/yy in invariant culture. For
            // example, an Amount of 42.5 shows as "$42.50".
            FormattedLabelText = string.Format(CultureInfo.InvariantCulture, "Do you want to cancel your scheduled payment of <b>${0:0.00}</b> on {1:M/dd/yy}?", selectedItem.Amount, selectedItem.PostingDate);
            ShowSchedulePaymentPopup = true;
        }

        private async void OpenBillPdf(BillHistoryModel selectedItem)
        {
            var param = new NavigationParameters
            {
                { "documentId", selectedItem?.documentId }
            };

            // Taps on bills without a documentId are ignored.
            if (!string.IsNullOrEmpty(selectedItem?.documentId))
            {
                ServiceResult<Stream> stream = null;

                await PerformBusyActionAsync(async () =>
                {
                    // The current bill is the one with the latest BillDate. Opening it is tracked
                    // as a current-bill view; older bills are not tracked.
                    var currentBillDocumentId = BillHistoryItems.Where(i => i.BillDate == BillHistoryItems.Max(x => x.BillDate)).FirstOrDefault()?.documentId;

                    if (selectedItem.documentId == currentBillDocumentId)
                    {
                        analyticsTracker?.TrackAction("ViewCurrentBill", new Dictionary<string, object>()
                        {
                            {"dralevia.mobile.current_bill", 1},
                        });
                    }

                    stream = await billingApiClientManager.InvokeAsync(async (cl) =>
                    {
                        return await cl.BillingGetCurrentBillAsync(UserProfile.SelectedAccountNumber, selectedItem?.documentId);
                    });

                }, false);

                // A returned stream is passed to the PDF viewer as the "PdfDocumentStream"
                // parameter. No stream, whether from an error or an empty response, leads to an
                // event record and an alert.
                if (stream != null && stream.Response != null)
                {
                    var parameters = new NavigationParameters
                    {
                        { "PdfDocumentStream", stream.Response}
                    };

                    await NavigateAsync("PdfViewerPage", parameters);
                }
                else
                {
                    ExceptionsManager.RecordEvent("Problem in retrieving Bill", this);
                    await DialogService.ShowAlertDialogAsync("Temporarily Unavailable", "There was a problem retrieving your bill. Please check back later.");

                }
            }
        }

        private void OnDropdownItemTapped(DropdownItem itemTapped)
        {
            // Tapping the entry that is already selected changes nothing and leaves the dropdown
            // open.
            if (itemTapped.IsSelected)
            {
                return;
            }

            DropDownExpanded = false;

            // The copy holds the same DropdownItem objects, so their IsSelected flags change in
            // place.
            var items = new Dictionary<string, DropdownItem>(DropDownItems);

            foreach (var item in items)
            {
                item.Value.IsSelected = item.Key == itemTapped.Key;
            }

            // A new dictionary instance is needed so the DropDownItems setter reports a change and
            // the subscription refilters the list.
            DropDownItems = new ConcurrentDictionary<string, DropdownItem>(items);
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.TryGetValue("DefaultTab", out string defaultTab))
            {
                // The tab is switched only when "DefaultTab" is present and parses as an integer.
                bool parsed = Int32.TryParse(defaultTab, out int SelectedFooterItem);

                if (parsed)
                {
                    await SetActiveTabDelegate(SelectedFooterItem);
                }
            }
            // This placeholder starts the load-and-build pass in OnUserProfileLoaded's
            // subscription. The real period entries then replace it.
            var items = new Dictionary<string, DropdownItem>
            {
                { string.Empty, new DropdownItem(string.Empty, "Year To Date", null, true) }
            };

            DropDownItems = new ConcurrentDictionary<string, DropdownItem>(items);

            analyticsTracker.TrackState("BillHistory", new Dictionary<string, object>()
            {
                {"dralevia.mobile.bill_history", 1},
            });
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
        }
    }
}
