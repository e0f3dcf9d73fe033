using System.Collections.Generic;

using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Services.Client.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IPaymentMethodsApi : IApiAccessor
    {
        /// <summary>
        /// Add new bank account as payment method
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>CreatePaymentMethodInformation</returns>
        CreatePaymentMethodInformation PaymentMethodsAddBankAccount(AddBankRequest request);

        /// <summary>
        /// Add new bank account as payment method
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>ApiResponse of CreatePaymentMethodInformation</returns>
        ApiResponse<CreatePaymentMethodInformation> PaymentMethodsAddBankAccountWithHttpInfo(AddBankRequest request);
        /// <summary>
        /// Add card as payment method
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>CreatePaymentMethodInformation</returns>
        CreatePaymentMethodInformation PaymentMethodsAddCard(AddCardRequest request);

        /// <summary>
        /// Add card as payment method
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>ApiResponse of CreatePaymentMethodInformation</returns>
        ApiResponse<CreatePaymentMethodInformation> PaymentMethodsAddCardWithHttpInfo(AddCardRequest request);
        /// <summary>
        /// Cancel recurring payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult PaymentMethodsCancelRecurringPayment(CancelRecurringPaymentRequest request);

        /// <summary>
        /// Cancel recurring payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse<HttpStatusResult> PaymentMethodsCancelRecurringPaymentWithHttpInfo(CancelRecurringPaymentRequest request);
        /// <summary>
        /// Removes specified payment method from profile
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="businessPartnerNumber"> (optional)</param>
        /// <param name="profileId"> (optional)</param>
        /// <param name="requestBusinessPartnerNumber">Business partner number. Set if user is delegated. (optional)</param>
        /// <param name="requestProfileId">Profile id.  Set if user is delegated. (optional)</param>
        /// <param name="requestLanguagePreference">Language for errors/ response coming from the service. (optional)</param>
        /// <param name="requestChannel">Channel id for AMR and other services. (optional)</param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult PaymentMethodsDeletePaymentMethod(string businessPartnerNumber, string profileId, string requestBusinessPartnerNumber = null, string requestProfileId = null, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// Removes specified payment method from profile
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="businessPartnerNumber"> (optional)</param>
        /// <param name="profileId"> (optional)</param>
        /// <param name="requestBusinessPartnerNumber">Business partner number. Set if user is delegated. (optional)</param>
        /// <param name="requestProfileId">Profile id.  Set if user is delegated. (optional)</param>
        /// <param name="requestLanguagePreference">Language for errors/ response coming from the service. (optional)</param>
        /// <param name="requestChannel">Channel id for AMR and other services. (optional)</param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse<HttpStatusResult> PaymentMethodsDeletePaymentMethodWithHttpInfo(string businessPartnerNumber, string profileId, string requestBusinessPartnerNumber = null, string requestProfileId = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// Retrieves all payment type (i.e: bankaccount and card) on the profile, along with all their
        /// service agreements
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>PaymentMethodCollection</returns>
        PaymentMethodCollection PaymentMethodsGetPaymentMethods(string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// Retrieves all payment type (i.e: bankaccount and card) on the profile, along with all their
        /// service agreements
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>ApiResponse of PaymentMethodCollection</returns>
        ApiResponse<PaymentMethodCollection> PaymentMethodsGetPaymentMethodsWithHttpInfo(string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// DUMMY until API has been implemented.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>List&lt;PaymentMethodInformation&gt;</returns>
        List<PaymentMethodInformation> PaymentMethodsGetPaymentMethodsDummy(string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// DUMMY until API has been implemented.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>ApiResponse of List&lt;PaymentMethodInformation&gt;</returns>
        ApiResponse<List<PaymentMethodInformation>> PaymentMethodsGetPaymentMethodsDummyWithHttpInfo(string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// Get recurring payment payment methods
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestAccountNumber"> (optional)</param>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>StoredPaymentMethodInformation</returns>
        StoredPaymentMethodInformation PaymentMethodsGetRecurringPaymentMethods(string requestAccountNumber = null, string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// Get recurring payment payment methods
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestAccountNumber"> (optional)</param>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>ApiResponse of StoredPaymentMethodInformation</returns>
        ApiResponse<StoredPaymentMethodInformation> PaymentMethodsGetRecurringPaymentMethodsWithHttpInfo(string requestAccountNumber = null, string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// Set up auto pay for bank account as default payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult PaymentMethodsSetupAutoPayBankAccount(SetupAutoPayBankAccountRequest request);

        /// <summary>
        /// Set up auto pay for bank account as default payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse<HttpStatusResult> PaymentMethodsSetupAutoPayBankAccountWithHttpInfo(SetupAutoPayBankAccountRequest request);
        /// <summary>
        /// Set up auto pay for card as default payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult PaymentMethodsSetupAutoPayCard(SetupAutoPayCreditCardRequest request);

        /// <summary>
        /// Set up auto pay for card as default payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse<HttpStatusResult> PaymentMethodsSetupAutoPayCardWithHttpInfo(SetupAutoPayCreditCardRequest request);
        /// <summary>
        /// DUMMY until API has been implemented. DUMMY DUMMY DUMMY
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult PaymentMethodsSetupAutoPayDummy(SetupAutoPayRequest request);

        /// <summary>
        /// DUMMY until API has been implemented. DUMMY DUMMY DUMMY
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse<HttpStatusResult> PaymentMethodsSetupAutoPayDummyWithHttpInfo(SetupAutoPayRequest request);
        /// <summary>
        /// Update bank account payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult PaymentMethodsUpdateBankAccount(UpdateBankProfileRequest request);

        /// <summary>
        /// Update bank account payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse<HttpStatusResult> PaymentMethodsUpdateBankAccountWithHttpInfo(UpdateBankProfileRequest request);
        /// <summary>
        /// Update card payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult PaymentMethodsUpdateCard(UpdateCardProfileRequest request);

        /// <summary>
        /// Update card payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse<HttpStatusResult> PaymentMethodsUpdateCardWithHttpInfo(UpdateCardProfileRequest request);
        /// <summary>
        /// Add new bank account as payment method
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of CreatePaymentMethodInformation</returns>
        System.Threading.Tasks.Task<CreatePaymentMethodInformation> PaymentMethodsAddBankAccountAsync(AddBankRequest request);

        /// <summary>
        /// Add new bank account as payment method
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of ApiResponse (CreatePaymentMethodInformation)</returns>
        System.Threading.Tasks.Task<ApiResponse<CreatePaymentMethodInformation>> PaymentMethodsAddBankAccountAsyncWithHttpInfo(AddBankRequest request);
        /// <summary>
        /// Add card as payment method
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of CreatePaymentMethodInformation</returns>
        System.Threading.Tasks.Task<CreatePaymentMethodInformation> PaymentMethodsAddCardAsync(AddCardRequest request);

        /// <summary>
        /// Add card as payment method
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of ApiResponse (CreatePaymentMethodInformation)</returns>
        System.Threading.Tasks.Task<ApiResponse<CreatePaymentMethodInformation>> PaymentMethodsAddCardAsyncWithHttpInfo(AddCardRequest request);
        /// <summary>
        /// Cancel recurring payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> PaymentMethodsCancelRecurringPaymentAsync(CancelRecurringPaymentRequest request);

        /// <summary>
        /// Cancel recurring payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<HttpStatusResult>> PaymentMethodsCancelRecurringPaymentAsyncWithHttpInfo(CancelRecurringPaymentRequest request);
        /// <summary>
        /// Removes specified payment method from profile
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="businessPartnerNumber"> (optional)</param>
        /// <param name="profileId"> (optional)</param>
        /// <param name="requestBusinessPartnerNumber">Business partner number. Set if user is delegated. (optional)</param>
        /// <param name="requestProfileId">Profile id.  Set if user is delegated. (optional)</param>
        /// <param name="requestLanguagePreference">Language for errors/ response coming from the service. (optional)</param>
        /// <param name="requestChannel">Channel id for AMR and other services. (optional)</param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> PaymentMethodsDeletePaymentMethodAsync(string businessPartnerNumber, string profileId, string requestBusinessPartnerNumber = null, string requestProfileId = null, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// Removes specified payment method from profile
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="businessPartnerNumber"> (optional)</param>
        /// <param name="profileId"> (optional)</param>
        /// <param name="requestBusinessPartnerNumber">Business partner number. Set if user is delegated. (optional)</param>
        /// <param name="requestProfileId">Profile id.  Set if user is delegated. (optional)</param>
        /// <param name="requestLanguagePreference">Language for errors/ response coming from the service. (optional)</param>
        /// <param name="requestChannel">Channel id for AMR and other services. (optional)</param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<HttpStatusResult>> PaymentMethodsDeletePaymentMethodAsyncWithHttpInfo(string businessPartnerNumber, string profileId, string requestBusinessPartnerNumber = null, string requestProfileId = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// Retrieves all payment type (i.e: bankaccount and card) on the profile, along with all their
        /// service agreements
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>Task of PaymentMethodCollection</returns>
        System.Threading.Tasks.Task<PaymentMethodCollection> PaymentMethodsGetPaymentMethodsAsync(string requestBusinessPartnerNumber, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// Retrieves all payment type (i.e: bankaccount and card) on the profile, along with all their
        /// service agreements
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>Task of ApiResponse (PaymentMethodCollection)</returns>
        System.Threading.Tasks.Task<ApiResponse<PaymentMethodCollection>> PaymentMethodsGetPaymentMethodsAsyncWithHttpInfo(string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// DUMMY until API has been implemented.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>Task of List&lt;PaymentMethodInformation&gt;</returns>
        System.Threading.Tasks.Task<List<PaymentMethodInformation>> PaymentMethodsGetPaymentMethodsDummyAsync(string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// DUMMY until API has been implemented.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>Task of ApiResponse (List&lt;PaymentMethodInformation&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<PaymentMethodInformation>>> PaymentMethodsGetPaymentMethodsDummyAsyncWithHttpInfo(string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// Get recurring payment payment methods
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestAccountNumber"> (optional)</param>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>Task of StoredPaymentMethodInformation</returns>
        System.Threading.Tasks.Task<StoredPaymentMethodInformation> PaymentMethodsGetRecurringPaymentMethodsAsync(string requestAccountNumber = null, string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// Get recurring payment payment methods
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestAccountNumber"> (optional)</param>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>Task of ApiResponse (StoredPaymentMethodInformation)</returns>
        System.Threading.Tasks.Task<ApiResponse<StoredPaymentMethodInformation>> PaymentMethodsGetRecurringPaymentMethodsAsyncWithHttpInfo(string requestAccountNumber = null, string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// Set up auto pay for bank account as default payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> PaymentMethodsSetupAutoPayBankAccountAsync(SetupAutoPayBankAccountRequest request);

        /// <summary>
        /// Set up auto pay for bank account as default payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<HttpStatusResult>> PaymentMethodsSetupAutoPayBankAccountAsyncWithHttpInfo(SetupAutoPayBankAccountRequest request);
        /// <summary>
        /// Set up auto pay for card as default payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> PaymentMethodsSetupAutoPayCardAsync(SetupAutoPayCreditCardRequest request);

        /// <summary>
        /// Set up auto pay for card as default payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<HttpStatusResult>> PaymentMethodsSetupAutoPayCardAsyncWithHttpInfo(SetupAutoPayCreditCardRequest request);
        /// <summary>
        /// DUMMY until API has been implemented. DUMMY DUMMY DUMMY
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> PaymentMethodsSetupAutoPayDummyAsync(SetupAutoPayRequest request);

        /// <summary>
        /// DUMMY until API has been implemented. DUMMY DUMMY DUMMY
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<HttpStatusResult>> PaymentMethodsSetupAutoPayDummyAsyncWithHttpInfo(SetupAutoPayRequest request);
        /// <summary>
        /// Update bank account payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> PaymentMethodsUpdateBankAccountAsync(UpdateBankProfileRequest request);

        /// <summary>
        /// Update bank account payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<HttpStatusResult>> PaymentMethodsUpdateBankAccountAsyncWithHttpInfo(UpdateBankProfileRequest request);
        /// <summary>
        /// Update card payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> PaymentMethodsUpdateCardAsync(UpdateCardProfileRequest request);

        /// <summary>
        /// Update card payment
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<HttpStatusResult>> PaymentMethodsUpdateCardAsyncWithHttpInfo(UpdateCardProfileRequest request);
    }
}
