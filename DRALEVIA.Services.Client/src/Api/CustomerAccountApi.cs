using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using RestSharp.Portable;

namespace DRALEVIA.Services.Client.Api
{
	/// <summary>
	/// Client for the CustomerAccount endpoints (./api/CustomerAccount/..., see ApiClient.CallApiAsync&lt;T&gt;).
	/// </summary>
	public class CustomerAccountApi : ApiAccessor, ICustomerAccountApi
	{
		public CustomerAccountApi()
			: this((Configuration)null)
		{
		}

		public CustomerAccountApi(string basePath)
			: base(basePath)
		{
		}

		public CustomerAccountApi(Configuration configuration)
			: base(configuration)
		{
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public bool? CustomerAccountCheck()
		{
			return CustomerAccountCheckAsyncWithHttpInfo().GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<bool?> CustomerAccountCheckWithHttpInfo()
		{
			return CustomerAccountCheckAsyncWithHttpInfo().GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public CreateAccountRequest CustomerAccountCreateAccount(CreateAccountRequest request)
		{
			return CustomerAccountCreateAccountAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<CreateAccountRequest> CustomerAccountCreateAccountWithHttpInfo(CreateAccountRequest request)
		{
			return CustomerAccountCreateAccountAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public double? CustomerAccountGetAccountBalance(string requestAccountNumber = default(string), int? requestInvoices = default(int?), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			return CustomerAccountGetAccountBalanceAsyncWithHttpInfo(requestAccountNumber, requestInvoices, requestLanguagePreference, requestChannel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<double?> CustomerAccountGetAccountBalanceWithHttpInfo(string requestAccountNumber = default(string), int? requestInvoices = default(int?), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			return CustomerAccountGetAccountBalanceAsyncWithHttpInfo(requestAccountNumber, requestInvoices, requestLanguagePreference, requestChannel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public double? CustomerAccountGetAccountBalance_0(string account, int? invoices)
		{
			return CustomerAccountGetAccountBalance_0AsyncWithHttpInfo(account, invoices).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<double?> CustomerAccountGetAccountBalance_0WithHttpInfo(string account, int? invoices)
		{
			return CustomerAccountGetAccountBalance_0AsyncWithHttpInfo(account, invoices).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public List<AccountData> CustomerAccountGetAccounts(string requestBusinessPartnerNumber = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			return CustomerAccountGetAccountsAsyncWithHttpInfo(requestBusinessPartnerNumber, requestLanguagePreference, requestChannel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<List<AccountData>> CustomerAccountGetAccountsWithHttpInfo(string requestBusinessPartnerNumber = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			return CustomerAccountGetAccountsAsyncWithHttpInfo(requestBusinessPartnerNumber, requestLanguagePreference, requestChannel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public IsValidAccountDRALEVIAResult CustomerAccountVerifyAccount(string accountNumber)
		{
			return CustomerAccountVerifyAccountAsyncWithHttpInfo(accountNumber).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<IsValidAccountDRALEVIAResult> CustomerAccountVerifyAccountWithHttpInfo(string accountNumber)
		{
			return CustomerAccountVerifyAccountAsyncWithHttpInfo(accountNumber).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult CustomerAccountVerifySecurityQuestions(ValidateCustomerSecurityQuestions request)
		{
			return CustomerAccountVerifySecurityQuestionsAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> CustomerAccountVerifySecurityQuestionsWithHttpInfo(ValidateCustomerSecurityQuestions request)
		{
			return CustomerAccountVerifySecurityQuestionsAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<bool?> CustomerAccountCheckAsync()
		{
			ApiResponse<bool?> localVarResponse = await CustomerAccountCheckAsyncWithHttpInfo();
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<bool?>> CustomerAccountCheckAsyncWithHttpInfo()
		{
			return await this.Configuration.ApiClient.CallApiAsync<bool?>(this, "CustomerAccountCheck", Method.GET, "./api/CustomerAccount/Check",
				null, null, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<CreateAccountRequest> CustomerAccountCreateAccountAsync(CreateAccountRequest request)
		{
			ApiResponse<CreateAccountRequest> localVarResponse = await CustomerAccountCreateAccountAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<CreateAccountRequest>> CustomerAccountCreateAccountAsyncWithHttpInfo(CreateAccountRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling CustomerAccountApi->CustomerAccountCreateAccount");

			return await this.Configuration.ApiClient.CallApiAsync<CreateAccountRequest>(this, "CustomerAccountCreateAccount", Method.POST, "./api/CustomerAccount/CreateAccount",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<double?> CustomerAccountGetAccountBalanceAsync(string requestAccountNumber = default(string), int? requestInvoices = default(int?), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			ApiResponse<double?> localVarResponse = await CustomerAccountGetAccountBalanceAsyncWithHttpInfo(requestAccountNumber, requestInvoices, requestLanguagePreference, requestChannel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<double?>> CustomerAccountGetAccountBalanceAsyncWithHttpInfo(string requestAccountNumber = default(string), int? requestInvoices = default(int?), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			return await this.Configuration.ApiClient.CallApiAsync<double?>(this, "CustomerAccountGetAccountBalance", Method.GET, "./api/CustomerAccount/GetAccountBalance",
				null, new Dictionary<String, Object> { { "requestAccountNumber", requestAccountNumber }, { "requestInvoices", requestInvoices }, { "requestLanguagePreference", requestLanguagePreference }, { "requestChannel", requestChannel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<double?> CustomerAccountGetAccountBalance_0Async(string account, int? invoices)
		{
			ApiResponse<double?> localVarResponse = await CustomerAccountGetAccountBalance_0AsyncWithHttpInfo(account, invoices);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<double?>> CustomerAccountGetAccountBalance_0AsyncWithHttpInfo(string account, int? invoices)
		{
			// verify the required parameter 'account' is set
			if (account == null)
				throw new ApiException(400, "Missing required parameter 'account' when calling CustomerAccountApi->CustomerAccountGetAccountBalance_0");
			// verify the required parameter 'invoices' is set
			if (invoices == null)
				throw new ApiException(400, "Missing required parameter 'invoices' when calling CustomerAccountApi->CustomerAccountGetAccountBalance_0");

			return await this.Configuration.ApiClient.CallApiAsync<double?>(this, "CustomerAccountGetAccountBalance_0", Method.GET, "./api/CustomerAccount/GetAccountBalance_0",
				null, new Dictionary<String, Object> { { "account", account }, { "invoices", invoices } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<List<AccountData>> CustomerAccountGetAccountsAsync(string requestBusinessPartnerNumber = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			ApiResponse<List<AccountData>> localVarResponse = await CustomerAccountGetAccountsAsyncWithHttpInfo(requestBusinessPartnerNumber, requestLanguagePreference, requestChannel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<List<AccountData>>> CustomerAccountGetAccountsAsyncWithHttpInfo(string requestBusinessPartnerNumber = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			return await this.Configuration.ApiClient.CallApiAsync<List<AccountData>>(this, "CustomerAccountGetAccounts", Method.GET, "./api/CustomerAccount/GetAccounts",
				null, new Dictionary<String, Object> { { "requestBusinessPartnerNumber", requestBusinessPartnerNumber }, { "requestLanguagePreference", requestLanguagePreference }, { "requestChannel", requestChannel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<IsValidAccountDRALEVIAResult> CustomerAccountVerifyAccountAsync(string accountNumber)
		{
			ApiResponse<IsValidAccountDRALEVIAResult> localVarResponse = await CustomerAccountVerifyAccountAsyncWithHttpInfo(accountNumber);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<IsValidAccountDRALEVIAResult>> CustomerAccountVerifyAccountAsyncWithHttpInfo(string accountNumber)
		{
			// verify the required parameter 'accountNumber' is set
			if (accountNumber == null)
				throw new ApiException(400, "Missing required parameter 'accountNumber' when calling CustomerAccountApi->CustomerAccountVerifyAccount");

			return await this.Configuration.ApiClient.CallApiAsync<IsValidAccountDRALEVIAResult>(this, "CustomerAccountVerifyAccount", Method.GET, "./api/CustomerAccount/VerifyAccount",
				null, new Dictionary<String, Object> { { "accountNumber", accountNumber } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> CustomerAccountVerifySecurityQuestionsAsync(ValidateCustomerSecurityQuestions request)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await CustomerAccountVerifySecurityQuestionsAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> CustomerAccountVerifySecurityQuestionsAsyncWithHttpInfo(ValidateCustomerSecurityQuestions request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling CustomerAccountApi->CustomerAccountVerifySecurityQuestions");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "CustomerAccountVerifySecurityQuestions", Method.POST, "./api/CustomerAccount/VerifySecurityQuestions",
				null, null, request).ConfigureAwait(false);
		}
	}
}
