/*
 * Edits or deletes one saved payment method, either a card or a bank account. Initialize takes the
 * "paymentMethod" navigation parameter and fills the display properties. The commands then toggle
 * edit mode, save, or delete. Saving validates this view model, sends a card or bank update
 * request through the wrapped payments API, alerts the outcome and records analytics, then goes
 * back with "paymentMethodChanged". The shared saveSucceeded flag carries the outcome from
 * SaveCard or SaveBank back to SaveRequest, and selectedPaymentMethod carries the chosen item from
 * DeleteRequest to DeletePaymentMethod. Initialize must have set PaymentMethod before any save or
 * delete command runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Prism.Navigation;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.ViewModels.Events;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Services.Client.Models;
using static DRALEVIA.Services.Client.Models.PaymentMethodInformation;
using DRALEVIA.Mobile.ViewModels.Helpers;
using static DRALEVIA.Mobile.Models.AppEnums;
using Prism.Logging;
using FluentValidation;

#nullable enable

namespace DRALEVIA.Mobile.ViewModels
{
    public class EditPaymentMethodViewModel : BaseViewModel, INavigationAware, INavigatedAware
    {
        #region Private Variables

        /// <summary>
        /// Wraps the injected payments API; each call goes through InvokeAsync, whose result
        /// exposes HasError, Exception and Response.
        /// </summary>
        private readonly IServiceManager<IPaymentMethodsApi> paymentMethodsManager;
        /// <summary>
        /// Validates the whole view model in SaveRequest; only its first error message is shown to
        /// the user.
        /// </summary>
        private readonly IValidator<EditPaymentMethodViewModel> validator;
        /// <summary>
        /// Set by DeleteRequest just before the confirmation dialog, and read by
        /// DeletePaymentMethod.
        /// </summary>
        private PaymentMethodModel? selectedPaymentMethod;
        private string? headerIconPath;
        /// <summary>
        /// Reset by SaveRequest before each save and set to true only on the success branch of
        /// SaveCard or SaveBank; SaveRequest navigates back only when it is true.
        /// </summary>
        private bool saveSucceeded;

        #endregion

        #region Public Properties
        /// <summary>
        /// Comes from Xamarin DependencyService in the constructor and is called with ?. so a
        /// missing registration skips tracking.
        /// </summary>
        private readonly IAnalyticsTracker analyticsTracker;
        public string? HeaderIconPath
        {
            get { return headerIconPath; }
            set
            {
                SetProperty(ref headerIconPath, value);
            }
        }

        private string? _typeAndNumber;
        public string? TypeAndNumber
        {
            get { return _typeAndNumber; }
            set
            {
                SetProperty(ref _typeAndNumber, value);
            }
        }

        private string? _nickName;
        public string? NickName
        {
            get { return _nickName; }
            set
            {
                SetProperty(ref _nickName, value);
            }
        }

        private string? _accontHolderName;
        public string? AccountHolderName
        {
            get { return _accontHolderName; }
            set
            {
                SetProperty(ref _accontHolderName, value);
            }
        }

        private string? _cCName;
        public string? CCName
        {
            get { return _cCName; }
            set
            {
                SetProperty(ref _cCName, value);
            }
        }

        private string? _routingNumber;
        public string? RoutingNumber
        {
            get { return _routingNumber; }
            set
            {
                SetProperty(ref _routingNumber, value);
            }
        }

        private bool _isBankType;
        public bool IsBankType
        {
            get { return _isBankType; }
            set
            {
                SetProperty(ref _isBankType, value);
            }
        }

        private bool _isCardType;
        public bool IsCardType
        {
            get { return _isCardType; }
            set
            {
                SetProperty(ref _isCardType, value);
            }
        }

        private string? _placeHolderName;
        public string? PlaceHolderName
        {
            get { return _placeHolderName; }
            set
            {
                SetProperty(ref _placeHolderName, value);
            }
        }

        /// <summary>
        /// Picker source filled once in the constructor from Helper.GetMonths.
        /// </summary>
        private ObservableCollection<int>? _monthsCollection;
        public ObservableCollection<int>? MonthsCollection
        {
            get { return _monthsCollection; }
            set
            {
                SetProperty(ref _monthsCollection, value);
            }
        }
        /// <summary>
        /// Set only from the optional "FromPayMyBill" parameter; it stays false when that key is
        /// absent.
        /// </summary>
        private bool ReferredFromPaymentPage { get; set; }

        private bool _showOnetimePaymentOption;
        public bool ShowOnetimePaymentOption
        {
            get { return _showOnetimePaymentOption; }
            set
            {
                SetProperty(ref  _showOnetimePaymentOption, value);
            }
        }

        /// <summary>
        /// Picker source filled once in the constructor from Helper.GetYears.
        /// </summary>
        private ObservableCollection<int>? _yearsCollection;
        public ObservableCollection<int>? YearsCollection
        {
            get { return _yearsCollection; }
            set
            {
                SetProperty(ref _yearsCollection, value);
            }
        }

        /// <summary>
        /// The method being edited, supplied by Initialize; the save and delete paths dereference
        /// it without null checks.
        /// </summary>
        private PaymentMethodModel? paymentMethod;
        public PaymentMethodModel? PaymentMethod
        {
            get { return paymentMethod; }
            set
            {
                SetProperty(ref paymentMethod, value);
            }
        }
        private string? formattedConfirmText;
        public string? FormattedConfirmText
        {
            get { return formattedConfirmText; }
            set
            {
                SetProperty(ref formattedConfirmText, value);
            }
        }

        private bool showBankInfo;
        public bool ShowBankInfo
        {
            get { return showBankInfo; }
            set
            {
                SetProperty(ref showBankInfo, value);
            }
        }

        /// <summary>
        /// True while the edit form is open; EditDetailsCommand sets it and CancelCommand or a
        /// successful save clears it.
        /// </summary>
        private bool enableEditDetails;
        public bool EnableEditDetails
        {
            get { return enableEditDetails; }
            set
            {
                SetProperty(ref enableEditDetails, value);
            }
        }

        private string? formattedTextDeleteConfirmation;
        public string? FormattedTextDeleteConfirmation
        {
            get { return formattedTextDeleteConfirmation; }
            set
            {
                SetProperty(ref formattedTextDeleteConfirmation, value);
            }
        }

        private bool isAccountHolderNameEnable;
        public bool IsAccountHolderNameEnable
        {
            get { return isAccountHolderNameEnable; }
            set
            {
                SetProperty(ref isAccountHolderNameEnable, value);
            }
        }

        private string? formattedTextDeleteResult;
        public string? FormattedTextDeleteResult
        {
            get { return formattedTextDeleteResult; }
            set
            {
                SetProperty(ref formattedTextDeleteResult, value);
            }
        }

        /// <summary>
        /// Month and year of a card's expiry; Initialize sets it only for cards, and SaveCard reads
        /// it as non-null.
        /// </summary>
        private Period? expirationDate;
        public Period? ExpirationDate
        {
            get { return expirationDate; }
            set
            {
                SetProperty(ref expirationDate, value);
            }
        }

        public CustomDelegateCommand? CancelCommand { get; set; }
        public CustomDelegateCommand? SaveRequestCommand { get; set; }
        public CustomDelegateCommand? DeleteRequestCommand { get; set; }
        public CustomDelegateCommand? EditDetailsCommand { get; set; }

        #endregion

        #region Constructor
        /// <summary>
        /// Builds the service manager around the API and loads the month and year lists.
        /// CancelCommand only leaves edit mode and does not restore any edited values.
        /// </summary>
        public EditPaymentMethodViewModel(ISitecoreService sitecoreService, INavigationService navigationService, IPaymentMethodsApi paymentMethodsApi, IValidator<EditPaymentMethodViewModel> validator) : base(sitecoreService, navigationService)
        {
            this.navigationService = navigationService;
            this.paymentMethodsManager = new ServiceManager<IPaymentMethodsApi>(paymentMethodsApi);
            this.validator = validator;
            // Resolved from the Xamarin service locator rather than injected, so it may be null.
            analyticsTracker = Xamarin.Forms.DependencyService.Get<IAnalyticsTracker>();
            MonthsCollection = Helper.GetMonths();
            YearsCollection = Helper.GetYears();
            EditDetailsCommand = new CustomDelegateCommand(() =>
            {
                EnableEditDetails = true;
            });

            DeleteRequestCommand = new CustomDelegateCommand(async () =>
            {
                await DeleteRequest();
            });

            SaveRequestCommand = new CustomDelegateCommand(async () =>
            {
                await SaveRequest();
            });

            CancelCommand = new CustomDelegateCommand(() =>
            {
                EnableEditDetails = false;
            });

        }

        #endregion
        #region Functions
        /// <summary>
        /// Fetches page content by ViewModelName only when CurrentItem is still null, so a repeated
        /// load reuses the content. The base call runs only after the fetch completes.
        /// </summary>
        public override async void OnViewLoaded()
        {
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }
            base.OnViewLoaded();
        }

        /// <summary>
        /// Validates first, and an invalid form returns right after the alert. Any PaymentType
        /// other than CreditCard takes the bank path.
        /// </summary>
        private async Task SaveRequest()
        {
            var result = await validator.ValidateAsync(this);
            if (result.IsValid)
            {
                // Cleared here so a success left over from an earlier save cannot trigger
                // navigation after a failed one.
                saveSucceeded = false;
                if (PaymentMethod.PaymentType == PaymentTypeEnum.CreditCard)
                {
                    await SaveCard();
                }
                else
                {
                    await SaveBank();
                }
            }
            else
            {
                await AlertAsync("Error", result.Errors[0].ErrorMessage,"Close");
                return;
            }
            // SaveCard and SaveBank have already shown their own error alert, so a failed save
            // stays on the page in edit mode.
            if (!saveSucceeded)
            {
                return;
            }
            EnableEditDetails = false;
            // The previous page receives true here; a successful delete also uses this key.
            var p = new NavigationParameters();
            p.Add("paymentMethodChanged", true); // true, if payment method is edited, false otherwise
            if (navigationService != null)
            {
                await navigationService.GoBackAsync(p);
            }
        }

        /// <summary>
        /// Sends the card update inside PerformBusyActionAsync, so the busy state covers the API
        /// call. Success needs a non-null result with no error and a non-null nested Response;
        /// anything else is treated as failure.
        /// </summary>
        private async Task SaveCard()
        {
            var result = await PerformBusyActionAsync(async () =>
            {
                return await paymentMethodsManager.InvokeAsync(async (cl) =>
                {
                    // An empty nickname is replaced by the helper, using the tender name or "Card"
                    // plus the account id. TenderType is parsed from the tender's string form.
                    var updateCardProfileRequest = new UpdateCardProfileRequest()
                    {
                        ProfileId = PaymentMethod.ProfileId,
                        BPNumber = UserProfile.PartnerNumber,
                        CardHolderName = PaymentMethod.HoldersName,
                        PaymentMethodNickName = BillAndPaymentsHelper.GetDefaultNickNameForCardIfEmpty(PaymentMethod.Nickname, PaymentMethod.Tender.HasValue ? PaymentMethod.Tender.Value.ToString() : "Card", PaymentMethod.AccountId),
                        ExpirationDate = new DateTime(ExpirationDate.Year, ExpirationDate.Month, DateTime.DaysInMonth(ExpirationDate.Year, ExpirationDate.Month)),
                        TenderType = PaymentMethod.Tender.ToString().Parse<UpdateCardProfileRequest.TenderTypeEnum>(),
                        PayChannel = Helper.CurrentDeviceOS().Equals(DeviceOSEnum.IOS)?"iOS":"Android"
                    };

                    return await cl.PaymentMethodsUpdateCardAsync(updateCardProfileRequest);
                });
            });

            // The success alert fills the "SuccessEditPaymentMethod1" content template with the
            // tender and the LastFour of the display number.
            if (result != null && !result.HasError && result.Response != null && result.Response.Response != null)
            {
                FormattedConfirmText = string.Format(CurrentItem["SuccessEditPaymentMethod1"], PaymentMethod.Tender, PaymentMethod.DisplayAccountNumber.LastFour());
                await AlertAsync("Success", FormattedConfirmText,"Close");
                analyticsTracker?.TrackAction("EditPaymentMethod", new Dictionary<string, object>
                {
                    {"dralevia.mobile.edit_payment_method", 1}
                });
                // The expiry is sent and logged as the last day of the chosen month: Month 4 gives
                // day 30, and Month 2 gives 28 or 29 depending on the year. UserProperty is filled
                // before RecordEvent is handed this view model.
                UserProperty = new Dictionary<string, string>()
                {
                    {"Payment Method", BillAndPaymentsHelper.GetDefaultNickNameForBankIfEmpty(PaymentMethod.Nickname, PaymentMethod.BankAcountType.HasValue ? PaymentMethod.BankAcountType.Value.ToString() : "Bank", PaymentMethod.AccountId) },
                    {"Previous Exp Date", this.paymentMethod.ExpirationText},
                    {"New Exp Date", new DateTime(ExpirationDate.Year, ExpirationDate.Month, DateTime.DaysInMonth(ExpirationDate.Year, ExpirationDate.Month)).ToString("MM/yyyy")},
                    {"Previous Nickname", PaymentMethod?.Nickname},
                    {"New Nickname", NickName}
                };
                ExceptionsManager.RecordEvent("Payment_Edit_Credit_Card_Success", this);
                saveSucceeded = true;
            }
            else
            {
                // The error message is empty when the result is null or not flagged as an error.
                UserProperty = new Dictionary<string, string>()
                {
                    {"Payment Method", BillAndPaymentsHelper.GetDefaultNickNameForBankIfEmpty(PaymentMethod.Nickname, PaymentMethod.BankAcountType.HasValue ? PaymentMethod.BankAcountType.Value.ToString() : "Bank", PaymentMethod.AccountId) },
                    {"Error Message", result != null && result.HasError ? result.Exception?.Message : string.Empty}
                };
                ExceptionsManager.RecordEvent("Payment_Edit_Credit_Card_Failure", this);
                await AlertAsync("Error", "Unable to save the payment method", "Close");
            }
        }

        /// <summary>
        /// Bank counterpart of SaveCard, with the same busy wrapper and success test. The routing
        /// number and holder name are taken from PaymentMethod, and an empty nickname falls back to
        /// the account type or "Bank".
        /// </summary>
        private async Task SaveBank()
        {
            var result = await PerformBusyActionAsync(async () =>
            {
                return await paymentMethodsManager.InvokeAsync(async (cl) =>
                {
                    var updateBankRequest = new UpdateBankProfileRequest()
                    {
                        ProfileId = PaymentMethod.ProfileId,
                        BPNumber = UserProfile.PartnerNumber,
                        AccountHolderName = PaymentMethod.HoldersName,
                        PaymentMethodNickName = BillAndPaymentsHelper.GetDefaultNickNameForBankIfEmpty(PaymentMethod.Nickname, PaymentMethod.BankAcountType.HasValue ? PaymentMethod.BankAcountType.Value.ToString() : "Bank", PaymentMethod.AccountId),
                        RoutingNumber = PaymentMethod.RoutingNumber
                    };

                    return await cl.PaymentMethodsUpdateBankAccountAsync(updateBankRequest);
                });
            });

            if (result != null && !result.HasError && result.Response != null &&  result.Response.Response != null)
            {
              //success
                FormattedConfirmText = string.Format(CurrentItem["SuccessEditPaymentMethod1"], PaymentMethod.Tender, PaymentMethod.DisplayAccountNumber.LastFour());
                await AlertAsync("Success", FormattedConfirmText,"Close");
                analyticsTracker?.TrackAction("EditPaymentMethod", new Dictionary<string, object>
                {
                    {"dralevia.mobile.edit_payment_method", 1}
                });
                // Analytics properties for a successful bank edit; they are set before RecordEvent
                // receives this view model.
                UserProperty = new Dictionary<string, string>()
                {
                    {"Payment Method", BillAndPaymentsHelper.GetDefaultNickNameForBankIfEmpty(PaymentMethod.Nickname, PaymentMethod.BankAcountType.HasValue ? PaymentMethod.BankAcountType.Value.ToString() : "Bank", PaymentMethod.AccountId) },
                    {"Previous Account Holder Name", AccountHolderName},
                    {"New Account Holder Name", paymentMethod?.HoldersName},
                    {"Previous Nickname", paymentMethod?.Nickname},
                    {"New Nickname", NickName}
                };
                ExceptionsManager.RecordEvent("Payment_Edit_Bank_Account_Success", this);
                saveSucceeded = true;
            }
            else
            {
                // The error text is empty unless the result exists and reports HasError.
                UserProperty = new Dictionary<string, string>()
                {
                    {"Payment Method", BillAndPaymentsHelper.GetDefaultNickNameForBankIfEmpty(PaymentMethod.Nickname, PaymentMethod.BankAcountType.HasValue ? PaymentMethod.BankAcountType.Value.ToString() : "Bank", PaymentMethod.AccountId) },
                    {"Error Message", result != null && result.HasError ? result.Exception?.Message : string.Empty}
                };
                ExceptionsManager.RecordEvent("Payment_Edit_Bank_Account_Failure", this);
                await AlertAsync("Error", "Unable to save the payment method", "Close");

            }
        }

        /// <summary>
        /// Payment methods with autopay enabled are refused with an alert that names their
        /// nickname. Otherwise a confirmation built from the "SuccessPaymentMethodDelete1"
        /// template, the tender and Right(4) of the display number is shown, and only a true answer
        /// proceeds to the delete.
        /// </summary>
        private async Task DeleteRequest()
        {

            selectedPaymentMethod = PaymentMethod;
            if (selectedPaymentMethod.IsAutopayEnabled)
            {
                var c = "Cannot delete " + selectedPaymentMethod.Nickname + ", because it is the default payment method";

                await AlertAsync("Error", c,"Close");

            }
            else
            {
                var s = string.Format(CurrentItem["SuccessPaymentMethodDelete1"], selectedPaymentMethod.Tender, selectedPaymentMethod.DisplayAccountNumber.Right(4));
                var answer = await ConfirmAsync(CurrentItem["DeletePaymentMethod"], s, "Confirm", "Cancel");
                if (answer == true)
                {
                    await DeletePaymentMethod();
                }

            }
        }

        /// <summary>
        /// Deletes selectedPaymentMethod. Success shows an alert and goes back with
        /// "paymentMethodChanged" true. A server refusal shows its first message, if any, and goes
        /// back with false. A result flagged as an error goes to ExceptionsManager with no
        /// navigation. A null Response without an error does nothing.
        /// </summary>
        private async Task DeletePaymentMethod()
        {
            if(selectedPaymentMethod == null)
            {
                return;
            }
            // Only starts the API call and keeps its Task. The busy action below awaits that same
            // Task, so the call runs once and the busy state covers its wait.
            var deletePaymentMethodResult = paymentMethodsManager.InvokeAsync(async (api) =>
            {
                return await api.PaymentMethodsDeletePaymentMethodAsync(UserProfile.PartnerNumber, selectedPaymentMethod.ProfileId);
            });
            await PerformBusyActionAsync( async () =>
            {
                return await deletePaymentMethodResult;
            });

            // Reaching this point means the Task has completed, so the .Result reads below do not
            // block.
            if (deletePaymentMethodResult == null)
            {
                await AlertAsync("Error", deletePaymentMethodResult.Exception.Message,"Close");
            } else if (deletePaymentMethodResult.Result.Response != null && !deletePaymentMethodResult.Result.HasError)
            {
                // A null Success flag counts as a failed delete.
                var deleteSuccess = deletePaymentMethodResult.Result.Response.Success.GetValueOrDefault(false);
                if (deleteSuccess)
                {
                    FormattedTextDeleteResult = string.Format(CurrentItem["SuccessDeletePaymentMethod1"], selectedPaymentMethod.PaymentType, selectedPaymentMethod.DisplayAccountNumber.Right(4));
                    await AlertAsync("Success", FormattedTextDeleteResult,"Close");
                    AnalyticsTracker.Track("DeletePaymentMethod", "dralevia.mobile.delete_payment_method", 1);
                }
                else
                {
                    // When the server returns no messages, or the first one is empty, no alert is
                    // shown, but the page still navigates back with false.
                    if (deletePaymentMethodResult.Result.Response.Messages.NotNullOrEmpty())
                    {
                        var msg = deletePaymentMethodResult.Result.Response.Messages.FirstOrDefault();
                        if (msg.HasValue())
                        {
                            FormattedTextDeleteResult = msg;
                            await AlertAsync("Failure", FormattedTextDeleteResult,"Close");
                        }
                    }
                }
                var p = new NavigationParameters();
                p.Add("paymentMethodChanged", deleteSuccess); // true, if payment method is deleted, false otherwise
                await navigationService.GoBackAsync(p);
            }
            else if(deletePaymentMethodResult.Result.HasError)
            {
                ExceptionsManager.Manage(this, deletePaymentMethodResult.Result.Exception);
            }
        }

        /// <summary>
        /// Navigation callbacks do nothing here; all setup happens in Initialize.
        /// </summary>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {

        }

        /// <summary>
        /// Returns at once for null or empty parameters; in that case ShowOnetimePaymentOption is
        /// not updated and base.Initialize is not called. Reads CurrentItem for the placeholder
        /// text, so page content must be loaded before this runs.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
            if (parameters == null || !parameters.Any()) { return; }

            // A missing or null "paymentMethod" leaves every display property unchanged, but the
            // "FromPayMyBill" handling below still runs.
            if (parameters.TryGetValue("paymentMethod", out PaymentMethodModel pm) && pm != null)
            {
                PaymentMethod = pm;

                // Bank accounts show the bank info section and allow editing the account holder
                // name; they get no ExpirationDate.
                if (PaymentMethod.IsBank)
                {
                    TypeAndNumber = "Account ending in " + PaymentMethod.DisplayAccountNumber.Right(4);
                    PlaceHolderName = CurrentItem["TextNameBankAccount"];
                    ShowBankInfo = true;
                    IsAccountHolderNameEnable = true;
                    NickName = PaymentMethod.Nickname;
                    AccountHolderName = pm.HoldersName;
                    HeaderIconPath = "resource://DRALEVIA.Mobile.Assets.Images.icon-card-bank-txublue.svg";
                }
                else
                {
                    // Cards need a value in Expiration, because .Value throws if it is null. Only
                    // its month and year are copied into the Period that the pickers bind to.
                    TypeAndNumber = "Card ending in " + PaymentMethod.DisplayAccountNumber.Right(4);
                    ExpirationDate = new Period
                    {
                        Month = PaymentMethod.Expiration.Value.Month,
                        Year = PaymentMethod.Expiration.Value.Year
                    };
                    PlaceHolderName = CurrentItem["TextNameCreditCard"];
                    ShowBankInfo = false;
                    // For cards the holder name is shown but cannot be edited.
                    IsAccountHolderNameEnable = false;
                    NickName = PaymentMethod.Nickname;
                    AccountHolderName = pm.HoldersName;
                    HeaderIconPath = "resource://DRALEVIA.Mobile.Assets.Images.icon-card-generic-txublue.svg";
                }
            }


            if (parameters.TryGetValue("FromPayMyBill", out bool referredFromPaymentPage))
            {
                ReferredFromPaymentPage = referredFromPaymentPage;

            }
            // The one-time payment option is shown only when the caller passed "FromPayMyBill" as
            // true.
            ShowOnetimePaymentOption = ReferredFromPaymentPage;
            base.Initialize(parameters);
        }

        #endregion
    }
}
