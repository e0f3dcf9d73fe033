using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using RestSharp.Portable;

namespace DRALEVIA.Services.Client.Api
{
	/// <summary>
	/// Client for the PaymentMethods endpoints (./api/PaymentMethods/..., see ApiClient.CallApiAsync&lt;T&gt;).
	/// </summary>
	public class PaymentMethodsApi : ApiAccessor, IPaymentMethodsApi
	{
		public PaymentMethodsApi()
			: this((Configuration)null)
		{
		}

		public PaymentMethodsApi(string basePath)
			: base(basePath)
		{
		}

		public PaymentMethodsApi(Configuration configuration)
			: base(configuration)
		{
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public CreatePaymentMethodInformation PaymentMethodsAddBankAccount(AddBankRequest request)
		{
			return PaymentMethodsAddBankAccountAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<CreatePaymentMethodInformation> PaymentMethodsAddBankAccountWithHttpInfo(AddBankRequest request)
		{
			return PaymentMethodsAddBankAccountAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public CreatePaymentMethodInformation PaymentMethodsAddCard(AddCardRequest request)
		{
			return PaymentMethodsAddCardAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<CreatePaymentMethodInformation> PaymentMethodsAddCardWithHttpInfo(AddCardRequest request)
		{
			return PaymentMethodsAddCardAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult PaymentMethodsCancelRecurringPayment(CancelRecurringPaymentRequest request)
		{
			return PaymentMethodsCancelRecurringPaymentAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> PaymentMethodsCancelRecurringPaymentWithHttpInfo(CancelRecurringPaymentRequest request)
		{
			return PaymentMethodsCancelRecurringPaymentAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult PaymentMethodsDeletePaymentMethod(string businessPartnerNumber, string profileId, string requestBusinessPartnerNumber = null, string requestProfileId = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			return PaymentMethodsDeletePaymentMethodAsyncWithHttpInfo(businessPartnerNumber, profileId, requestBusinessPartnerNumber, requestProfileId, requestLanguagePreference, requestChannel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> PaymentMethodsDeletePaymentMethodWithHttpInfo(string businessPartnerNumber, string profileId, string requestBusinessPartnerNumber = null, string requestProfileId = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			return PaymentMethodsDeletePaymentMethodAsyncWithHttpInfo(businessPartnerNumber, profileId, requestBusinessPartnerNumber, requestProfileId, requestLanguagePreference, requestChannel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public PaymentMethodCollection PaymentMethodsGetPaymentMethods(string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			return PaymentMethodsGetPaymentMethodsAsyncWithHttpInfo(requestBusinessPartnerNumber, requestLanguagePreference, requestChannel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<PaymentMethodCollection> PaymentMethodsGetPaymentMethodsWithHttpInfo(string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			return PaymentMethodsGetPaymentMethodsAsyncWithHttpInfo(requestBusinessPartnerNumber, requestLanguagePreference, requestChannel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public List<PaymentMethodInformation> PaymentMethodsGetPaymentMethodsDummy(string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			return PaymentMethodsGetPaymentMethodsDummyAsyncWithHttpInfo(requestBusinessPartnerNumber, requestLanguagePreference, requestChannel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<List<PaymentMethodInformation>> PaymentMethodsGetPaymentMethodsDummyWithHttpInfo(string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			return PaymentMethodsGetPaymentMethodsDummyAsyncWithHttpInfo(requestBusinessPartnerNumber, requestLanguagePreference, requestChannel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public StoredPaymentMethodInformation PaymentMethodsGetRecurringPaymentMethods(string requestAccountNumber = null, string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			return PaymentMethodsGetRecurringPaymentMethodsAsyncWithHttpInfo(requestAccountNumber, requestBusinessPartnerNumber, requestLanguagePreference, requestChannel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<StoredPaymentMethodInformation> PaymentMethodsGetRecurringPaymentMethodsWithHttpInfo(string requestAccountNumber = null, string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			return PaymentMethodsGetRecurringPaymentMethodsAsyncWithHttpInfo(requestAccountNumber, requestBusinessPartnerNumber, requestLanguagePreference, requestChannel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult PaymentMethodsSetupAutoPayBankAccount(SetupAutoPayBankAccountRequest request)
		{
			return PaymentMethodsSetupAutoPayBankAccountAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> PaymentMethodsSetupAutoPayBankAccountWithHttpInfo(SetupAutoPayBankAccountRequest request)
		{
			return PaymentMethodsSetupAutoPayBankAccountAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult PaymentMethodsSetupAutoPayCard(SetupAutoPayCreditCardRequest request)
		{
			return PaymentMethodsSetupAutoPayCardAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> PaymentMethodsSetupAutoPayCardWithHttpInfo(SetupAutoPayCreditCardRequest request)
		{
			return PaymentMethodsSetupAutoPayCardAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult PaymentMethodsSetupAutoPayDummy(SetupAutoPayRequest request)
		{
			return PaymentMethodsSetupAutoPayDummyAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> PaymentMethodsSetupAutoPayDummyWithHttpInfo(SetupAutoPayRequest request)
		{
			return PaymentMethodsSetupAutoPayDummyAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult PaymentMethodsUpdateBankAccount(UpdateBankProfileRequest request)
		{
			return PaymentMethodsUpdateBankAccountAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> PaymentMethodsUpdateBankAccountWithHttpInfo(UpdateBankProfileRequest request)
		{
			return PaymentMethodsUpdateBankAccountAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult PaymentMethodsUpdateCard(UpdateCardProfileRequest request)
		{
			return PaymentMethodsUpdateCardAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> PaymentMethodsUpdateCardWithHttpInfo(UpdateCardProfileRequest request)
		{
			return PaymentMethodsUpdateCardAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<CreatePaymentMethodInformation> PaymentMethodsAddBankAccountAsync(AddBankRequest request)
		{
			ApiResponse<CreatePaymentMethodInformation> localVarResponse = await PaymentMethodsAddBankAccountAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<CreatePaymentMethodInformation>> PaymentMethodsAddBankAccountAsyncWithHttpInfo(AddBankRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling PaymentMethodsApi->PaymentMethodsAddBankAccount");

			return await this.Configuration.ApiClient.CallApiAsync<CreatePaymentMethodInformation>(this, "PaymentMethodsAddBankAccount", Method.POST, "./api/PaymentMethods/AddBankAccount",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<CreatePaymentMethodInformation> PaymentMethodsAddCardAsync(AddCardRequest request)
		{
			ApiResponse<CreatePaymentMethodInformation> localVarResponse = await PaymentMethodsAddCardAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<CreatePaymentMethodInformation>> PaymentMethodsAddCardAsyncWithHttpInfo(AddCardRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling PaymentMethodsApi->PaymentMethodsAddCard");

			return await this.Configuration.ApiClient.CallApiAsync<CreatePaymentMethodInformation>(this, "PaymentMethodsAddCard", Method.POST, "./api/PaymentMethods/AddCard",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> PaymentMethodsCancelRecurringPaymentAsync(CancelRecurringPaymentRequest request)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await PaymentMethodsCancelRecurringPaymentAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> PaymentMethodsCancelRecurringPaymentAsyncWithHttpInfo(CancelRecurringPaymentRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling PaymentMethodsApi->PaymentMethodsCancelRecurringPayment");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "PaymentMethodsCancelRecurringPayment", Method.POST, "./api/PaymentMethods/CancelRecurringPayment",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> PaymentMethodsDeletePaymentMethodAsync(string businessPartnerNumber, string profileId, string requestBusinessPartnerNumber = null, string requestProfileId = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await PaymentMethodsDeletePaymentMethodAsyncWithHttpInfo(businessPartnerNumber, profileId, requestBusinessPartnerNumber, requestProfileId, requestLanguagePreference, requestChannel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> PaymentMethodsDeletePaymentMethodAsyncWithHttpInfo(string businessPartnerNumber, string profileId, string requestBusinessPartnerNumber = null, string requestProfileId = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			// verify the required parameter 'businessPartnerNumber' is set
			if (businessPartnerNumber == null)
				throw new ApiException(400, "Missing required parameter 'businessPartnerNumber' when calling PaymentMethodsApi->PaymentMethodsDeletePaymentMethod");
			// verify the required parameter 'profileId' is set
			if (profileId == null)
				throw new ApiException(400, "Missing required parameter 'profileId' when calling PaymentMethodsApi->PaymentMethodsDeletePaymentMethod");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "PaymentMethodsDeletePaymentMethod", Method.GET, "./api/PaymentMethods/DeletePaymentMethod",
				null, new Dictionary<String, Object> { { "businessPartnerNumber", businessPartnerNumber }, { "profileId", profileId }, { "requestBusinessPartnerNumber", requestBusinessPartnerNumber }, { "requestProfileId", requestProfileId }, { "requestLanguagePreference", requestLanguagePreference }, { "requestChannel", requestChannel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<PaymentMethodCollection> PaymentMethodsGetPaymentMethodsAsync(string requestBusinessPartnerNumber, string requestLanguagePreference = null, string requestChannel = null)
		{
			ApiResponse<PaymentMethodCollection> localVarResponse = await PaymentMethodsGetPaymentMethodsAsyncWithHttpInfo(requestBusinessPartnerNumber, requestLanguagePreference, requestChannel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<PaymentMethodCollection>> PaymentMethodsGetPaymentMethodsAsyncWithHttpInfo(string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			return await this.Configuration.ApiClient.CallApiAsync<PaymentMethodCollection>(this, "PaymentMethodsGetPaymentMethods", Method.GET, "./api/PaymentMethods/GetPaymentMethods",
				null, new Dictionary<String, Object> { { "requestBusinessPartnerNumber", requestBusinessPartnerNumber }, { "requestLanguagePreference", requestLanguagePreference }, { "requestChannel", requestChannel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<List<PaymentMethodInformation>> PaymentMethodsGetPaymentMethodsDummyAsync(string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			ApiResponse<List<PaymentMethodInformation>> localVarResponse = await PaymentMethodsGetPaymentMethodsDummyAsyncWithHttpInfo(requestBusinessPartnerNumber, requestLanguagePreference, requestChannel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<List<PaymentMethodInformation>>> PaymentMethodsGetPaymentMethodsDummyAsyncWithHttpInfo(string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			return await this.Configuration.ApiClient.CallApiAsync<List<PaymentMethodInformation>>(this, "PaymentMethodsGetPaymentMethodsDummy", Method.GET, "./api/PaymentMethods/GetPaymentMethodsDummy",
				null, new Dictionary<String, Object> { { "requestBusinessPartnerNumber", requestBusinessPartnerNumber }, { "requestLanguagePreference", requestLanguagePreference }, { "requestChannel", requestChannel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<StoredPaymentMethodInformation> PaymentMethodsGetRecurringPaymentMethodsAsync(string requestAccountNumber = null, string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			ApiResponse<StoredPaymentMethodInformation> localVarResponse = await PaymentMethodsGetRecurringPaymentMethodsAsyncWithHttpInfo(requestAccountNumber, requestBusinessPartnerNumber, requestLanguagePreference, requestChannel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<StoredPaymentMethodInformation>> PaymentMethodsGetRecurringPaymentMethodsAsyncWithHttpInfo(string requestAccountNumber = null, string requestBusinessPartnerNumber = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			return await this.Configuration.ApiClient.CallApiAsync<StoredPaymentMethodInformation>(this, "PaymentMethodsGetRecurringPaymentMethods", Method.GET, "./api/PaymentMethods/GetRecurringPaymentMethods",
				null, new Dictionary<String, Object> { { "requestAccountNumber", requestAccountNumber }, { "requestBusinessPartnerNumber", requestBusinessPartnerNumber }, { "requestLanguagePreference", requestLanguagePreference }, { "requestChannel", requestChannel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> PaymentMethodsSetupAutoPayBankAccountAsync(SetupAutoPayBankAccountRequest request)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await PaymentMethodsSetupAutoPayBankAccountAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> PaymentMethodsSetupAutoPayBankAccountAsyncWithHttpInfo(SetupAutoPayBankAccountRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling PaymentMethodsApi->PaymentMethodsSetupAutoPayBankAccount");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "PaymentMethodsSetupAutoPayBankAccount", Method.POST, "./api/PaymentMethods/SetupAutoPayBankAccount",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> PaymentMethodsSetupAutoPayCardAsync(SetupAutoPayCreditCardRequest request)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await PaymentMethodsSetupAutoPayCardAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> PaymentMethodsSetupAutoPayCardAsyncWithHttpInfo(SetupAutoPayCreditCardRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling PaymentMethodsApi->PaymentMethodsSetupAutoPayCard");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "PaymentMethodsSetupAutoPayCard", Method.POST, "./api/PaymentMethods/SetupAutoPayCard",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> PaymentMethodsSetupAutoPayDummyAsync(SetupAutoPayRequest request)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await PaymentMethodsSetupAutoPayDummyAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> PaymentMethodsSetupAutoPayDummyAsyncWithHttpInfo(SetupAutoPayRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling PaymentMethodsApi->PaymentMethodsSetupAutoPayDummy");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "PaymentMethodsSetupAutoPayDummy", Method.POST, "./api/PaymentMethods/SetupAutoPayDummy",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> PaymentMethodsUpdateBankAccountAsync(UpdateBankProfileRequest request)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await PaymentMethodsUpdateBankAccountAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> PaymentMethodsUpdateBankAccountAsyncWithHttpInfo(UpdateBankProfileRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling PaymentMethodsApi->PaymentMethodsUpdateBankAccount");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "PaymentMethodsUpdateBankAccount", Method.POST, "./api/PaymentMethods/UpdateBankAccount",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> PaymentMethodsUpdateCardAsync(UpdateCardProfileRequest request)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await PaymentMethodsUpdateCardAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> PaymentMethodsUpdateCardAsyncWithHttpInfo(UpdateCardProfileRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling PaymentMethodsApi->PaymentMethodsUpdateCard");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "PaymentMethodsUpdateCard", Method.POST, "./api/PaymentMethods/UpdateCard",
				null, null, request).ConfigureAwait(false);
		}
	}
}
