/*
 * Sets up, cancels and reads autopay for the signed-in customer by way of a payment-methods API
 * client and a customer API client. Each public call hands a lambda to its client's
 * ServiceManager.InvokeAsync, and that lambda runs a private helper which reads the current
 * profile's partner number, selected account and user name to build the request. Enrollment
 * branches on the payment type to a card or a bank request; both requests carry the
 * one-time-payment flag and amount. GetPaymentMethods hides bank methods for cash-only profiles,
 * and GetPendingBalance takes the amount due for the selected account from the customer service.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using static DRALEVIA.Mobile.Models.AppEnums;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public class AutopayService : IAutopayService
    {
        private readonly IServiceManager<IPaymentMethodsApi> setupAutoPayApiClientManager;
        private readonly IServiceManager<ICustomerApi> customerApiClientManager;
        private readonly IMapper mapper;
        private readonly IUserProfileService userProfileService;
        private readonly ICustomerService customerService;
        /// <summary>
        /// Each access calls GetCurrentProfile again, so a request reads the profile as it is at
        /// call time, and a helper that reads several fields calls GetCurrentProfile once for each
        /// of them.
        /// </summary>
        private UserProfile UserProfile => this.userProfileService.GetCurrentProfile();

        public AutopayService(IUserProfileService userProfileService, IPaymentMethodsApi paymentApi, ICustomerApi customerApi, IMapper mapper, ICustomerService customerService)
        {
            // Every public API call goes through these managers' InvokeAsync, which returns the
            // helper's value inside a ServiceResult.
            this.setupAutoPayApiClientManager = new ServiceManager<IPaymentMethodsApi>(paymentApi);
            this.customerApiClientManager = new ServiceManager<ICustomerApi>(customerApi);
            this.mapper = mapper;
            this.userProfileService = userProfileService;
            this.customerService = customerService;
        }

        public async Task<ServiceResult<List<ESaverDetails>>> GeteSaverResult()
        {
            return await this.customerApiClientManager.InvokeAsync<List<ESaverDetails>>(async cl =>
            {
                return await InvokeGetEsaverISUMethodsApi(cl);
            });          
        }

        public async Task<ServiceResult<StoredPaymentMethodInformation>> GetRecurringPayments()
        {
            return await this.setupAutoPayApiClientManager.InvokeAsync<StoredPaymentMethodInformation>(async (paymentApi) =>
            {
                return await InvokeRecurringPaymentApi(paymentApi);
            });
        }

        public async Task<ServiceResult<HttpStatusResult>> CancelRecurringPaymentCardMethod(string profileId)
        {
            return await this.setupAutoPayApiClientManager.InvokeAsync<HttpStatusResult>(async (paymentApi) =>
            {
                return await InvokeCancelRecurringPaymentCardMethodsApi(paymentApi, profileId);
            });
        }

        /// <summary>
        /// The identity sets only PersonPartnerNumber here, while the setup requests set both
        /// partner numbers. PayChannel is "iOS" only when the device OS is IOS, and any other OS
        /// value gives "Android".
        /// </summary>
        private async Task<HttpStatusResult> InvokeCancelRecurringPaymentCardMethodsApi(IPaymentMethodsApi client, string profileId)
        {
            var accountNumber = UserProfile.SelectedAccountNumber;

            var businessPartnerIdentity = new BusinessPartnerIdentity
            {
                PersonPartnerNumber = UserProfile.PartnerNumber,
            };

            CancelRecurringPaymentRequest cancelPaymentCardRequest = new CancelRecurringPaymentRequest
            {
                Identity = businessPartnerIdentity,
                AccountNumber = accountNumber,
                ProfileId = profileId,
                Channel = CancelRecurringPaymentRequest.ChannelEnum.Mob,
                LanguagePreference = CancelRecurringPaymentRequest.LanguagePreferenceEnum.English,
                UserName = UserProfile.UserName,
                PayChannel = Helper.CurrentDeviceOS().Equals(DeviceOSEnum.IOS) ? "iOS" : "Android"
            };
            return await client.PaymentMethodsCancelRecurringPaymentAsync(cancelPaymentCardRequest);
        }

        private async Task<List<ESaverDetails>> InvokeGetEsaverISUMethodsApi(ICustomerApi customerApi)
        {
            var partnerNumber = UserProfile.PartnerNumber;
            var accountNumber = UserProfile.SelectedAccountNumber;

            // The null check below returns the API result unchanged either way: a list when there
            // is one, null when there is not.
            var eSaverResult = await customerApi.CustomerGetESaverIsuAsync(partnerNumber, accountNumber);
            if (eSaverResult != null)
            {
                return eSaverResult;
            }
            return null;
        }

        private async Task<StoredPaymentMethodInformation> InvokeRecurringPaymentApi(IPaymentMethodsApi client)
        {
            // Both paging arguments are passed as the string "0".
            string top = "0";
            string skip = "0";

            var recurringPaymentResult = await client.PaymentMethodsGetRecurringPaymentMethodsAsync(UserProfile.SelectedAccountNumber, UserProfile.PartnerNumber, top, skip);
            if (recurringPaymentResult != null)
            {
                return recurringPaymentResult;
            }
            return null;
        }

        public async Task<ServiceResult<HttpStatusResult>> CompleteAutoPayEnrollment(PaymentMethodModel selectedPaymentMethod, bool oneTimePaymentRequired, decimal pendingBalanceAmount)
        {
            return await this.setupAutoPayApiClientManager.InvokeAsync<HttpStatusResult>(async (cl) =>
            {
                // This resolves to the private overload, whose extra first parameter takes the
                // client supplied by the manager.
                return await CompleteAutoPayEnrollment(cl, selectedPaymentMethod, oneTimePaymentRequired, pendingBalanceAmount);
            });
        }

        private async Task<HttpStatusResult> CompleteAutoPayEnrollment(IPaymentMethodsApi paymentMethodService, PaymentMethodModel selectedPaymentMethod, bool oneTimePaymentRequired, decimal pendingBalanceAmount)
        {
            // PaymentType is nullable. A null value, or any value other than Card or Bank, skips
            // both cases and returns null without calling the API.
            switch (selectedPaymentMethod.PaymentType)
            {
                case PaymentMethodInformation.PaymentTypeEnum.Card:
                    {
                        return await this.SetupAutoPayCardInformation(paymentMethodService, selectedPaymentMethod, oneTimePaymentRequired, pendingBalanceAmount);
                    }

                case PaymentMethodInformation.PaymentTypeEnum.Bank:
                    {
                        return await this.SetupAutoPayBankAccountInformation(paymentMethodService, selectedPaymentMethod, oneTimePaymentRequired, pendingBalanceAmount);
                    }
            }
            return null;
        }

        private async Task<HttpStatusResult> SetupAutoPayCardInformation(IPaymentMethodsApi paymentApi, PaymentMethodModel paymentMethod, bool oneTimePaymentRequired, decimal pendingBalanceAmount)
        {
            // Tender.Value and PaymentType.Value throw InvalidOperationException if either
            // nullable is empty, so the card method must have both set.
            var creditCardInfo = new CardInformation
            {
                AccountId = paymentMethod.AccountId,
                VerificationValue = paymentMethod.VerificationValue,
                ProfileId = paymentMethod.ProfileId,
                DisplayAccountNumber = paymentMethod.DisplayAccountNumber,
                BillingPostalCode = paymentMethod.BillingPostalCode,
                CardType = paymentMethod.CardType,
                Expiration = paymentMethod.Expiration,
                Tender = paymentMethod.Tender.Value,
                PaymentType = paymentMethod.PaymentType.Value,
                HoldersName = paymentMethod.HoldersName,
                Nickname = paymentMethod.Nickname,
                Description = paymentMethod.Description
            };

            // Both partner numbers take the same profile PartnerNumber.
            var businessPartnerIdentity = new BusinessPartnerIdentity
            {
                OrganizationPartnerNumber = UserProfile.PartnerNumber,
                PersonPartnerNumber = UserProfile.PartnerNumber
            };

            SetupAutoPayCreditCardRequest payMethodRequest = new SetupAutoPayCreditCardRequest
            {
                Identity = businessPartnerIdentity,
                AccountNumber = UserProfile.SelectedAccountNumber,
                Channel = SetupAutoPayRequest.ChannelEnum.MobileWeb,
                LanguagePreference = SetupAutoPayRequest.LanguagePreferenceEnum.English,
                MakeOneTimePayment = oneTimePaymentRequired,
                OneTimePaymentAmount = Convert.ToDouble(pendingBalanceAmount),
                UserName = UserProfile.UserName,
                ImpersonateUserName = UserProfile.UserName,
                PaymentDetails = creditCardInfo,
                PayChannel = Helper.CurrentDeviceOS().Equals(DeviceOSEnum.IOS) ? "iOS" : "Android"
            };
            return await paymentApi.PaymentMethodsSetupAutoPayCardAsync(payMethodRequest);
        }

        private async Task<HttpStatusResult> SetupAutoPayBankAccountInformation(IPaymentMethodsApi paymentApi, PaymentMethodModel paymentMethod, bool oneTimePaymentRequired, decimal pendingBalanceAmount)
        {
            // InternationalBankAccount is sent as null and ChangeCategory as an empty string. All
            // other fields are copied from the selected method, and Tender.Value and
            // PaymentType.Value throw if they are empty.
            var bankAccountInformation = new BankAccountInformation
            {
                RoutingNumber = paymentMethod.RoutingNumber,
                BankAcountType = paymentMethod.BankAcountType,
                InternationalBankAccount = null,
                BankCountryKey = paymentMethod.BankCountryKey,
                ProfileId = paymentMethod.ProfileId,
                PaymentType = paymentMethod.PaymentType.Value,
                Tender = paymentMethod.Tender.Value,
                HoldersName = paymentMethod.HoldersName,
                Nickname = paymentMethod.Nickname,
                Description = paymentMethod.Description,
                AccountId = paymentMethod.AccountId,
                ChangeCategory = string.Empty,
                DisplayAccountNumber = paymentMethod.DisplayAccountNumber
            };
            var businessPartnerIdentity = new BusinessPartnerIdentity
            {
                OrganizationPartnerNumber = UserProfile.PartnerNumber,
                PersonPartnerNumber = UserProfile.PartnerNumber
            };

            SetupAutoPayBankAccountRequest payMethodRequest = new SetupAutoPayBankAccountRequest
            {
                Identity = businessPartnerIdentity,
                PaymentDetails = bankAccountInformation,
                MakeOneTimePayment = oneTimePaymentRequired,
                OneTimePaymentAmount = Convert.ToDouble(pendingBalanceAmount),
                AccountNumber = UserProfile.SelectedAccountNumber,
                ImpersonateUserName = UserProfile.UserName,
                UserName = UserProfile.UserName,
                LanguagePreference = SetupAutoPayRequest.LanguagePreferenceEnum.English,
                Channel = SetupAutoPayRequest.ChannelEnum.MobileWeb,
                PayChannel = Helper.CurrentDeviceOS().Equals(DeviceOSEnum.IOS) ? "iOS" : "Android"
            };
            // The identity, channel, language and PayChannel rules are the same as for the card
            // request.
            return await paymentApi.PaymentMethodsSetupAutoPayBankAccountAsync(payMethodRequest);
        }

        private async Task<List<PaymentMethodModel>> InvokeGetPaymentMethodsApi(IPaymentMethodsApi paymentApi)
        {
            var top = "0";
            var skip = "0";

            var paymentMethodResult = await paymentApi.PaymentMethodsGetPaymentMethodsAsync(UserProfile.PartnerNumber, top, skip);
            if (paymentMethodResult != null)
            {
                // The raw API list is mapped into PaymentMethodModel entries, and a null result
                // stays null.
                return this.mapper.Map<List<PaymentMethodModel>>(paymentMethodResult);
            }
            return null;
        }

        public async Task<List<PaymentMethodModel>> GetPaymentMethods(bool avoidBankAccounts = false)
        {
            var paymentMethodResult = await setupAutoPayApiClientManager.InvokeAsync<List<PaymentMethodModel>>(async (paymentApi) =>
            {
                return await InvokeGetPaymentMethodsApi(paymentApi);
            });
            // A list comes back only when the call reports no error and has a response. In every
            // other case the method returns null, so callers must handle null.
            if (!paymentMethodResult.HasError && paymentMethodResult != null && paymentMethodResult.Response != null)
            {
                if (this.UserProfile.IsCashOnly)
                {
                    // Cash-only profiles get only the methods whose IsBank is false. For example,
                    // two cards and one bank account give a list of the two cards, mapped back
                    // into a new list.
                    return this.mapper.Map<List<PaymentMethodModel>>(paymentMethodResult.Response.Where(x => !x.IsBank));
                }

                return this.mapper.Map<List<PaymentMethodModel>>(paymentMethodResult.Response);
            }
            return null!;
        }

        public async Task<decimal> GetPendingBalance()
        {
            // Zero is the default, so a failed account lookup, a missing account or a non-positive
            // amount all give 0.
            decimal pendingBalanceAmount = 0;

            var getAccountResult = await this.customerService.GetAccounts();
            var response = getAccountResult?.Response;
            if (!getAccountResult.HasError && response != null && response.ToString().Any())
            {
                var accountDetails = getAccountResult.Response;
                // This takes the AmountDue of the first account whose ContractAccountNumber
                // matches the selected account. When no account matches, FirstOrDefault gives
                // null.
                var amouontDue = accountDetails.Where(a => a.ContractAccountNumber == UserProfile.SelectedAccountNumber).Select(a => a.AmountDue).FirstOrDefault();
                // Null and non-positive amounts become zero. For example, 58.20 stays 58.20, while
                // a credit of -12.00 gives 0.
                pendingBalanceAmount = (amouontDue is not null && amouontDue > 0) ? Convert.ToDecimal(amouontDue) : decimal.Zero;
            }

            return pendingBalanceAmount;
        }
    }
}
