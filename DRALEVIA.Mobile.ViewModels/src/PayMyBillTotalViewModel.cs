/*
 * Runs the last step of paying a bill. OnNavigatedTo receives the payment date, the total and
 * either one default payment method or a list of split amounts. Continue then checks fraud status
 * and card expiry, warns about matches in recent payment history and submits the payment.
 * Single-method payments dated after today, and payments dated today while the selected account
 * owes nothing, go through the card or bank endpoint as scheduled payments; other payments go
 * through the split-payment endpoint with one item per chosen method. Results appear in an alert,
 * then the view navigates and the user profile is reloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Prism.Common;
using Prism.Navigation;
using ReactiveUI;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using static DRALEVIA.Mobile.Models.AppEnums;
using DRALEVIA.Mobile.ViewModels.Common;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Mobile.ViewModels.Helpers;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Prism calls OnNavigatedTo with the parameters from the previous page. Every request builder
    /// below reads the state that this call stores, so Continue only produces correct requests
    /// after navigation has filled PaymentAmount, PaymentDate and the selected method or methods.
    /// </summary>
    public class PayMyBillTotalViewModel : BaseViewModel, INavigationAware
    {
        private readonly ICustomerService customerService;
        private readonly IMapper mapper;
        private readonly IPaymentApi paymentApi;
        private readonly IUserProfileService userProfileService;
        private readonly IAnalyticsTracker analyticsTracker;
        /// <summary>
        /// GetSplitPaymentRequest writes this list and SubmitPayment checks it, and
        /// MakeRealtimePayment sums its PayAmount values for the request total. That shared state
        /// means GetSplitPaymentRequest must run before either of the other two reads it.
        /// </summary>
        private List<ItemCriteria> splitPaymentRequest;
        
        /// <summary>
        /// Passed as the item count to the payment history call that GetDuplicatePayments compares
        /// the new selections against.
        /// </summary>
        private static readonly int historyItemsToShow = 27;
        private string paymentButtonText;
        private string backButtonText;
        private DateTime paymentDate;
        private bool isMultiPayment;
        private decimal paymentAmount;
        private PaymentMethodModel selectedPaymentMethod;
        /// <summary>
        /// Set in OnNavigatedTo from the length of the split list; GetSelectedPayments and
        /// GetSplitPaymentRequest use these flags to decide whether to read indexes 2 and 3 of
        /// SelectedPaymentMethods.
        /// </summary>
        private bool hasThirdSplitAmount;
        private bool hasFourthSplitAmount;
        /// <summary>
        /// Each tuple pairs a payment method with the amount charged to it; only filled when the
        /// MultiPayments parameter arrives.
        /// </summary>
        private List<Tuple<PaymentMethodModel, decimal>> selectedPaymentMethods;
        /// <summary>
        /// Backs IsPaymentProcessing, which the Continue command's canExecute observable negates to
        /// block a second tap while a payment is in flight.
        /// </summary>
        private bool paymentProcessing;

        public string PaymentButtonText
        {
            get { return paymentButtonText; }
            set { SetProperty(ref paymentButtonText, value); }
        }

        public string BackButtonText
        {
            get { return backButtonText; }
            set { SetProperty(ref backButtonText, value); }
        }

        public DateTime PaymentDate
        {
            get { return paymentDate; }
            set { SetProperty(ref paymentDate, value); }
        }

        public bool IsMultiPayment
        {
            get { return isMultiPayment; }
            set { SetProperty(ref isMultiPayment, value); }
        }

        public decimal PaymentAmount
        {
            get { return paymentAmount; }
            set { SetProperty(ref paymentAmount, value); }
        }

        public PaymentMethodModel SelectedPaymentMethod
        {
            get { return selectedPaymentMethod; }
            set { SetProperty(ref selectedPaymentMethod, value); }
        }

        public bool HasThirdSplitAmount
        {
            get { return hasThirdSplitAmount; }
            set { SetProperty(ref hasThirdSplitAmount, value); }
        }

        public bool HasFourthSplitAmount
        {
            get { return hasFourthSplitAmount; }
            set { SetProperty(ref hasFourthSplitAmount, value); }
        }

        public List<Tuple<PaymentMethodModel, decimal>> SelectedPaymentMethods
        {
            get { return selectedPaymentMethods; }
            set { SetProperty(ref selectedPaymentMethods, value); }
        }

        public bool IsPaymentProcessing
        {
            get => paymentProcessing;
            set => this.SetProperty(ref paymentProcessing, value);
        }

        public CustomDelegateCommand CancelCommand { get; set; }

        public CustomDelegateCommand BackToPaymentDetailCommand { get; set; }

        public IReactiveCommand ContinueCommand { get; set; }

        public PayMyBillTotalViewModel(INavigationService navigationService, IPaymentApi paymentApi, ICustomerService customerService, IMapper mapper, IUserProfileService userProfileService, ISitecoreService sitecoreService)
            : base(sitecoreService, navigationService)
        {
            this.paymentApi = paymentApi;
            this.customerService = customerService;
            this.mapper = mapper;
            this.userProfileService = userProfileService;
            // Resolved through the Xamarin.Forms DependencyService instead of the constructor, so
            // its value depends on what the platform project registered.
            analyticsTracker = DependencyService.Get<IAnalyticsTracker>();

            CancelCommand = new CustomDelegateCommand(OnCancelCommand);
            BackToPaymentDetailCommand = new CustomDelegateCommand(OnBackToPaymentCommand);

            // Emits true only while IsPaymentProcessing is false; ReactiveUI disables
            // ContinueCommand whenever this observable last emitted false.
            var canContinue =
                this?.WhenAnyValue(
                    x => x.IsPaymentProcessing,
                    sp => !sp);
            // The task runs OnContinueCommand, and RxApp.TaskpoolScheduler is passed as the
            // command's scheduler argument.
            ContinueCommand = ReactiveCommand.CreateFromTask(async () => await OnContinueCommand(), canContinue, RxApp.TaskpoolScheduler);
        }

        #region Overrides

        /// <summary>
        /// Loads the page content only when CurrentItem is still empty, so a revisit with content
        /// already loaded skips the fetch.
        /// </summary>
        public override async void OnViewLoaded()
        {
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName("PayMyBillViewModel");
            }

            base.OnViewLoaded();

        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Each parameter is optional and applied independently. If both DefaultPaymentMethod and
        /// MultiPayments arrive, the multi branch runs last and its values for IsMultiPayment,
        /// SelectedPaymentMethod and BackButtonText win.
        /// </summary>
        public async void OnNavigatedTo(INavigationParameters parameters)
        {
            // The texts below come from the content that OnViewLoaded may still be loading.
            await GetSitecoreContentByName("PayMyBillViewModel");
            if (parameters != null)
            {
                if (parameters.TryGetValue("PaymentDate", out DateTime paymentDate))
                {
                    PaymentDate = paymentDate;
                }
                if (parameters.TryGetValue("TotalAmountToPay", out decimal paymentAmount))
                {
                    PaymentAmount = paymentAmount;
                    // The content string's {0} placeholder receives the amount in the current
                    // culture's currency format, for example 45.5 rendered with two decimals and
                    // the currency symbol.
                    PaymentButtonText = string.Format(CurrentItem["ButtonTextPay"], PaymentAmount.ToString("C"));
                }
                
                if (parameters.TryGetValue("DefaultPaymentMethod", out PaymentMethodModel paymentMethodDetails))
                {
                    // A null default method leaves the previous selection in place, but the back
                    // button text is still set.
                    if (paymentMethodDetails != null)
                    {
                        SelectedPaymentMethod = paymentMethodDetails;
                        IsMultiPayment = false;
                    }
                    BackButtonText = CurrentItem["ButtonTextBackToPaymentDetails"];
                }
                if (parameters.TryGetValue("MultiPayments", out List<Tuple<PaymentMethodModel, decimal>> multiPayDetails))
                {
                    if (multiPayDetails != null)
                    {
                        SelectedPaymentMethods = multiPayDetails;
                        IsMultiPayment = true;
                        // The first split's method becomes SelectedPaymentMethod, which the
                        // scheduled-payment path and analytics read; the list must hold at least
                        // one entry here.
                        SelectedPaymentMethod = multiPayDetails.FirstOrDefault().Item1;
                    }
                    // With three splits the third flag is true and the fourth false; with two,
                    // both are false. GetSelectedPayments always reads indexes 0 and 1, so a multi
                    // list needs at least two entries.
                    HasThirdSplitAmount = SelectedPaymentMethods.Count > 2;
                    HasFourthSplitAmount =  SelectedPaymentMethods.Count > 3;
                    BackButtonText = CurrentItem["ButtonTextBackToPaymentAmounts"];
                }
            }
        }

        #endregion

        #region Private Methods

        private async void OnBackToPaymentCommand()
        {
            await NavigationService.GoBackAsync();
        }

        private async void OnCancelCommand()
        {
            await NavigateAsync("AccountDashboardPage", true);
        }

        /// <summary>
        /// Continue runs these checks in order. Fraud status stops first, then expired cards stop
        /// next, then a possible duplicate needs confirmation, and only then is the payment
        /// submitted. IsPaymentProcessing is cleared after the try/catch once the submission path
        /// finishes or an exception is caught and recorded.
        /// </summary>
        private async Task OnContinueCommand()
        {
#pragma warning disable 4014
            IsPaymentProcessing = true;
            try
            {
                // The fraud alert also navigates to the account dashboard, so nothing further on
                // this page runs.
                if (UserProfile.IsFraud)
                {
                    await ShowRestrictedCustomerIsFraudAlert();
                    // If the account is fraud, stop whatever they were doing and send them back to the account dash
                    return;
                }
                // The ErrorCardExpiration content string is shown, and the user stays on this
                // page.
                if (CardsExpired())
                {
                    await AlertAsync("", CurrentItem["ErrorCardExpiration"], "Ok");
                    return;
                }


                // Builds one PaymentInfo per chosen method so that history can be compared against
                // each amount and account separately.
                var selectedPayments = GetSelectedPayments();

                var duplicatePayments = await GetDuplicatePayments(selectedPayments);

                // An empty list means no history match, and the payment goes ahead without
                // prompting.
                if (duplicatePayments != null && duplicatePayments.Any())
                {
                    // The confirm dialog lists the matching selections; choosing "Cancel Payment"
                    // returns false and nothing is submitted.
                    if (await ConfirmAsync("One Second...", "", BillAndPaymentsHelper.ConvertPaymentInfo(duplicatePayments, CurrentItem), "Continue", "Cancel Payment"))
                    {
                        await GetPaymentResult();
                    }
                }
                else
                {
                    await GetPaymentResult();
                }
            }
            catch (Exception e)
            {
                ExceptionsManager.RecordException(this, e);
            }

            IsPaymentProcessing = false;
#pragma warning restore 4014
        }

        /// <summary>
        /// A selection counts as a possible duplicate when any history entry has the same amount, a
        /// posting date equal to the payment date, and a DisplayAccountNumber whose Right(4) value
        /// equals the selection's DisplayAccNumber. Each selection is added at most once, however
        /// many entries match.
        /// </summary>
        private async Task<List<PaymentInfo>> GetDuplicatePayments(List<PaymentInfo> selectedPayments)
        {
            var duplicateSelections = new List<PaymentInfo>();
            var paymentHistory = await GetPaymentHistory();
            if (paymentHistory != null)
            {
                foreach (var item in selectedPayments)
                {
                    // The date comparison is exact DateTime equality, so the time parts of
                    // PostingDate and PaymentDate must also match. Amounts are compared as doubles
                    // produced by AddPaymentInfo.
                    var duplicates = paymentHistory.Any(p => p.Amount == item.Amount && p.PostingDate == item.PaymentDate && p.DisplayAccountNumber.Right(4) == item.DisplayAccNumber);
                    if (duplicates)
                        duplicateSelections.Add(item);
                }
            }
            return duplicateSelections;
        }

        /// <summary>
        /// The single-method entry is built first and is replaced when IsMultiPayment is set. Every
        /// entry carries the same PaymentDate.
        /// </summary>
        private List<PaymentInfo> GetSelectedPayments()
        {
            var paymentInfo = new List<PaymentInfo>
            {
                AddPaymentInfo(SelectedPaymentMethod, PaymentAmount.ToString(), PaymentDate)
            };

            if (IsMultiPayment)
            {
                // Indexes 0 and 1 are read without checking the list length, and the flags decide
                // whether indexes 2 and 3 are added.
                paymentInfo = new List<PaymentInfo>
                {
                    AddPaymentInfo(SelectedPaymentMethods[0].Item1, SelectedPaymentMethods[0].Item2.ToString(), PaymentDate),
                    AddPaymentInfo(SelectedPaymentMethods[1].Item1, SelectedPaymentMethods[1].Item2.ToString(), PaymentDate),
                };

                if (HasThirdSplitAmount)
                {
                    paymentInfo.Add(
                    AddPaymentInfo(
                        SelectedPaymentMethods[2].Item1, SelectedPaymentMethods[2].Item2.ToString(), PaymentDate));
                }

                if (HasFourthSplitAmount)
                {
                    paymentInfo.Add(
                    AddPaymentInfo(
                        SelectedPaymentMethods[3].Item1, SelectedPaymentMethods[3].Item2.ToString(), PaymentDate));
                }
            }

            return paymentInfo;
        }

        private PaymentInfo AddPaymentInfo(PaymentMethodModel paymentMethodInformation, string payAmount,
            DateTime paymentDate)
        {
            try
            {
                var paymentInfo = new PaymentInfo
                {
                    Amount = !string.IsNullOrEmpty(payAmount) && !string.IsNullOrWhiteSpace(payAmount)
                        ? Convert.ToDouble(payAmount)
                        : 0,
                    PaymentDate = paymentDate
                };

                // Card and bank branches fill the same fields from their request objects, and only
                // cards also get an expiration date.
                if (paymentMethodInformation != null && paymentMethodInformation.PaymentType == PaymentMethodInformation.PaymentTypeEnum.Card)
                {
                    var cardDetails = GetCardDetails(paymentMethodInformation);
                    paymentInfo.PaymentType = PaymentMethodInformation.PaymentTypeEnum.Card;
                    paymentInfo.Account = UserProfile?.SelectedAccountNumber;
                    paymentInfo.Token = cardDetails?.CardInformation?.AccountId;
                    paymentInfo.CardTitle = $"{cardDetails?.CardInformation?.Nickname} {cardDetails?.CardInformation?.DisplayAccountNumber}";
                    paymentInfo.DisplayAccNumber = cardDetails?.CardInformation?.DisplayAccountNumber;
                    // Convert.ToDateTime turns a null expiration into DateTime.MinValue instead of
                    // throwing.
                    paymentInfo.ExpirationDate = Convert.ToDateTime(cardDetails?.CardInformation?.Expiration);
                }
                else if (paymentMethodInformation != null && paymentMethodInformation.PaymentType == PaymentMethodInformation.PaymentTypeEnum.Bank)
                {
                    var bankDetails = GetBankDetails(paymentMethodInformation);
                    paymentInfo.PaymentType = PaymentMethodInformation.PaymentTypeEnum.Bank;
                    paymentInfo.Account = UserProfile?.SelectedAccountNumber;
                    paymentInfo.CardTitle = $"{bankDetails?.BankAccountInformation?.Nickname} {bankDetails?.BankAccountInformation?.DisplayAccountNumber}";
                    paymentInfo.Token = bankDetails?.BankAccountInformation?.AccountId;
                    paymentInfo.DisplayAccNumber = bankDetails?.BankAccountInformation?.DisplayAccountNumber;
                }
                else
                {
                    // An unknown or null payment type is recorded with the ShowAlertDialog policy,
                    // and the returned PaymentInfo still holds only Amount and PaymentDate.
                    ExceptionsManager.RecordEvent("Add payment info throws exception", this);
                    ExceptionsManager.RecordException(new Exception($"Unknown selected Payment Type: {paymentMethodInformation?.PaymentType}"), this, ErrorPolicy.ShowAlertDialog);
                }

                return paymentInfo;
            }
            catch (Exception ex)
            {
                // Any exception is recorded here and then rethrown, so it reaches the catch in
                // OnContinueCommand.
                ExceptionsManager.RecordException(this, ex);
                throw ex;
            }
        }

        private CardPaymentRequest GetCardDetails(PaymentMethodModel paymentMethodInformation)
        {
            // Builds the card request from the selected method. Tender is fixed to CreditCard,
            // CardType to Visa and AccountNumber to null. The payment criteria always use the
            // total PaymentAmount, not a split amount.
            return new CardPaymentRequest
            {
                CardInformation = new CardInformation
                {
                    AccountId = paymentMethodInformation?.AccountId,
                    Description = paymentMethodInformation?.Description,
                    DisplayAccountNumber = paymentMethodInformation?.DisplayAccountNumber,
                    Expiration = paymentMethodInformation?.Expiration,
                    HoldersName = paymentMethodInformation?.HoldersName,
                    Nickname = paymentMethodInformation?.Nickname,
                    PaymentType = PaymentMethodInformation.PaymentTypeEnum.Card,
                    ProfileId = paymentMethodInformation?.ProfileId,
                    Tender = PaymentMethodInformation.TenderEnum.CreditCard,
                    CardType = CardInformation.CardTypeEnum.Visa,
                    AccountNumber = null

                },
                Channel = CardPaymentRequest.ChannelEnum.Mobile,
                PaymentAccountInformation = GetPaymentAccountInformation(paymentMethodInformation),
                LanguagePreference = CardPaymentRequest.LanguagePreferenceEnum.English,
                PaymentCriteria = GetPaymentCriteria()
            };
        }

        /// <summary>
        /// Bank counterpart of GetCardDetails. Tender is fixed to CheckingSavings and the routing
        /// number and account type are copied from the model; the criteria again carry the total
        /// PaymentAmount.
        /// </summary>
        private BankPaymentRequest GetBankDetails(PaymentMethodModel paymentMethodInformation)
        {
            return new BankPaymentRequest
            {
                Channel = BankPaymentRequest.ChannelEnum.Mobile,
                LanguagePreference = BankPaymentRequest.LanguagePreferenceEnum.English,
                BankAccountInformation = new BankAccountInformation
                {
                    AccountId = paymentMethodInformation?.AccountId,
                    Description = paymentMethodInformation?.Description,
                    DisplayAccountNumber = paymentMethodInformation?.DisplayAccountNumber,
                    HoldersName = paymentMethodInformation?.HoldersName,
                    Nickname = paymentMethodInformation?.Nickname,
                    PaymentType = PaymentMethodInformation.PaymentTypeEnum.Bank,
                    ProfileId = paymentMethodInformation?.ProfileId,
                    Tender = PaymentMethodInformation.TenderEnum.CheckingSavings,
                    RoutingNumber = paymentMethodInformation?.RoutingNumber,
                    BankAcountType = paymentMethodInformation?.BankAcountType
                },
                PaymentAccountInformation = GetPaymentAccountInformation(paymentMethodInformation),
                PaymentCriteria = GetPaymentCriteria()
            };
        }

        private PaymentCriteria GetPaymentCriteria()
        {
            // Store is true only when PaymentDate is later than the current moment; a date-only
            // value for tomorrow gives true, while today's midnight gives false. PayChannel is
            // "iOS" on iOS and "Android" on every other OS.
            return new PaymentCriteria
            {
                Amount = Convert.ToDouble(PaymentAmount),
                IsOnDeferralPath = false,
                PaymentDate = PaymentDate,
                Store = PaymentDate > DateTime.Now,
                PriorityReconnectCode = 0,
                DeferralDate = DateTime.MinValue,
                PayChannel = Helper.CurrentDeviceOS()
                    .Equals(DeviceOSEnum.IOS) ? "iOS" : "Android"
            };
        }

        /// <summary>
        /// Dereferences the model and UserProfile without null checks, so callers must pass a
        /// non-null method with a Tender value. CheckingSavings maps to the Bank tender type and
        /// every other tender maps to Card.
        /// </summary>
        private PaymentAccountInformation GetPaymentAccountInformation(PaymentMethodModel paymentAccountInformation)
        {
            return new PaymentAccountInformation
            {
                BusinessPartnerNumber = UserProfile.PartnerNumber,
                ContractAccountNumber = UserProfile.SelectedAccountNumber,
                TenderType = paymentAccountInformation.Tender.Value == PaymentMethodInformation.TenderEnum.CheckingSavings
                    ? PaymentAccountInformation.TenderTypeEnum.Bank
                    : PaymentAccountInformation.TenderTypeEnum.Card,
                Username = UserProfile.UserName,
                ImpersonateUser = UserProfile.UserName,
                PayChannel = Helper.CurrentDeviceOS()
                    .Equals(DeviceOSEnum.IOS)
                    ? "iOS"
                    : "Android"
            };
        }

        /// <summary>
        /// Fetches the last historyItemsToShow payments for the selected account and maps each
        /// through AutoMapper.
        /// </summary>
        private async Task<List<PaymentHistoryModel>> GetPaymentHistory()
        {
            var result = new List<PaymentHistoryModel>();

            var response = await PerformBusyActionAsync(async () =>
                await paymentApi.PaymentGetPaymentHistoryAsync(UserProfile?.SelectedAccountNumber, historyItemsToShow));

            // A null response, an error or a null payload leaves the empty list, so the duplicate
            // check then finds nothing.
            if (response != null && !response.HasError && response.Response != null)
            {
                result = response.Response.Select(a => mapper.Map<PaymentHistoryModel>(a)).ToList();
            }

            return result;
        }

        /// <summary>
        /// Handles the payment results
        /// </summary>
        /// <returns></returns>
        private async Task GetPaymentResult()
        {
            // Picks the endpoint from the date and the account balance, shows the results,
            // navigates, and reloads the profile. An empty result list skips all of that and shows
            // the ErrorPaymentFailed content string.
            List<PaymentResultInfo> paymentResultInfo = new List<PaymentResultInfo>();

            // A future single-method payment is scheduled; when IsMultiPayment is set no call is
            // made and the list stays empty.
            if (PaymentDate > DateTime.Today)
            {
                //handle future payment result
                if (!IsMultiPayment)
                {
                    paymentResultInfo = await MakeSchedulePayment();
                }
            }
            else if (PaymentDate == DateTime.Today && UserProfile.GetSelectedAccount().AmountDue <= 0.00m)
            {
                //if there is credit balance not really a payment, as they cannot be refunded
                paymentResultInfo = await MakeSchedulePayment();
            }
            else
            {
                //handle today's date payment result
                paymentResultInfo = await SubmitPayment();
            }

            // Scheduling and submission return an empty list when the call fails, so reaching this
            // block means at least one result came back.
            if (paymentResultInfo.Any())
            {
                var receivedConfirmation = paymentResultInfo.Any(x => !x.IsFailed());

                if (receivedConfirmation)
                {
                    ExceptionsManager.RecordEvent("Payment_Successfully_Completed", this);
                }

                var failureCount = paymentResultInfo.Count(x => x.IsFailed());
                // Zero failures gives "Success!", one gives "Payment Failed", and three gives "3
                // Payments failed".
                var title = failureCount >= 1 ? failureCount > 1 ? $"{failureCount} Payments failed" : "Payment Failed" : "Success!";

                await AlertAsync(title, "", BillAndPaymentsHelper.ConvertPaymentResultInfo(paymentResultInfo, CurrentItem), "Done");

                // One successful result is enough to count as confirmed, even when other splits
                // failed.
                if (receivedConfirmation)
                {
                    if (PaymentDate > DateTime.Today)
                    {
                        // ShowSchedulePaymentMessages is async void and is not awaited, so the
                        // profile reload below starts while its alerts may still be open.
                        ShowSchedulePaymentMessages();
                    }
                    else
                    {
                        await NavigateAsync("AccountDashboardPage");
                    }
                }
                else
                {
                    // With no successful result the view returns to the payment page, which is
                    // passed true.
                    await NavigateAsync("PayMyBillPage", true);
                }

                // The profile is reloaded so balances reflect the payment; a ReloadFailed result
                // throws, and OnContinueCommand's catch records the exception.
                var result = await userProfileService.ReloadCurrentProfile();

                if (result == AuthenticationEnum.ReloadFailed)
                {
                    throw new Exception("The user profile could not be set for partner number provided");
                }
            }
            else
            {
                await AlertAsync("Error", CurrentItem["ErrorPaymentFailed"], "Close");
            }
        }

        /// <summary>
        /// Shows a dunning-level-specific message after a scheduled payment and then goes to the
        /// dashboard. Each case picks the "Grt" or "Less" content key by comparing PaymentAmount
        /// with AmountDue, and skips the alert when that content string is empty.
        /// </summary>
        private async void ShowSchedulePaymentMessages()
        {
            switch (UserProfile.GetSelectedAccount().DunningLevel)
            {
                case ContractAccountDetail.DunningLevelEnum.Item0:

                    // Example: with AmountDue 120 and PaymentAmount 150 the MessageDL0GrtAmtDue
                    // text is used, and with PaymentAmount 80 the MessageDL0LessAmtDue text is
                    // used.
                    if (PaymentAmount >= UserProfile.GetSelectedAccount().AmountDue)
                    {
                        if (!string.IsNullOrEmpty(CurrentItem["MessageDL0GrtAmtDue"]))
                        {
                            // The due date fills the {0} placeholder as MM/dd/yyyy.
                            await AlertAsync("", 
                                string.Format(CurrentItem["MessageDL0GrtAmtDue"],
                                    Convert.ToDateTime(UserProfile.GetSelectedAccount().DueDate).ToString("MM/dd/yyyy")), "Ok");

                        }

                        await NavigateAsync("AccountDashboardPage");
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(CurrentItem["MessageDL0LessAmtDue"]))
                        {
                            await AlertAsync("", 
                                string.Format(CurrentItem["MessageDL0LessAmtDue"],
                                    Convert.ToDateTime(UserProfile.GetSelectedAccount().DueDate).ToString("MM/dd/yyyy")), "Ok");

                        }

                        await NavigateAsync("AccountDashboardPage");
                    }

                    break;
                case ContractAccountDetail.DunningLevelEnum.Item1:

                    if (PaymentAmount >= UserProfile.GetSelectedAccount().AmountDue)
                    {
                        if (!string.IsNullOrEmpty(CurrentItem["MessageDL10GrtAmtDue"]))
                        {
                            await AlertAsync("", CurrentItem["MessageDL10GrtAmtDue"], "Ok");
                        }

                        await NavigateAsync("AccountDashboardPage");
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(CurrentItem["MessageDL10LessAmtDue"]))
                        {
                            await AlertAsync("", CurrentItem["MessageDL10LessAmtDue"], "Ok");
                        }

                        await NavigateAsync("AccountDashboardPage");
                    }

                    break;
                case ContractAccountDetail.DunningLevelEnum.Item3:

                    if (PaymentAmount >= UserProfile.GetSelectedAccount().AmountDue)
                    {
                        if (!string.IsNullOrEmpty(CurrentItem["MessageDL30GrtAmtDue"]))
                        {
                            await AlertAsync("", CurrentItem["MessageDL30GrtAmtDue"], "Ok");
                        }

                        await NavigateAsync("AccountDashboardPage");
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(CurrentItem["MessageDL30LessAmtDue"]))
                        {
                            // This message is the only one formatted with the disconnection date
                            // instead of the due date.
                            await AlertAsync("", string.Format(CurrentItem["MessageDL30LessAmtDue"], Convert.ToDateTime(UserProfile.GetSelectedAccount().DisconnectionDate).ToString("MM/dd/yyyy")), "Ok");
                        }

                        await NavigateAsync("AccountDashboardPage");
                    }

                    break;
                // Other dunning levels show no message and only navigate.
                default:
                    await NavigateAsync("AccountDashboardPage");
                    break;
            }
        }

        /// <summary>
        /// Creates the schedule payment request
        /// </summary>
        /// <remarks>The payment should be scheduled whether it is same day or more than 1 day in advance</remarks>
        /// <returns></returns>
        public async Task<List<PaymentResultInfo>> MakeSchedulePayment()
        {
            // Sends a single card or bank request for SelectedPaymentMethod. It returns one result
            // only when the response carries a non-empty confirmation, and an empty list
            // otherwise.
            var results = new List<PaymentResultInfo>();

            var response = await PerformBusyActionAsync(async () =>
            {
                return await SchedulePayment();
            });

            if (response != null && !response.HasError && response.Response != null && !string.IsNullOrEmpty(response.Response.Confirmation))
            {
                var paymentResult = response.Response;

                ExceptionsManager.RecordEvent("Scheduled payment successful", this);
                
                analyticsTracker.TrackAction("ScheduledPayment", new Dictionary<string, object> { { "dralevia.mobile.scheduled_payment", 1 } });

                // The result's amount, account and title come from the first selected payment,
                // which for a single-method payment holds the full PaymentAmount.
                var selectedPayments = GetSelectedPayments();
                var payment = selectedPayments.FirstOrDefault();
                results.Add(new PaymentResultInfo
                {
                    Confirmation = paymentResult.Confirmation,
                    Amount = payment.Amount,
                    Account = payment.Account,
                    ErrorMessage = paymentResult.PaymentErrorInfo != null ? paymentResult.PaymentErrorInfo.PaymentErrorMessage : string.Empty,
                    CardTitle = payment?.CardTitle,
                    PaymentDate = PaymentDate
                });

                // UserProperty feeds the recorded event that follows with the account, amount,
                // method type and scheduled date.
                UserProperty = new Dictionary<string, string>
                {
                    { "CA", payment?.Account},
                    { "Amount", payment?.Amount.ToString()},
                    { "Payment Method", SelectedPaymentMethod?.PaymentType?.ToString()},
                    { "Scheduled Date", PaymentDate.ToString()},
                    { "Success Message", "Scheduled Payment Successful"}
                };

                ExceptionsManager.RecordEvent("Payment_Scheduled_Payment_Success", this);

                analyticsTracker.TrackAction("ScheduledPayment", new Dictionary<string, object> { { "dralevia.mobile.scheduled_payment", 1 } });
            }
            else
            {
                // On failure the error code and the exception message are recorded for analytics,
                // and no result is added.
                var selectedPayments = GetSelectedPayments();
                var payment = selectedPayments != null ? selectedPayments.FirstOrDefault() : null;

                UserProperty = new Dictionary<string, string>
                {
                    { "CA", payment?.Account},
                    { "Amount", payment?.Amount.ToString()},
                    { "Payment Method", SelectedPaymentMethod?.PaymentType?.ToString()},
                    { "Scheduled Date", PaymentDate.ToString()},
                    { "Error Code", response?.Response?.DRALEVIAErrorCode},
                    { "Error Message", response?.Exception?.Message}
                };

                ExceptionsManager.RecordEvent("Payment_Scheduled_Payment_Failure", this);
            }

            return results;
        }

        /// <summary>
        /// Routes to the card or bank endpoint by the selected method's type.
        /// </summary>
        private async Task<PaymentResult> SchedulePayment()
        {
            var paymentType = SelectedPaymentMethod.PaymentType;
            switch (paymentType)
            {
                
                case PaymentMethodInformation.PaymentTypeEnum.Card:
                    return await paymentApi.PaymentCardPaymentAsync(GetCardDetails(SelectedPaymentMethod));

                case PaymentMethodInformation.PaymentTypeEnum.Bank:
                    return await paymentApi.PaymentBankPaymentAsync(GetBankDetails(SelectedPaymentMethod));

                // For any other type null is returned, and MakeSchedulePayment treats that as a
                // failure.
                default:
                  return null;
            }
        }

        /// <summary>
        /// Creates the normal payment request
        /// </summary>
        /// <returns></returns>
        public async Task<List<PaymentResultInfo>> SubmitPayment()
        {
            // Fetches multi-account pay details, builds the split items from them, and sends all
            // items in one split-payment request. Each returned output becomes one
            // PaymentResultInfo.
            var results = new List<PaymentResultInfo>();

            var paymentRequestResponse = await PerformBusyActionAsync(async () =>
            {
                // The response also supplies the business partner number and the account total
                // that GetSplitPaymentRequest copies into each item.
                var multiPayDetailResult = await paymentApi.PaymentGetMultiCAPayDetailAsync(UserProfile.PartnerNumber, UserProfile.UserName, null, "0", "1");
                return GetSplitPaymentRequest(multiPayDetailResult);
            });

            var paymentMethods = paymentRequestResponse?.Response;

            var useSingleMethod = false;

            // When the pay details or the built items are missing, no payment request is sent. The
            // method then returns an empty list, which GetPaymentResult shows as a failed payment.
            if (paymentMethods == null || this.splitPaymentRequest == null || !this.splitPaymentRequest.Any())
            {
                useSingleMethod = true;
            }

            var totalAmount = !useSingleMethod ? Convert.ToDecimal(paymentMethods.Sum(a => a.PayAmount)) : decimal.Zero;

            var contractAccount = UserProfile.ContractAccounts.Where(p => p.AccountNumber == UserProfile.SelectedAccountNumber);

            ServiceResult<MultiPaymentResult> response = null;

            // The split call runs inside PerformBusyActionAsync, and its result is read below
            // through HasError and Response.
            if (!useSingleMethod)
            {
                response = await PerformBusyActionAsync(async () =>
                    {
                        return await MakeRealtimePayment(paymentMethods);
                    });
            }            

            // Only a response without an error and with a payload counts as processed; anything
            // else goes to the failure analytics below.
            if (response != null && !response.HasError && response.Response != null)
            {
                //perform analytics here 
                UserProperty = new Dictionary<string, string>
                {
                    { "CA", UserProfile?.ContractAccounts?.FirstOrDefault()?.AccountNumber },
                    { "Number of payment methods used", paymentMethods?.Count.ToString() },
                    { "Number of successful payments processed", response?.Response?.OutputResult?.Count.ToString() }
                };

                ExceptionsManager.RecordEvent("Payment_Split_Payment_Processed", this);

                analyticsTracker?.TrackAction(
                    "RealTimePayment", new Dictionary<string, object> { { "dralevia.mobile.real_time_payment", 1 } });

                // The split-payment action is tracked only when more than one method was charged.
                if (paymentMethods.Count > 1)
                {
                    analyticsTracker?.TrackAction(
                        "SplitPayment", new Dictionary<string, object> { { "dralevia.mobile.split_payment", 1 } });
                }

                //this is a hack to remove the last successful payment because it seems like there will always be a successful payment with the previous payment method
                if (response?.Response != null && response.Response.OutputResult != null && paymentMethods != null && response.Response.OutputResult.Count == paymentMethods.Count + 1)
                {
                    // Example: two chosen methods and three outputs drop the output at index 0,
                    // leaving two results to match against the two selections.
                    response.Response.OutputResult.RemoveAt(0);
                }

                var selectedPayments = GetSelectedPayments();

                foreach (var item in response.Response.OutputResult)
                {
                    // Each output is matched to a selection by token to find its display title;
                    // when no token matches, the first selection's title is used.
                    var payment = selectedPayments.FirstOrDefault(x => x.Token == item.Token);

                    if (payment == null)
                    {
                        payment = selectedPayments.FirstOrDefault();
                    }

                    results.Add(new PaymentResultInfo
                    {
                        Confirmation = item.ConfirmationNumber,
                        Amount = item.PaymentAmount != null ? Convert.ToDouble(item.PaymentAmount) : 0,
                        Account = item.ContractAccountNumber,
                        ErrorMessage = item.ErrorMessage,
                        CardTitle = payment?.CardTitle,
                        PaymentDate = PaymentDate
                    });
                }
                return results;
            }
            else
            {
                // The failure path returns the empty list created above.
                ExceptionsManager.RecordEvent("Split payment failed", this);

                analyticsTracker?.TrackAction(
                    "PaymentFailure", new Dictionary<string, object> { { "dralevia.mobile.payment_failure", 1 } });

            }

            return results;
        }

        private List<ItemCriteria> GetSplitPaymentRequest(MultiPayDetailResult multiPayDetailResult)
        {
            // Builds one ItemCriteria per chosen method and also stores the list in
            // splitPaymentRequest for MakeRealtimePayment. Every item carries the selected
            // contract account, the partner number and the account total from the pay details as
            // AmountDue.
            splitPaymentRequest = new List<ItemCriteria>
            {
                new ItemCriteria
                {
                    ContractAccountNumber = UserProfile.SelectedAccountNumber,
                    BusinessPartnerIdentity = new BusinessPartnerIdentity
                    {
                        PartnerNumber = multiPayDetailResult.BusinessPartnerNumber
                    },
                    PayAmount = Convert.ToDouble(PaymentAmount),
                    AmountDue = multiPayDetailResult.TotalAmount,
                    Token = SelectedPaymentMethod.AccountId
                }
            };

            // In multi mode the single-method list is replaced. Each split's own amount and method
            // token are used, and the third and fourth items follow the same flags as
            // GetSelectedPayments.
            if (IsMultiPayment)
            {
                splitPaymentRequest = new List<ItemCriteria>
                {
                    new ItemCriteria
                    {
                        ContractAccountNumber = UserProfile.SelectedAccountNumber,
                        BusinessPartnerIdentity = new BusinessPartnerIdentity
                        {
                            PartnerNumber = multiPayDetailResult.BusinessPartnerNumber
                        },
                        PayAmount = Convert.ToDouble(SelectedPaymentMethods[0].Item2),
                        AmountDue = multiPayDetailResult.TotalAmount,
                        Token = SelectedPaymentMethods[0].Item1.AccountId
                    },
                    new ItemCriteria
                    {
                        ContractAccountNumber = UserProfile.SelectedAccountNumber,
                        BusinessPartnerIdentity = new BusinessPartnerIdentity
                        {
                            PartnerNumber = multiPayDetailResult.BusinessPartnerNumber
                        },
                        PayAmount = Convert.ToDouble(SelectedPaymentMethods[1].Item2),
                        AmountDue = multiPayDetailResult.TotalAmount,
                        Token = SelectedPaymentMethods[1].Item1.AccountId
                    }
                };

                if (HasThirdSplitAmount)
                {
                    splitPaymentRequest.Add(new ItemCriteria
                    {
                        ContractAccountNumber = UserProfile.SelectedAccountNumber,
                        BusinessPartnerIdentity = new BusinessPartnerIdentity
                        {
                            PartnerNumber = multiPayDetailResult.BusinessPartnerNumber
                        },
                        PayAmount = Convert.ToDouble(SelectedPaymentMethods[2].Item2),
                        AmountDue = multiPayDetailResult.TotalAmount,
                        Token = SelectedPaymentMethods[2].Item1.AccountId
                    });
                }

                if (HasFourthSplitAmount)
                {
                    splitPaymentRequest.Add(new ItemCriteria
                    {
                        ContractAccountNumber = UserProfile.SelectedAccountNumber,
                        BusinessPartnerIdentity = new BusinessPartnerIdentity
                        {
                            PartnerNumber = multiPayDetailResult.BusinessPartnerNumber
                        },
                        PayAmount = Convert.ToDouble(SelectedPaymentMethods[3].Item2),
                        AmountDue = multiPayDetailResult.TotalAmount,
                        Token = SelectedPaymentMethods[3].Item1.AccountId
                    });
                }
            }

            return splitPaymentRequest;
        }
        
        /// <summary>
        /// Sends the split-payment request. The header TotalAmount is the sum of the stored items'
        /// PayAmount, so splits of 60 and 40.25 give 100.25.
        /// </summary>
        private async Task<MultiPaymentResult> MakeRealtimePayment(List<ItemCriteria> paymentMethods)
        {
            // iOS devices send the Mobile channel and every other OS sends Mobile4android.
            var deviceOs = Helper.CurrentDeviceOS().Equals(DeviceOSEnum.IOS)
                ? MultiPaymentRequest.ChannelEnum.Mobile
                : MultiPaymentRequest.ChannelEnum.Mobile4android;

            return await paymentApi.PaymentMakeSplitPaymentAsync(new MultiPaymentRequest
            {
                Username = UserProfile.UserName,
                FromEsiid = string.Empty,
                ToEsiid = string.Empty,
                FromPlan = string.Empty,
                ToPlan = string.Empty,
                TenderType = MultiPaymentRequest.TenderTypeEnum.Undetermined,
                LanguagePreference = MultiPaymentRequest.LanguagePreferenceEnum.Spanish,
                Channel = deviceOs,
                DeviceType = MultiPaymentRequest.DeviceTypeEnum.Mobile,
                NoInteractionRecord = false,
                IVFlag = false,
                ImpersonateUser = string.Empty,
                PayChannel = Helper.CurrentDeviceOS().Equals(DeviceOSEnum.IOS) ? "iOS" : "Android",
                HeaderCriteria = new HeaderCriteria
                {
                    BusinessPartnerIdentity = new BusinessPartnerIdentity
                    {
                        PersonPartnerNumber = UserProfile.PartnerNumber,
                        Language = BusinessPartnerIdentity.LanguageEnum.English,
                        SuperUser = false,
                        OrganizationPartnerNumber = string.Empty
                    },
                    OutputFlag = true,
                    Token = string.Empty,
                    TotalAmount = splitPaymentRequest.Sum(x => x.PayAmount)
                },
                ItemCriteria = paymentMethods,
                OutputCriteria = new List<OutputCriteria>
                {
                    new OutputCriteria
                    {
                        // The single OutputCriteria entry has every field empty; the response's
                        // OutputResult supplies the real per-item values.
                        ContractAccountNumber = string.Empty,
                        ConfirmationNumber = string.Empty,
                        Amount = null,
                        ErrorMessage = string.Empty,
                        Token = string.Empty

                    } }
            });
        }

        /// <summary>
        /// Shows the IsFraudWarningMessageText content string, then navigates to the account
        /// dashboard with false passed.
        /// </summary>
        private async Task ShowRestrictedCustomerIsFraudAlert()
        {
            await AlertAsync("", CurrentItem["IsFraudWarningMessageText"], "Ok");

            await NavigateAsync("AccountDashboardPage", false);
        }

        /// <summary>
        /// Expiration is compared with today's date, so a method expiring today still passes and
        /// one that expired yesterday blocks payment. Methods without an expiration are never
        /// counted as expired.
        /// </summary>
        private bool CardsExpired()
        {
            if (IsMultiPayment)
            {
                foreach (var paymentMethod in SelectedPaymentMethods)
                {
                    // In multi mode the first expired split stops the loop and blocks the whole
                    // payment.
                    if (paymentMethod.Item1.Expiration != null && paymentMethod.Item1.Expiration < DateTime.Today)
                    {
                        return true;
                    }
                }
            }
            else
            {
                if (SelectedPaymentMethod.Expiration != null && SelectedPaymentMethod.Expiration < DateTime.Today)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
