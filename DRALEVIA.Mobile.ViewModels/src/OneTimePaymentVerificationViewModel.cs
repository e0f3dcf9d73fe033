/*
 * Takes a one-time payment that the user has set up on an earlier page, on a card or bank account
 * that has not been saved, and submits it for the selected contract account. OnNavigatedTo reads
 * the payment method, date and amount from the navigation parameters and then loads the current
 * amount due. Continue checks the entered amount and warns about a possible duplicate, an
 * overpayment or a zero amount. It then calls MakeOneTimePayment, which builds a card or bank
 * request and sends it through the payment API. The outcome is reported in an alert and recorded
 * as an analytics event, and the user is sent to the dashboard only if at least one payment did
 * not fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Prism.Commands;
using Prism.Navigation;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using static DRALEVIA.Mobile.Models.AppEnums;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Mobile.ViewModels.Helpers;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.ViewModels {
    public class OneTimePaymentVerificationViewModel : BaseViewModel, INavigationAware {
        private IPaymentApi paymentApi;
        private readonly IServiceManager<IBillingApi> billingManager;
        private readonly ICustomerService customerService;
        private decimal totalAmountToPay;
        private IMapper mapper;
        /// <summary>
        /// Re-entry guard for Continue: it is true while one submission is in progress, so repeated
        /// taps return early instead of sending a second payment.
        /// </summary>
        private bool paymentProcessing;
        /// <summary>
        /// Passed as the count argument of the payment history request used for duplicate
        /// detection, so only that many recent entries are compared.
        /// </summary>
        static readonly int historyItemsToShow = 27;
        private decimal _amountDue;
        private string _amountToPay;
        private PaymentMethodInformation.PaymentTypeEnum _paymentType;
        private string _accountTitle;
        private string _accountNumber;
        private DateTime _selectedPaymentDate;

        public bool IsPaymentProcessing {
            get => paymentProcessing;
            set => SetProperty(ref paymentProcessing, value);
        }

        /// <summary>
        /// Set only in OnNavigatedTo from the card or bank navigation parameter; MakeOneTimePayment
        /// returns no results while it is null.
        /// </summary>
        private PaymentMethodModel UnsavedPaymentDetails { get; set; }

        /// <summary>
        /// Null when no payment details were received, which makes the switch in MakeOneTimePayment
        /// fall to its default branch.
        /// </summary>
        private PaymentMethodInformation.PaymentTypeEnum? SelectedPaymentType => UnsavedPaymentDetails?.PaymentType;

        private bool IsAmountValid => double.TryParse(AmountToPay, out _);

        public decimal AmountDue {
            get => this._amountDue;
            set => this.SetProperty<decimal>(ref this._amountDue, value, nameof(AmountDue));
        }
        public string AmountToPay {
            get => this._amountToPay;
            set => this.SetProperty<string>(ref this._amountToPay, value, nameof(AmountToPay));
        }
        public PaymentMethodInformation.PaymentTypeEnum PaymentType {
            get => this._paymentType;
            set => this.SetProperty<PaymentMethodInformation.PaymentTypeEnum>(ref this._paymentType, value, nameof(PaymentType));
        }
        public string AccountTitle {
            get => this._accountTitle;
            set => this.SetProperty<string>(ref this._accountTitle, value, nameof(AccountTitle));
        }
        public string AccountNumber {
            get => this._accountNumber;
            set => this.SetProperty<string>(ref this._accountNumber, value, nameof(AccountNumber));
        }
        public DateTime SelectedPaymentDate {
            get => this._selectedPaymentDate;
            set => this.SetProperty<DateTime>(ref this._selectedPaymentDate, value, nameof(SelectedPaymentDate));
        }
        public CustomDelegateCommand ContinueCommand { get; set; }
        public CustomDelegateCommand CancelCommand { get; set; }

        public OneTimePaymentVerificationViewModel(INavigationService navigationService,
            IBillingApi billingApi,
            IPaymentApi paymentApi,
            ICustomerService customerService,
            IMapper mapper,
            ISitecoreService sitecoreService) : base(sitecoreService, navigationService) {
            this.paymentApi = paymentApi;
            // Only the billing API is wrapped in a ServiceManager; the payment API is kept and
            // called directly.
            this.billingManager = new ServiceManager<IBillingApi>(billingApi);
            this.customerService = customerService;
            this.mapper = mapper;
            this.ContinueCommand = new CustomDelegateCommand(this.Continue);
            this.CancelCommand = new CustomDelegateCommand(this.Cancel);
        }

        /// <summary>
        /// Shows the localized invalid-amount alert and returns false when the text does not parse
        /// as a double, for example "12,3x" or an empty string.
        /// </summary>
        private async Task<bool> CheckAmount(string amountString) {
            if (!double.TryParse(amountString, out _)) {
                await this.AlertAsync(string.Empty, this.CurrentItem["ErrorInvalidDefaultAmount"], "Ok");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The order of checks matters: a duplicate match is asked about first, and when confirmed
        /// it skips both the overpayment warning and the zero check. Otherwise an amount above
        /// AmountDue asks for confirmation and zero is rejected; the remaining case pays without a
        /// prompt. Each cancel path clears IsPaymentProcessing before returning, because it skips
        /// the reset at the end of the method.
        /// </summary>
        private async void Continue() {
            if (this.IsPaymentProcessing) {
                return;
            }

            // The flag takes the result of the amount check, so an unparsable amount leaves it
            // false and the whole payment block is skipped.
            this.IsPaymentProcessing = await this.CheckAmount(this.AmountToPay);

            if (this.IsPaymentProcessing) {
                var amount = this.AmountToPay.ToDecimal();
                List<PaymentResultInfo> paymentResults = new List<PaymentResultInfo>();
                // The null fallback guarantees a list, so the Any check that follows never sees
                // null.
                List<PaymentInfo> duplicatePaymentResults = await this.GetDuplicatePayments() ?? new List<PaymentInfo>();
                var checkDuplicatePayment = duplicatePaymentResults != null && duplicatePaymentResults.Any();

                if (checkDuplicatePayment) {
                    // The dialog body lists the matched duplicate entries, converted with the page
                    // content so they show localized text.
                    bool confirmPayDuplicate = await this.ConfirmAsync("One Second...", "",
                        BillAndPaymentsHelper.ConvertPaymentInfo(duplicatePaymentResults, CurrentItem), "Continue", "Cancel Payment");

                    if (confirmPayDuplicate) {
                        paymentResults = await this.MakeOneTimePayment();
                    } else {
                        this.IsPaymentProcessing = false;
                        return;
                    }
                } else if (this.AmountToPay.ToDecimal() > 0 && this.AmountToPay.ToDecimal() > this.AmountDue) {
                    bool confirmGreaterAmount = await this.ConfirmAsync("",
                        this.CurrentItem["WarningGreaterAmount"],
                        this.CurrentItem["ButtonTextContinue"],
                        this.CurrentItem["ButtonTextCancel"]);

                    if (confirmGreaterAmount) {
                        paymentResults = await this.MakeOneTimePayment();
                    } else {
                        this.IsPaymentProcessing = false;
                        return;
                    }
                } else if (this.AmountToPay.ToDecimal() == 0) {
                    await this.AlertAsync("",
                        this.CurrentItem["WarningZeroAmountPayment"],
                        "Ok");
                    this.IsPaymentProcessing = false;
                    return;
                } else {
                    paymentResults = await this.MakeOneTimePayment();
                }


                // MakeOneTimePayment returns an empty list when the request could not be sent or
                // returned an error, so that case goes to the generic error alert below.
                if (paymentResults.Any()) {
                    // Counts as confirmed when any result is not failed, so one success among
                    // several results still records the success event and navigates away.
                    bool receivedConfirmation = paymentResults.Any(x => !x.IsFailed());
                    if (receivedConfirmation) {
                        this.ExceptionsManager.RecordEvent("OneTimePayment_Successfully_Completed", this);
                    }

                    var failedCount = paymentResults.Count(x => x.IsFailed());
                    // Title by failure count: 0 gives "Success!", 1 gives "Payment Failed", and 3
                    // gives "3 Payments failed".
                    string resultTitle = failedCount < 1 ? "Success!" : failedCount == 1 ? "Payment Failed" : $"{failedCount} Payments failed";

                    await this.AlertAsync(resultTitle, "",
                        paymentResults.ConvertPaymentResultInfo(CurrentItem), "Done");
                    // After a fully failed payment the user stays on this page, so the amount or
                    // method can be changed and tried again.
                    if (receivedConfirmation) {
                        await this.NavigateAsync("AccountDashboardPage");
                    }
                } else {
                    // UserProperty is set before RecordEvent so the error text is attached to the
                    // recorded event.
                    this.UserProperty = new Dictionary<string, string>() {
                        { "Error Message", paymentResults.FirstOrDefault()?.ErrorMessage ?? "Unknown error returned from services" }
                    };

                    this.ExceptionsManager.RecordEvent("Payment_OneTime_Error", this);
                    await this.AlertAsync("Error",
                        "There was a problem in processing your payment. Please try again, or give us a call at (800) 555-0100 for help.",
                        "Ok");
                }
            }

            this.IsPaymentProcessing = false;
        }
        private async void Cancel() {
            await this.NavigateAsync("PayMyBillPage");
        }

        /// <summary>
        /// Finds the account whose contract account number equals the profile's selected account
        /// and copies its amount due into AmountDue. No match, or a null amount, gives zero. An
        /// error result leaves AmountDue unchanged, while an empty account list records an event.
        /// </summary>
        private async Task GetAccountBalance() {
            var accountBalanceResult = await this.customerService.GetAccounts();
            if (!accountBalanceResult.HasError) {
                var listAccountData = accountBalanceResult.Response;
                if (listAccountData != null && listAccountData.Any()) {
                    var customerList = listAccountData.Where(a => a.ContractAccountNumber == this.UserProfile.SelectedAccountNumber).Select(a => a.AmountDue);
                    var amountDue = customerList.FirstOrDefault();
                    this.AmountDue = amountDue.HasValue ? Convert.ToDecimal(amountDue.Value) : Decimal.Zero;
                } else {
                    this.ExceptionsManager.RecordEvent("Account balance throws exception", this);
                }
            }
        }

        /// <summary>
        /// Returns at most one entry, however many history items match. A match needs the same
        /// amount, a posting date equal to SelectedPaymentDate (DateTime equality, so the time of
        /// day counts too) and Right(4) of the history account number equal to the unsaved method's
        /// display number.
        /// </summary>
        private async Task<List<PaymentInfo>> GetDuplicatePayments() {
            List<PaymentInfo> duplicatePaymentResults = new List<PaymentInfo>();
            List<PaymentHistoryModel> paymentHistoryResponse = await GetPaymentHistory();

            if (paymentHistoryResponse != null) {
                if (paymentHistoryResponse.Any(p =>
                p.Amount == Convert.ToDouble(this.AmountToPay)
                && p.PostingDate == this.SelectedPaymentDate
                && p.DisplayAccountNumber.Right(4) == this.UnsavedPaymentDetails.DisplayAccountNumber)) {
                    var duplicatePaymentResult = new PaymentInfo {
                        Amount = Convert.ToDouble(this.AmountToPay),
                        DisplayAccNumber = this.UnsavedPaymentDetails.DisplayAccountNumber
                    };
                    duplicatePaymentResults.Add(duplicatePaymentResult);
                }
            }
            return duplicatePaymentResults;
        }

        /// <summary>
        /// Wraps the history request in PerformBusyActionAsync and maps each returned item to
        /// PaymentHistoryModel with AutoMapper. A null response, an error or a missing payload
        /// gives an empty list, and the error case is also recorded as an event.
        /// </summary>
        private async Task<List<PaymentHistoryModel>> GetPaymentHistory() {
            var result = new List<PaymentHistoryModel>();
            var paymentHistoryResponse = await PerformBusyActionAsync(async () =>
            await this.paymentApi.PaymentGetPaymentHistoryAsync(this.UserProfile?.SelectedAccountNumber, historyItemsToShow));

            if (paymentHistoryResponse != null && !paymentHistoryResponse.HasError && paymentHistoryResponse.Response != null) {
                result = paymentHistoryResponse.Response.Select(a => this.mapper.Map<PaymentHistoryModel>(a)).ToList();
            }

            if (paymentHistoryResponse != null && paymentHistoryResponse.HasError) {
                this.ExceptionsManager.RecordEvent("Payment History Response throws exception", this);
            }
            return result;
        }

        /// <summary>
        /// Builds the card request: fixed payment type, tender and card type codes, account fields
        /// copied from the unsaved method, and the shared account information and criteria built
        /// from the current view model state.
        /// </summary>
        private CardPaymentRequest GetCardDetails(PaymentMethodModel paymentMethodInformation) => new CardPaymentRequest {
            CardInformation = new CardInformation {
                PaymentType = PaymentMethodInformation.PaymentTypeEnum._0,
                AccountId = paymentMethodInformation.AccountId,
                Description = paymentMethodInformation.Description,
                DisplayAccountNumber = paymentMethodInformation.DisplayAccountNumber,
                HoldersName = paymentMethodInformation.HoldersName,
                Nickname = paymentMethodInformation.Nickname,
                ProfileId = paymentMethodInformation.ProfileId,
                Tender = PaymentMethodInformation.TenderEnum._5,
                CardType = CardInformation.CardTypeEnum._0,
                Expiration = paymentMethodInformation.Expiration,
                VerificationValue = paymentMethodInformation.VerificationValue
            },
            Channel = CardPaymentRequest.ChannelEnum._3,
            PaymentAccountInformation = this.GetPaymentAccountInformation(paymentMethodInformation),
            LanguagePreference = CardPaymentRequest.LanguagePreferenceEnum._0,
            PaymentCriteria = this.GetPaymentCriteria()
        };

        /// <summary>
        /// The bank counterpart of GetCardDetails, with its own fixed payment type and tender codes
        /// and the routing number and bank account type in place of card expiration and
        /// verification value.
        /// </summary>
        private BankPaymentRequest GetBankDetails(PaymentMethodModel paymentMethodInformation) => new BankPaymentRequest {
            Channel = BankPaymentRequest.ChannelEnum._3,
            LanguagePreference = BankPaymentRequest.LanguagePreferenceEnum._0,
            BankAccountInformation = new BankAccountInformation {
                AccountId = paymentMethodInformation.AccountId,
                Description = paymentMethodInformation.Description,
                DisplayAccountNumber = paymentMethodInformation.DisplayAccountNumber,
                HoldersName = paymentMethodInformation.HoldersName,
                Nickname = paymentMethodInformation.Nickname,
                PaymentType = PaymentMethodInformation.PaymentTypeEnum._1,
                ProfileId = paymentMethodInformation.ProfileId,
                Tender = PaymentMethodInformation.TenderEnum._4,
                RoutingNumber = paymentMethodInformation.RoutingNumber,
                BankAcountType = paymentMethodInformation.BankAcountType
            },
            PaymentAccountInformation = this.GetPaymentAccountInformation(paymentMethodInformation),
            PaymentCriteria = this.GetPaymentCriteria()
        };

        /// <summary>
        /// Built from the current AmountToPay and SelectedPaymentDate when the request is made.
        /// Store is true only when the selected date is later than the current local time.
        /// </summary>
        private PaymentCriteria GetPaymentCriteria() => new PaymentCriteria {
            Amount = Convert.ToDouble(this.AmountToPay),
            IsOnDeferralPath = false,
            PaymentDate = this.SelectedPaymentDate,
            Store = (this.SelectedPaymentDate > DateTime.Now),
            PriorityReconnectCode = 0,
            DeferralDate = DateTime.MinValue,
            PayChannel = Helper.CurrentDeviceOS().Equals(DeviceOSEnum.IOS) ? "iOS" : "Android"
        };
        /// <summary>
        /// The tender mapping reads the unsaved method's Tender: _4 maps to TenderType _5 and any
        /// other value maps to _6. Tender.Value requires the method to carry a tender.
        /// </summary>
        private PaymentAccountInformation GetPaymentAccountInformation(PaymentMethodModel paymentAccountInformation) => new PaymentAccountInformation {
            BusinessPartnerNumber = this.UserProfile.PartnerNumber,
            ContractAccountNumber = this.UserProfile.SelectedAccountNumber,
            TenderType = paymentAccountInformation.Tender.Value == PaymentMethodInformation.TenderEnum._4 ?
            PaymentAccountInformation.TenderTypeEnum._5 : PaymentAccountInformation.TenderTypeEnum._6,
            Username = this.UserProfile.UserName,
            ImpersonateUser = this.UserProfile.UserName,
            PayChannel = Helper.CurrentDeviceOS().Equals(DeviceOSEnum.IOS) ? "iOS" : "Android"
        };

        /// <summary>
        /// Sends a single payment and returns a list holding one result when the service answers
        /// without error, or an empty list otherwise. The list form lets Continue count failures
        /// across results.
        /// </summary>
        public async Task<List<PaymentResultInfo>> MakeOneTimePayment() {
            var result = new List<PaymentResultInfo>();

            if (this.UnsavedPaymentDetails == null) {
                return result;
            }

            // Chooses the API by SelectedPaymentType: _0 sends a card request and _1 a bank
            // request. Any other value returns null, which is reported as an unknown service error
            // below.
            async Task<PaymentResult> PaymentMethod() {
                switch (this.SelectedPaymentType) {
                    case PaymentMethodInformation.PaymentTypeEnum._0:
                        return await this.paymentApi.PaymentCardPaymentAsync(this.GetCardDetails(UnsavedPaymentDetails));
                    case PaymentMethodInformation.PaymentTypeEnum._1:
                        return await this.paymentApi.PaymentBankPaymentAsync(this.GetBankDetails(UnsavedPaymentDetails));
                    default:
                        return null;
                }
            }

            var response = await PerformBusyActionAsync(PaymentMethod);
            if (response != null && !response.HasError && response.Response != null) {
                // A response that has no confirmation number is still returned as a result. It is
                // recorded as a failure event here, and Continue decides success or failure
                // through IsFailed.
                var hasPaymentConfirmation = response.Response.Confirmation.HasValue();

                // Analytics properties for the event below; the CA entry takes the first contract
                // account in the profile rather than the selected one.
                this.UserProperty = new Dictionary<string, string> {
                    { "CA", this.UserProfile.ContractAccounts?.FirstOrDefault().AccountNumber },
                    { "Amount", Convert.ToDouble(this.AmountToPay).ToString() },
                    { "Payment Method", this.UnsavedPaymentDetails.PaymentType.ToString() },
                    { "Confirmation Number", response.Response.Confirmation },
                    { "New or Existing Payment Method", this.AccountTitle }
                };

                this.ExceptionsManager.RecordEvent(hasPaymentConfirmation ? "Payment_OneTime_Success" : "Payment_OneTime_Failure", this);
                var paymentResult = new PaymentResultInfo {
                    Confirmation = response.Response.Confirmation,
                    Amount = Convert.ToDouble(this.AmountToPay),
                    Account = this.UserProfile.SelectedAccountNumber,
                    ErrorMessage = response.Response.PaymentErrorInfo != null ? response.Response.PaymentErrorInfo.PaymentErrorMessage : string.Empty,
                    CardTitle = this.AccountTitle,
                    PaymentDate = this.SelectedPaymentDate
                };

                result.Add(paymentResult);
            } else {
                // Reached for a null response, an error response or a missing payload; the service
                // exception message is used when there is one.
                this.UserProperty = new Dictionary<string, string>() {
                    { "Error Message", response?.Exception?.Message ?? "Unknown error returned from services" }
                };

                this.ExceptionsManager.RecordEvent("Payment_OneTime_Error", this);
            }
            return result;
        }

        /// <summary>
        /// Loads the page content only once; CurrentItem supplies the localized strings used by the
        /// alerts and confirmations.
        /// </summary>
        public override async void OnViewLoaded() {
            if (CurrentItem == null) {
                await this.GetSitecoreContentByName(this.ViewModelName);
            }
        }

        public void OnNavigatedFrom(INavigationParameters parameters) {
        }
        /// <summary>
        /// If both card and bank details are passed, the bank details are read second and replace
        /// the card. The statements after the parameter block need UnsavedPaymentDetails, and
        /// GetAccountBalance runs last so AmountDue is ready before Continue compares against it.
        /// </summary>
        public async void OnNavigatedTo(INavigationParameters parameters) {
            if (parameters != null) {
                if (parameters.TryGetValue<PaymentMethodModel>("UnsavedCardDetails", out var card)) {
                    if (card != null) {
                        this.UnsavedPaymentDetails = card;
                    }
                }

                if (parameters.TryGetValue<PaymentMethodModel>("UnsavedBankDetails", out var bankDetails)) {
                    if (bankDetails != null) {
                        this.UnsavedPaymentDetails = bankDetails;
                    }
                }

                if (parameters.TryGetValue<DateTime>("PaymentDate", out var selectedDate)) {
                    this.SelectedPaymentDate = selectedDate;
                }

                if (parameters.TryGetValue<decimal>("TotalAmountToPay", out var totalAmount)) {
                    this.totalAmountToPay = totalAmount;
                }
            }

            // IsCard picks _0 or _1, the same values MakeOneTimePayment switches on.
            this.PaymentType = this.UnsavedPaymentDetails.IsCard ? PaymentMethodInformation.PaymentTypeEnum._0 : PaymentMethodInformation.PaymentTypeEnum._1;
            this.AccountTitle = $"{this.UnsavedPaymentDetails.Nickname} {(!string.IsNullOrEmpty(this.UnsavedPaymentDetails?.DisplayAccountNumber) ? this.UnsavedPaymentDetails?.DisplayAccountNumber : string.Empty)}";
            this.AccountNumber = this.UserProfile.SelectedAccountNumber;
            // Formats with the "F" specifier, so 42.5 becomes "42.50" with two default decimals.
            // With no TotalAmountToPay parameter the field is still zero and shows "0.00", while a
            // negative total leaves the field empty.
            this.AmountToPay = this.totalAmountToPay >= 0.00m ? this.totalAmountToPay.ToString("F") : string.Empty;
            await this.GetAccountBalance();
        }
    }
}
