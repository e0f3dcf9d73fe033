/*
 * Backs a card entry screen that turns the entered card into a token by running script in a hosted
 * tokenizer page. It then does one of three things: saves the card as a stored payment method,
 * hands it on unsaved to a one-time payment verification page, or saves it and enrolls it in
 * autopay. Initialize reads navigation parameters that set the mode and the list of existing
 * methods used for duplicate checks. OnViewLoaded loads the content item whose keys supply the
 * labels and messages, and marks loading as finished. SaveCommand validates the whole view model
 * and routes to SaveCard, ContinueOneTimePayment or both; each calls TokenizeCard and stores the
 * token in _tokenizedNumber, which SetUpAutoPayCard later enrolls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using AutoMapper;
using FluentValidation;
using Prism.Common;
using Prism.Navigation;
using ReactiveUI;
using Rg.Plugins.Popup.Pages;
using DRALEVIA.Mobile.Common;
using static DRALEVIA.Mobile.Common.Constants;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;

using DRALEVIA.Mobile.Models;

using static DRALEVIA.Mobile.Models.AppEnums;

using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Mobile.ViewModels.Helpers;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Essentials;

namespace DRALEVIA.Mobile.ViewModels
{
    public class CardPaymentMethodViewModel : BaseViewModel, INavigationAware, INavigatedAware
    {

        #region Properties

        /// <summary>
        /// Address of the page hosting the tokenizer script; it is read from settings on each
        /// access, not cached.
        /// </summary>
        public string PaymetricHtmlSource => Models.Settings.PaymetricTokenizerUrl;
        /// <summary>
        /// Stays true until OnViewLoaded finishes, so IsSavePaymentEnable changes made during
        /// Initialize are never treated as user toggles.
        /// </summary>
        private bool viewModelLoading = true;
        /// <summary>
        /// Set from outside this class to run a script in the tokenizer page and return its result.
        /// PaymetricToken and TokenizeCard call it without a null check, so it must be assigned
        /// before either runs.
        /// </summary>
        public Func<string, Task<string>> EvaluateJavascript { get => _evaluateJavascript; set => _evaluateJavascript = value; }

        public ObservableCollection<string> PaymentCardsCollection
        {
            get => _paymentCardsCollection;
            set => SetProperty(ref _paymentCardsCollection, value);

        }
        private readonly IServiceManager<ITokenizerApi> tokenizerManager;
        /// <summary>
        /// Calls to the payment methods API go through this wrapper, whose result exposes HasError,
        /// Response and Exception as read in SaveCard.
        /// </summary>
        private readonly IServiceManager<IPaymentMethodsApi> paymentMethodsManager;

        private readonly IValidator<CardPaymentMethodViewModel> validator;
        private readonly IAutopayService autopayService;
        private readonly IAnalyticsTracker analyticsTracker;

        /// <summary>
        /// Discount rate taken from the first eSaver result after a successful autopay enrollment;
        /// ShowAutoPayEnrollmentSuccessMessage formats it into the eSaver message.
        /// </summary>
        private decimal esaverDiscountAmt;
        /// <summary>
        /// The four brand flags are set by the CreditCardNumber subscription in the constructor,
        /// which leaves at most one of them true after each change.
        /// </summary>
        public bool IsAmex
        {
            get => isAmex;
            set => SetProperty(ref isAmex, value);
        }

        public bool IsMasterCard
        {
            get => isMasterCard;
            set => SetProperty(ref isMasterCard, value);
        }

        public bool IsVisa
        {
            get => isVisa;
            set => SetProperty(ref isVisa, value);
        }

        public bool IsDiscover
        {
            get => isDiscover;
            set => SetProperty(ref isDiscover, value);
        }

        public ObservableCollection<int> MonthsCollection
        {
            get => _monthsCollection;
            set => SetProperty(ref _monthsCollection, value);
        }
        public ObservableCollection<int> YearsCollection
        {
            get => _yearsCollection;
            set => SetProperty(ref _yearsCollection, value);

        }

        /// <summary>
        /// Set true only after a successful save when autopay was not requested.
        /// </summary>
        public bool AddCardConfirmModelIsVisible
        {
            get => _addCardConfirmModelIsVisible;
            set => SetProperty(ref _addCardConfirmModelIsVisible, value);
        }

        /// <summary>
        /// Shared by duplicate and failed saves; FailOrDuplicate and AddCardErrorMessage hold its
        /// title and text, and Dismiss hides it.
        /// </summary>
        public bool AddCardErrorModelIsVisible
        {
            get => _addCardErrorModelIsVisible;
            set => SetProperty(ref _addCardErrorModelIsVisible, value);
        }

        public string AddCardErrorMessage
        {
            get => _addCardErrorMessage;
            set => SetProperty(ref _addCardErrorMessage, value);

        }

        public string FailOrDuplicate
        {
            get => _failOrDuplicate;
            set => SetProperty(ref _failOrDuplicate, value);
        }

        /// <summary>
        /// Only Year and Month are read; every request builds the expiry as the last day of that
        /// month, e.g. month 4 gives day 30 and month 2 gives 28 or 29 depending on the year.
        /// </summary>
        public Period ExpirationDate
        {
            get => expirationDate;
            set => SetProperty(ref expirationDate, value);
        }

        public string Zipcode
        {
            get => _zipcode;
            set => SetProperty(ref _zipcode, value);
        }

        public string Nickname
        {
            get => _nickname;
            set => SetProperty(ref _nickname, value);
        }

        public string HolderName
        {
            get => _holderName;
            set => SetProperty(ref _holderName, value);
        }

        public string CreditCardNumber
        {
            get => _creditCardNumber;
            set => SetProperty(ref _creditCardNumber, value);
        }

        public string AddCardConfirmMessage
        {
            get => _addCardConfirmMessage;
            set => SetProperty(ref _addCardConfirmMessage, value);
        }

        /// <summary>
        /// Each set also refreshes both input placeholders from the content item once it is loaded,
        /// which is why OnViewLoaded assigns null. The value is later parsed into tender enums and
        /// passed to the default nickname helper.
        /// </summary>
        public string SelectedCardType
        {
            get => _selectedCardType;
            set
            {
                SetProperty(ref _selectedCardType, value);
                if (CurrentItem != null)
                {
                    PlaceHolderNumber = CurrentItem["CreditCardNumberPlaceholderText"];
                    PlaceHolderName = CurrentItem["CardNamePlaceHolderText"];
                }
            }
        }

        public string MaskedCardNumber
        {
            get => _maskedCardNumber;
            set => SetProperty(ref _maskedCardNumber, value);
        }

        public string ExpiryDate
        {
            get => _expiryDate;
            set => SetProperty(ref _expiryDate, value);
        }

        public String PlaceHolderNumber
        {

            get => _placeHolderNumber;
            set => SetProperty(ref _placeHolderNumber, value);
        }
        public String PlaceHolderName
        {

            get => _placeHolderName;
            set => SetProperty(ref _placeHolderName, value);
        }

        public string SaveButtonText
        {
            get => _saveButtonText;
            set => SetProperty(ref _saveButtonText, value);

        }


        /// <summary>
        /// One-shot flag read by the IsSavePaymentEnable setter: while raised, the next change to
        /// that property is not treated as a user toggle, and that next set clears it.
        /// SetUpAutoPayCard also raises it through the field.
        /// </summary>
        public bool SuppressPropertyChangedUpdates
        {
            get => suppressPropertyChangedUpdates;
            set
            {
                suppressPropertyChangedUpdates = value;
            }
        }

        public bool IsSavePaymentEnable
        {
            get => _isSavePaymentEnable;
            set
            {
                // Computed before SetProperty overwrites the backing field, because it compares
                // the old value with the new one.
                bool isFiredByUser = !viewModelLoading && _isSavePaymentEnable != value && !suppressPropertyChangedUpdates;
                SetProperty(ref _isSavePaymentEnable, value);
                // Cleared on every set, used or not, so a raised flag covers exactly one
                // assignment.
                suppressPropertyChangedUpdates = false;
                // Trace after loading with the flag clear: off to on is user-fired, shows the save
                // label and runs SavePaymentMethod, which raises the flag; the next on to off is
                // then not user-fired, shows the continue label and clears the flag.
                if (isFiredByUser)
                {
                    SaveButtonText = CurrentItem["SaveButtonText"];
                    SavePaymentMethod();
                }
                else
                    SaveButtonText = CurrentItem["ContinueButtonText"];

                // Changed only while the one-time option is shown. Autopay is then offered only
                // when saving is on and the page was not opened from the payment page. Since
                // Initialize sets ShowOnetimePaymentOption from IsOriginatingFromPaymentPage, that
                // case yields false; otherwise the current value is kept.
                ShowAutoPayOption = ShowOnetimePaymentOption ? _isSavePaymentEnable && !IsOriginatingFromPaymentPage : ShowAutoPayOption;

            }
        }

        public bool ShowOnetimePaymentOption
        {
            get => _showOnetimePaymentOption;
            set => SetProperty(ref _showOnetimePaymentOption, value);

        }
        public string CvvNumber
        {
            get => _cvvNumber;
            set => SetProperty(ref _cvvNumber, value);
        }
        public string PayAgent
        {
            get => _payAgent;
            set => SetProperty(ref _payAgent, value);
        }
        public string PayChannel
        {
            get => _payChannel;
            set => SetProperty(ref _payChannel, value);
        }

        public bool ShowAutoPayOption
        {
            get => _showAutoPayOption;
            set => SetProperty(ref _showAutoPayOption, value);
        }

        /// <summary>
        /// Turning on does not store anything here. GetOffBalanceMessage fetches the pending
        /// balance, may ask for confirmation, then writes the field and raises the change itself.
        /// Turning off is stored at once, so bindings see the old value until the asynchronous
        /// check completes.
        /// </summary>
        public bool IsAutoPaySavePaymentEnable
        {
            get => _isAutoPaySavePaymentEnable;
            set
            {
                if (value)
                    GetOffBalanceMessage();
                else
                    SetProperty(ref _isAutoPaySavePaymentEnable, value);
            }

        }

        public bool TermsAndConditionsAccepted
        {
            get => _termsAndConditionsAccepted;
            set => SetProperty(ref _termsAndConditionsAccepted, value);
        }

        #endregion




        #region Commands
        /// <summary>
        /// SaveCommand is the main entry; PaymetricCommand starts tokenization in the page, and the
        /// rest navigate or hide modals.
        /// </summary>
        public CustomDelegateCommand SaveCommand { get; set; }
        public CustomDelegateCommand CancelCommand { get; set; }
        public CustomDelegateCommand DoneCommand { get; set; }
        public CustomDelegateCommand DismissCommand { get; set; }
        public CustomDelegateCommand ViewManagePaymentCommand { get; set; }
        public CustomDelegateCommand GoToAutoPayCommand { get; set; }
        public CustomDelegateCommand MakePaymentCommand { get; set; }
        public CustomDelegateCommand PaymetricCommand { get; set; }

        #endregion

        /// <summary>
        /// Set in Initialize only from a non-empty list and left null otherwise, which
        /// CheckExistingCard treats as having no duplicates.
        /// </summary>
        private List<PaymentMethodModel> ExistingPaymentMethods { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue when no PaymentDate parameter arrives, so ContinueOneTimePayment
        /// never sees a future date in that case.
        /// </summary>
        private DateTime SelectedPaymentDate { get; set; }
        private decimal TotalAmountToPay { get; set; }
        /// <summary>
        /// Copied into ShowOnetimePaymentOption and used to pick the button label in Initialize, so
        /// it decides the one-time mode.
        /// </summary>
        private bool IsOriginatingFromPaymentPage { get; set; }
        /// <summary>
        /// Token from the latest TokenizeCard call, shared by both save paths and by
        /// SetUpAutoPayCard, which enrolls this token.
        /// </summary>
        private string _tokenizedNumber = string.Empty;

        /// <summary>
        /// Wraps the APIs, builds the commands and picker lists, and subscribes to card number
        /// changes. Analytics comes from DependencyService rather than the constructor, so it can
        /// be null and is used with a null-conditional call.
        /// </summary>
        public CardPaymentMethodViewModel(INavigationService navigationService, IAutopayService autopayService, ISitecoreService sitecoreService, ITokenizerApi tokenizerApi, IPaymentMethodsApi paymentMethodsApi, IValidator<CardPaymentMethodViewModel> validator, IMapper mapper) : base(sitecoreService, navigationService)
        {
            this.navigationService = navigationService;
            this.tokenizerManager = new ServiceManager<ITokenizerApi>(tokenizerApi);
            this.paymentMethodsManager = new ServiceManager<IPaymentMethodsApi>(paymentMethodsApi);

            this.validator = validator;
            this.mapper = mapper;
            this.autopayService = autopayService;
            this.analyticsTracker = DependencyService.Get<IAnalyticsTracker>();
            SaveCommand = new CustomDelegateCommand(async () => await SaveRequest());
            CancelCommand = new CustomDelegateCommand(Cancel);
            DoneCommand = new CustomDelegateCommand(Done);
            DismissCommand = new CustomDelegateCommand(Dismiss);
            ViewManagePaymentCommand = new CustomDelegateCommand(ViewManagePayment);
            GoToAutoPayCommand = new CustomDelegateCommand(GoToAutoPay);
            MakePaymentCommand = new CustomDelegateCommand(MakePayment);
            PaymetricCommand = new CustomDelegateCommand(PaymetricToken);
            PaymentCardsCollection = Helper.GetCardTypes();
            MonthsCollection = Helper.GetMonths();
            YearsCollection = Helper.GetYears();
            DefaultErrorPolicy = ErrorPolicy.ShowAlertDialog;

            // Runs on each card number change and tests only the first two characters. Patterns
            // are tried in the order Amex, Visa, Mastercard, Discover; the first match sets its
            // flag, clears the other three and returns. Fewer than two characters or no match
            // clears all four, e.g. a single typed digit clears every flag until a second digit
            // arrives.
            this?.WhenAnyValue(x => x.CreditCardNumber).Subscribe(x =>
            {
                if (!string.IsNullOrEmpty(x) && x.Length >= 2)
                {
                    if (Regex.IsMatch(x.Substring(0, 2), RegularExpressions.Amex2dEx))
                    {
                        IsAmex = true;
                        IsMasterCard = IsDiscover = !IsAmex;
                        IsVisa = !IsAmex;
                        return;
                    }
                    else if (Regex.IsMatch(x.Substring(0, 2), RegularExpressions.Visa2dEx))
                    {
                        IsVisa = true;
                        IsMasterCard = IsDiscover = !IsVisa;
                        IsAmex = !IsVisa;
                        return;
                    }
                    else if (Regex.IsMatch(x.Substring(0, 2), RegularExpressions.Master2dEx))
                    {
                        IsMasterCard = true;
                        IsVisa = IsDiscover = !IsMasterCard;
                        IsAmex = !IsMasterCard;
                        return;
                    }
                    else if (Regex.IsMatch(x.Substring(0, 2), RegularExpressions.Discover2dEx))
                    {
                        IsDiscover = true;
                        IsVisa = IsMasterCard = !IsDiscover;
                        IsAmex = !IsDiscover;
                        return;
                    }
                }
                IsVisa = IsAmex = IsMasterCard = IsDiscover = false;

            });
        }

        /// <summary>
        /// Declared async void, so callers cannot await it and the base call runs only after any
        /// content fetch completes. Content is fetched only when not yet loaded. Clearing
        /// viewModelLoading afterwards makes later IsSavePaymentEnable changes count as user
        /// toggles.
        /// </summary>
        public override async void OnViewLoaded()
        {
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }
            SelectedCardType = null;
            viewModelLoading = false;

            base.OnViewLoaded();
        }

        /// <summary>
        /// The script is called only when the number is all ASCII digits; \z anchors at the true
        /// end, so a trailing newline fails. The pattern also matches an empty string, so a missing
        /// number still sends Tokenize(). The card type is then derived from the current
        /// CreditCardNumber, not the captured copy, after the busy action completes.
        /// </summary>
        private async void PaymetricToken()
        {
            var cardNumber = CreditCardNumber ?? string.Empty;
            await PerformBusyActionAsync(async () =>
            {
                if (Regex.IsMatch(cardNumber, @"^[0-9]*\z"))
                    await EvaluateJavascript("Tokenize(" + cardNumber + ")");
            });
            SelectedCardType = ValidationExtensions.GetSelectedCardType(CreditCardNumber);
        }

        /// <summary>
        /// Only raises the one-shot flag; it is called from the IsSavePaymentEnable setter on a
        /// user toggle, so the following change to that property is not treated as user-fired.
        /// </summary>
        private void SavePaymentMethod()
        {
            SuppressPropertyChangedUpdates = true;
        }

        /// <summary>
        /// Validates the whole view model first. Valid, non-fraud input goes to SaveCard alone in
        /// save mode. In one-time mode SaveCard runs first only when saving is on, then
        /// ContinueOneTimePayment. Both are async void and not awaited, so ContinueOneTimePayment
        /// starts as soon as SaveCard yields, and each calls TokenizeCard on its own.
        /// </summary>
        private async Task SaveRequest()
        {
            var validationResult = await validator.ValidateAsync(this);
            if (validationResult.IsValid)
            {
                if (!UserProfile.IsFraud)
                {
                    if (ShowOnetimePaymentOption)
                    {
                        if (IsSavePaymentEnable)
                            SaveCard();

                        ContinueOneTimePayment();
                    }
                    else
                        SaveCard();
                }
                else
                {
                    ShowRestrictedCustomerIsFraudAlert();
                }
            }
            else
            {
                // Only the first failure is shown; FluentValidation reports IsValid false only
                // when Errors has at least one entry.
                await AlertAsync("Error", validationResult.Errors[0].ErrorMessage, "Close");

            }
            return;
        }
        /// <summary>
        /// Shows the content's fraud warning and then navigates to the dashboard; used by both
        /// SaveRequest and SetUpAutoPayCard.
        /// </summary>
        private async void ShowRestrictedCustomerIsFraudAlert()
        {
            await AlertAsync("", CurrentItem["IsFraudWarningMessageText"], "Ok");
            await NavigateAsync("AccountDashboardPage", null, false);
        }
        /// <summary>
        /// Checks, in order, for a future payment date, a CVV that fits the card number, and a
        /// duplicate token, stopping at the first failure. A future date sends the user back to the
        /// pay bill page instead. Otherwise the card is mapped to a PaymentMethodModel without
        /// being saved and passed on to the verification page with the date and amount.
        /// </summary>
        private async void ContinueOneTimePayment()
        {
            if (SelectedPaymentDate > DateTime.Now)
            {
                await AlertAsync("Warning", CurrentItem["WarningFutureDate"], "Close");
                await NavigateAsync("PayMyBillPage", null, true);
                return;
            }

            if (!ValidationExtensions.ValidateCVV(CreditCardNumber, CvvNumber.Trim()))
            {
                await AlertAsync("", ValidationMessages.CVVINVALID, "Ok");
                return;
            }
            var resp = await PerformBusyActionAsync(async () =>
            {
                return await TokenizeCard();
            });
            // With ExistingPaymentMethods null or empty the duplicate check is false for any
            // token, including an empty one, which then reaches the generic alert at the bottom.
            _tokenizedNumber = resp.Response;
            if (CheckExistingCard(_tokenizedNumber))
            {
                FailOrDuplicate = CurrentItem["LabelDuplicateCard"];
                AddCardErrorMessage = CurrentItem["ErrorDuplicatePaymentMethod"];
                AddCardErrorModelIsVisible = true;
                return;
            }
            if (!string.IsNullOrEmpty(_tokenizedNumber))
            {
                AddCardRequest addCardRequest = new AddCardRequest();
                // Same fields as the request SaveCard sends, but the default nickname is not
                // written back to the Nickname property here.
                addCardRequest.CardPaymentMethodInformation = new CardInformation
                {
                    AccountId = _tokenizedNumber,
                    BillingPostalCode = Zipcode.Trim(),
                    DisplayAccountNumber = CreditCardNumber.LastFour(),
                    CardType = CardInformation.CardTypeEnum._0,
                    Description = CurrentItem["LabelAddCard"],
                    Expiration = new DateTime(ExpirationDate.Year, ExpirationDate.Month, DateTime.DaysInMonth(ExpirationDate.Year, ExpirationDate.Month)),
                    HoldersName = HolderName.Trim(),
                    Nickname = BillAndPaymentsHelper.GetDefaultNickNameForCardIfEmpty(Nickname, SelectedCardType, _tokenizedNumber),
                    PaymentType = PaymentMethodInformation.PaymentTypeEnum._0,
                    ProfileId = "0000",
                    Tender = SelectedCardType.Parse<PaymentMethodInformation.TenderEnum>(),
                    VerificationValue = CvvNumber.Trim()
                };
                addCardRequest.PaymentAccountInformation = new PaymentAccountInformation
                {
                    BusinessPartnerNumber = UserProfile.PartnerNumber,
                    ContractAccountNumber = UserProfile.SelectedAccountNumber,
                    TenderType = SelectedCardType.Parse<PaymentAccountInformation.TenderTypeEnum>(),
                    Username = UserProfile.UserName,

                };
                DeviceOSEnum deviceType = Helper.CurrentDeviceOS();
                // Any platform other than iOS is reported as Android.
                addCardRequest.PaymentAccountInformation.PayChannel = deviceType.Equals(DeviceOSEnum.IOS) ? "iOS" : "Android";
                // The card is not sent to the add-card API on this path; the mapped model is what
                // the verification page receives.
                var pmInfo = mapper.Map<PaymentMethodModel>(addCardRequest);
                var navParams = new NavigationParameters
                {
                    {"UnsavedCardDetails", pmInfo },
                    {"PaymentDate", SelectedPaymentDate }
                    ,
                    {"TotalAmountToPay", TotalAmountToPay }

                };
                // In Prism, a leading slash makes the navigation absolute, replacing the current
                // stack with the verification page.
                await NavigateAsync("/OneTimePaymentVerificationPage", navParams, true);
            }
            else
            {
                await AlertAsync("", "Unable to proceed with the entered card details", "Ok");
            }
        }

        /// <summary>
        /// Uses the same CVV, tokenize and duplicate steps as the one-time path, then sends an
        /// add-card request. Status _0 counts as success, _2 as a duplicate reported by the
        /// service, and any other status as failure. An errored call only records a failure event.
        /// A call without error but with a missing response shows nothing. Being async void, it
        /// reports only through the modal properties.
        /// </summary>
        private async void SaveCard()
        {
            if (!ValidationExtensions.ValidateCVV(CreditCardNumber, CvvNumber.Trim()))
            {
                await AlertAsync("", ValidationMessages.CVVINVALID, "Ok");
                return;
            }
            var znRes = await this.PerformBusyActionAsync(async () =>
            {
                return await TokenizeCard();
            });
            _tokenizedNumber = znRes.Response;
            if (CheckExistingCard(_tokenizedNumber))
            {
                FailOrDuplicate = CurrentItem["LabelDuplicateCard"];
                AddCardErrorMessage = CurrentItem["ErrorDuplicatePaymentMethod"];
                AddCardErrorModelIsVisible = true;
                return;
            }
            if (!string.IsNullOrEmpty(_tokenizedNumber))
            {
                var addCardRequest = new AddCardRequest();
                // Writes the default nickname back to the bound property, so the field shows it
                // and SetUpAutoPayCard sees the same value.
                Nickname = BillAndPaymentsHelper.GetDefaultNickNameForCardIfEmpty(Nickname, SelectedCardType, _tokenizedNumber);
                addCardRequest.CardPaymentMethodInformation = new CardInformation
                {
                    AccountId = _tokenizedNumber,
                    BillingPostalCode = Zipcode.Trim(),
                    DisplayAccountNumber = CreditCardNumber.LastFour(),
                    CardType = CardInformation.CardTypeEnum._0,
                    Description = CurrentItem["LabelAddCard"],
                    Expiration = new DateTime(ExpirationDate.Year, ExpirationDate.Month, DateTime.DaysInMonth(ExpirationDate.Year, ExpirationDate.Month)),
                    HoldersName = HolderName.Trim(),
                    Nickname = Nickname,
                    PaymentType = PaymentMethodInformation.PaymentTypeEnum._0,
                    ProfileId = "0000",
                    Tender = SelectedCardType.Parse<PaymentMethodInformation.TenderEnum>(),
                    VerificationValue = CvvNumber.Trim()
                };
                addCardRequest.PaymentAccountInformation = new PaymentAccountInformation
                {
                    BusinessPartnerNumber = UserProfile.PartnerNumber,
                    ContractAccountNumber = UserProfile.SelectedAccountNumber,
                    TenderType = SelectedCardType.Parse<PaymentAccountInformation.TenderTypeEnum>(),
                    Username = UserProfile.UserName

                };
                DeviceOSEnum deviceType = Helper.CurrentDeviceOS();
                addCardRequest.PaymentAccountInformation.PayChannel = deviceType.Equals(DeviceOSEnum.IOS) ? "iOS" : "Android";

                var result = await PerformBusyActionAsync(() =>
                  paymentMethodsManager.InvokeAsync(client =>
                      client.PaymentMethodsAddCardAsync(addCardRequest)));
                // The wrapper result, the API response and its inner Response must all be present
                // before the status is read.
                if (!result.HasError && result.Response != null && result.Response.Response != null)
                {
                    if (result.Response.Response.Status.Value == CreatePaymentMethodInformation.StatusEnum._0)
                    {
                        AddCardConfirmMessage = CurrentItem["SuccessSavedPmtMethodHeader"];
                        // When autopay was requested the confirm modal stays hidden, because
                        // SetUpAutoPayCard ends with its own success alert and navigation.
                        AddCardConfirmModelIsVisible = !IsAutoPaySavePaymentEnable;
                        MaskedCardNumber = CreditCardNumber.MaskNumber(4).FormatCard();
                        ExpiryDate = $"{ExpirationDate.Month} / {ExpirationDate.Year}";

                        DependencyService.Get<IAnalyticsTracker>()?.TrackAction("AddCard",
                            new Dictionary<string, object> { { "dralevia.mobile.add_card", 1 } });
                        // SetUpAutoPayCard is async void and not awaited, so the analytics
                        // properties and success event below are recorded while enrollment may
                        // still be running.
                        if (IsAutoPaySavePaymentEnable)
                            SetUpAutoPayCard();
                        // Filled just before each RecordEvent call that receives this view model,
                        // so each event sees the properties for its own outcome.
                        UserProperty = new Dictionary<string, string>() {
                                    { "Nickname",((! string.IsNullOrEmpty(addCardRequest.CardPaymentMethodInformation.Nickname))? addCardRequest.CardPaymentMethodInformation.Nickname :string.Empty )},
                                   { "Card Type", addCardRequest.CardPaymentMethodInformation.CardType.ToString()},
                                    { "Last 4 Digits of Card Number", MaskedCardNumber }
                        };
                        ExceptionsManager.RecordEvent("Payment_Add_Credit_Card_Success", this);
                    }
                    else if (result.Response.Response.Status.Value == CreatePaymentMethodInformation.StatusEnum._2)
                    {
                        FailOrDuplicate = CurrentItem["LabelDuplicateCard"];
                        AddCardErrorMessage = CurrentItem["ErrorDuplicatePaymentMethod"];
                        AddCardErrorModelIsVisible = true;
                    }
                    else
                    {

                        FailOrDuplicate = CurrentItem["LabelError"];
                        AddCardErrorMessage = CurrentItem["ErrorAddDebitCreditCard"];
                        AddCardErrorModelIsVisible = true;
                        UserProperty = new Dictionary<string, string>() {
                                    { "Nickname",((! string.IsNullOrEmpty(addCardRequest.CardPaymentMethodInformation.Nickname))? addCardRequest.CardPaymentMethodInformation.Nickname :string.Empty )},
                                    { "Card Type", addCardRequest.CardPaymentMethodInformation?.CardType?.ToString()},
                                    { "Last 4 Digits of Card Number", MaskedCardNumber },
                                    { "Error Message", (result.HasError ? result?.Exception.Message : string.Empty)}
                        };
                        ExceptionsManager.RecordEvent("Payment_Add_Credit_Card_Failure", this);
                    }
                }
                else if (result.HasError)
                {
                    // An errored call shows no modal; it only records the failure with the
                    // exception message when one exists.
                    UserProperty = new Dictionary<string, string>() {
                                    { "Nickname",((! string.IsNullOrEmpty(addCardRequest.CardPaymentMethodInformation.Nickname))? addCardRequest.CardPaymentMethodInformation.Nickname :string.Empty )},
                                    { "Card Type", addCardRequest.CardPaymentMethodInformation.CardType?.ToString()},
                                    { "Last 4 Digits of Card Number", MaskedCardNumber },
                                    { "Error Message", (result.HasError ? result?.Exception?.Message : string.Empty)}
                        };
                    ExceptionsManager.RecordEvent("Payment_Add_Credit_Card_Failure", this);
                }
            }
        }

        /// <summary>
        /// Compares the token against each stored AccountId with ordinal, case-sensitive string
        /// equality; a null or empty list gives false.
        /// </summary>
        private bool CheckExistingCard(string token)
        {
            return (ExistingPaymentMethods != null && ExistingPaymentMethods.Any() && ExistingPaymentMethods.Any(p => p.AccountId == token));
        }

        /// <summary>
        /// Asks the page for the token from the earlier Tokenize call and removes every
        /// double-quote character from the result, so a quoted string comes back bare.
        /// </summary>
        private async Task<string> TokenizeCard()
        {

            var audit_number = await EvaluateJavascript("TokenCallBack()");
            return audit_number.Replace("\"", "");
        }

        /// <summary>
        /// Goes back without parameters, so the previous page receives no paymentMethodChanged
        /// flag; the returned task is not awaited.
        /// </summary>
        private void Cancel()
        {
            navigationService?.GoBackAsync();
            return;
        }

        private void Dismiss()
        {
            AddCardErrorModelIsVisible = false;
        }

        /// <summary>
        /// Goes back passing paymentMethodChanged = true to the previous page; used from the
        /// success confirmation.
        /// </summary>
        private void Done()
        {
            var navParams = new NavigationParameters
            {
                {
                    "paymentMethodChanged", true
                }
            };
            navigationService?.GoBackAsync(navParams);
        }

        private async void ViewManagePayment()
        {
            await NavigateAsync("ManagePaymentMethodPage", null, true);
        }

        private async void GoToAutoPay()
        {
            await NavigateAsync("BillAndPaymentPreferencesPage", null, true);
        }

        private async void MakePayment() => await NavigateAsync("PayMyBillPage", null, true);

        /// <summary>
        /// Runs after a successful save when autopay was requested. It stops with an alert unless
        /// the terms are accepted and the customer is not flagged as fraud. Inside one busy action
        /// it cancels any existing recurring payment, then builds the enrollment model from the
        /// entered fields and _tokenizedNumber. Finally it enrolls that model together with the
        /// pending balance.
        /// </summary>
        private async void SetUpAutoPayCard()
        {

            if (!TermsAndConditionsAccepted)
            {
                await AlertAsync("", "Please accept the Terms & Conditions to proceed.", "Close");
            }
            else if (!UserProfile.IsFraud)
            {
                await PerformBusyActionAsync(async () =>
                   {
                       var pmRes = await autopayService.GetRecurringPayments();
                       // With no recurring payment, or a failed lookup, there is nothing to cancel
                       // and enrollment goes ahead.
                       if (pmRes != null && !pmRes.HasError && pmRes.Response != null)
                       {
                           var cancelRes = await autopayService.CancelRecurringPaymentCardMethod(pmRes.Response.ProfileId);
                           if (cancelRes == null || cancelRes.HasError || cancelRes.Response == null)
                           {
                               await AlertAsync("", CurrentItem.GetValue("CancelPreviousPaymentErrorMessageText"), "Close");
                               // If the previous arrangement cannot be cancelled, enrollment is
                               // abandoned; the flag is raised so the next IsSavePaymentEnable set
                               // is not treated as a user toggle.
                               suppressPropertyChangedUpdates = true;
                               return;
                           }
                       }
                       var pendingBal = await autopayService.GetPendingBalance();
                       selectedAutoPayCard = new PaymentMethodModel();
                       selectedAutoPayCard.AccountId = _tokenizedNumber;
                       // ProfileId gets the last four digits of the card number, the same value as
                       // DisplayAccountNumber.
                       selectedAutoPayCard.ProfileId = CreditCardNumber.LastFour();
                       selectedAutoPayCard.Nickname = BillAndPaymentsHelper.GetDefaultNickNameForCardIfEmpty(Nickname, SelectedCardType, _tokenizedNumber);
                       selectedAutoPayCard.HoldersName = HolderName;
                       selectedAutoPayCard.VerificationValue = CvvNumber.Trim();
                       selectedAutoPayCard.BillingPostalCode = Zipcode.Trim();
                       selectedAutoPayCard.DisplayAccountNumber = CreditCardNumber.LastFour();
                       selectedAutoPayCard.CardType = CardInformation.CardTypeEnum._0;
                       selectedAutoPayCard.Description = CurrentItem["LabelAddCard"];
                       selectedAutoPayCard.Expiration = new DateTime(ExpirationDate.Year, ExpirationDate.Month, DateTime.DaysInMonth(ExpirationDate.Year, ExpirationDate.Month));
                       selectedAutoPayCard.PaymentType = PaymentMethodInformation.PaymentTypeEnum._0;
                       selectedAutoPayCard.Tender = SelectedCardType.Parse<PaymentMethodInformation.TenderEnum>();
                       bool success = false;
                       // A pending balance above zero is paid off during enrollment, e.g. 12.50
                       // gives payOffBal true and passes 12.50; zero gives false.
                       bool payOffBal = pendingBal > decimal.Zero;
                       var res = await autopayService.CompleteAutoPayEnrollment(selectedAutoPayCard, payOffBal, pendingBal);
                       if (res != null && res.Response != null && res.Response.Success == true)
                       {
                           var resp = await autopayService.GeteSaverResult();
                           // Only the first eSaver entry counts: its Status picks the success
                           // message and its DiscountRate fills the discount. With no entries the
                           // plain message is used and the stored discount keeps its old value.
                           if (resp != null && !resp.HasError && resp.Response != null && resp.Response.Any())
                           {
                               success = resp.Response.FirstOrDefault().Status == true;
                               esaverDiscountAmt = Convert.ToDecimal(resp.Response.FirstOrDefault().DiscountRate);
                           }


                           await ShowAutoPayEnrollmentSuccessMessage(success);
                           analyticsTracker?.TrackAction("AutoPayOn",
                        new Dictionary<string, object> { { "dralevia.mobile.autopay_on", 1 } });
                           UserProperty = new Dictionary<string, string>() {
                                    { "CA", UserProfile.ContractAccounts?.FirstOrDefault()?.AccountNumber },
                                    { "Payment Method", "Card - " + selectedAutoPayCard.CardType.ToString() },
                                    { "Success Message", success?CurrentItem["AutoPayEnrollESaverSucessMsgText"]:CurrentItem["AutoPayEnrollNonESaverSucessMsgText"] }
                                };
                           ExceptionsManager.RecordEvent("Payment_Add_Credit_Card_Success", this);
                           await NavigateAsync("BillAndPaymentPreferencesPage", null, false);
                       }
                       else if (res?.Response != null && res.Response.Messages.NotNullOrEmpty())
                       {
                           await AlertAsync("", res.Response.Messages.ToMultilineString(), "Close");
                       }
                       else if (res != null && res.HasError)
                       {
                           UserProperty = new Dictionary<string, string>() {
                                    { "CA", UserProfile.ContractAccounts?.FirstOrDefault()?.AccountNumber },
                                    { "Payment Method", "Card - " + selectedAutoPayCard.CardType.ToString() },
                                    { "Failure Message", res?.Response?.Messages?.ToMultilineString() },
                                    { "Payment Failure Reason", res?.Exception?.Message },
                        };
                           ExceptionsManager.RecordEvent("AutoPay_Turn_On_ Add_Credit_Card_Failure", this);
                           ExceptionsManager.Manage(this, res.Exception);
                       }
                       else
                       {
                           UserProperty = new Dictionary<string, string>() {
                                    { "CA", UserProfile.ContractAccounts?.FirstOrDefault()?.AccountNumber },
                                    { "Payment Method", "Card - " + selectedAutoPayCard.CardType.ToString() },
                                    { "Failure Message", CurrentItem.GetValue("AutoPayErrorMessageText") }
                       };
                           ExceptionsManager.RecordEvent("AutoPay_Turn_On_ Add_Credit_Card_Failure", this);
                           await AlertAsync("", CurrentItem.GetValue("AutoPayErrorMessageText"), "Close");
                       }
                   });
            }
            else
                ShowRestrictedCustomerIsFraudAlert();
        }

        /// <summary>
        /// Writes the backing field directly and raises the change, because the
        /// IsAutoPaySavePaymentEnable setter would call back into this method. With a pending
        /// balance, the user's answer to the confirmation becomes the value, and the amount is
        /// shown with two decimals, e.g. 7.5 as 7.50. With no balance, autopay is turned on without
        /// asking.
        /// </summary>
        private async void GetOffBalanceMessage()
        {
            var pendingBal = await autopayService.GetPendingBalance();
            if (pendingBal > decimal.Zero)
            {
                string message = string.Format(CurrentItem["PendingBalanceMsgText"], $"{pendingBal:0.00}");
                _isAutoPaySavePaymentEnable = await ConfirmAsync("", message, "Yes", "No");
            }
            else
                _isAutoPaySavePaymentEnable = true;
            RaisePropertyChanged(nameof(IsAutoPaySavePaymentEnable));
        }

        /// <summary>
        /// Reads selectedAutoPayCard and esaverDiscountAmt, so it must run after SetUpAutoPayCard
        /// has set them. The eSaver text receives the nickname and the discount; the plain text
        /// receives only the nickname.
        /// </summary>
        public async Task ShowAutoPayEnrollmentSuccessMessage(bool esaverEnabled)
        {
            var CardNickname = selectedAutoPayCard.Nickname;
            if (esaverEnabled)
            {
                await AlertAsync("Success!", string.Format(CurrentItem["AutoPayEnrollESaverSucessMsgText"], CardNickname, esaverDiscountAmt), "Done");
            }
            else
            {
                await AlertAsync("Success!", string.Format(CurrentItem["AutoPayEnrollNonESaverSucessMsgText"], CardNickname), "Done");
            }
        }

        #region Override Methods

        /// <summary>
        /// Both navigation hooks are empty; incoming parameters are handled in Initialize.
        /// </summary>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Reads optional parameters, each applied only when present, then derives the mode flags
        /// and button label from IsOriginatingFromPaymentPage.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {

            if (parameters != null)
            {
                if (parameters.TryGetValue("PaymentMethods", out List<PaymentMethodModel> paymentMethods))
                {
                    if (paymentMethods != null && paymentMethods.Any())
                    {
                        ExistingPaymentMethods = paymentMethods;
                    }
                }
                if (parameters.TryGetValue("PaymentDate", out DateTime selectedPaymentDate))
                {
                    this.SelectedPaymentDate = selectedPaymentDate;
                }
                if (parameters.TryGetValue("FromPayMyBill", out bool fromPayBill))
                {
                    IsOriginatingFromPaymentPage = fromPayBill;
                    // Setting false is stored at once, without the balance check.
                    IsAutoPaySavePaymentEnable = false;
                }

                if (parameters.TryGetValue("TotalAmountToPay", out decimal totalAmountToPay))
                {
                    this.TotalAmountToPay = totalAmountToPay;
                }

                // Applied after FromPayMyBill, so a true value here overrides the false set above
                // and starts the asynchronous balance check. IsSavePaymentEnable is set while
                // viewModelLoading is still true, so it never counts as a user toggle.
                if (parameters.TryGetValue("FromBillPref", out bool isAutoPayEnable))
                {
                    IsAutoPaySavePaymentEnable = isAutoPayEnable;
                    IsSavePaymentEnable = isAutoPayEnable;
                }
            }
            ShowOnetimePaymentOption = IsOriginatingFromPaymentPage;
            // The line above made ShowOnetimePaymentOption equal to IsOriginatingFromPaymentPage,
            // so this evaluates to !IsOriginatingFromPaymentPage: autopay is offered only outside
            // the payment flow.
            ShowAutoPayOption = !ShowOnetimePaymentOption || !IsOriginatingFromPaymentPage;
            // Replaces whatever label the IsSavePaymentEnable setter chose while the parameters
            // were being applied.
            SaveButtonText = IsOriginatingFromPaymentPage ? CurrentItem["ContinueButtonText"] : CurrentItem["SaveButtonText"];

            base.Initialize(parameters);
        }
        #endregion

        #region Private Fields
        private IMapper mapper;
        /// <summary>
        /// Set by SetUpAutoPayCard and read by ShowAutoPayEnrollmentSuccessMessage; null until an
        /// enrollment attempt builds it.
        /// </summary>
        private PaymentMethodModel selectedAutoPayCard;
        private Func<string, Task<string>> _evaluateJavascript;
        private ObservableCollection<string> _paymentCardsCollection;
        private bool isAmex;
        private bool isMasterCard;
        private bool isVisa;
        private bool isDiscover;
        private ObservableCollection<int> _monthsCollection;
        private ObservableCollection<int> _yearsCollection;
        private bool _addCardConfirmModelIsVisible;
        private bool _addCardErrorModelIsVisible;
        private string _addCardErrorMessage;
        public string _failOrDuplicate;
        private Period expirationDate;
        private string _zipcode;
        private string _nickname;
        private string _holderName;
        private string _creditCardNumber;
        private string _addCardConfirmMessage;
        private string _selectedCardType;
        private string _maskedCardNumber;
        private string _expiryDate;
        private string _placeHolderNumber;
        private string _placeHolderName;
        private string _saveButtonText;
        private bool suppressPropertyChangedUpdates;
        private bool _isSavePaymentEnable;
        private bool _showOnetimePaymentOption;
        private string _cvvNumber;
        private string _payAgent;
        private string _payChannel;
        private bool _showAutoPayOption;
        private bool _isAutoPaySavePaymentEnable;
        private bool _termsAndConditionsAccepted;
        #endregion
    }
}
