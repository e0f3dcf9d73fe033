using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using RestSharp.Portable;

namespace DRALEVIA.Services.Client.Api
{
	/// <summary>
	/// Client for the Customer endpoints (./api/Customer/..., see ApiClient.CallApiAsync&lt;T&gt;).
	/// </summary>
	public class CustomerApi : ApiAccessor, ICustomerApi
	{
		public CustomerApi()
			: this((Configuration)null)
		{
		}

		public CustomerApi(string basePath)
			: base(basePath)
		{
		}

		public CustomerApi(Configuration configuration)
			: base(configuration)
		{
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public IHttpStatusResult CustomerAccountAlreadyExist(string classfication, string bp)
		{
			return CustomerAccountAlreadyExistAsyncWithHttpInfo(classfication, bp).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<IHttpStatusResult> CustomerAccountAlreadyExistWithHttpInfo(string classfication, string bp)
		{
			return CustomerAccountAlreadyExistAsyncWithHttpInfo(classfication, bp).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult CustomerChangeDefaultAccount(ChangeDefaultAccountRequest request)
		{
			return CustomerChangeDefaultAccountAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> CustomerChangeDefaultAccountWithHttpInfo(ChangeDefaultAccountRequest request)
		{
			return CustomerChangeDefaultAccountAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult CustomerChangePassword(ChangePasswordRequest request)
		{
			return CustomerChangePasswordAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> CustomerChangePasswordWithHttpInfo(ChangePasswordRequest request)
		{
			return CustomerChangePasswordAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult CustomerCheckUserName(string userName)
		{
			return CustomerCheckUserNameAsyncWithHttpInfo(userName).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> CustomerCheckUserNameWithHttpInfo(string userName)
		{
			return CustomerCheckUserNameAsyncWithHttpInfo(userName).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult CustomerCreateOnlineAccount(CreateOnlineAccountRequest request)
		{
			return CustomerCreateOnlineAccountAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> CustomerCreateOnlineAccountWithHttpInfo(CreateOnlineAccountRequest request)
		{
			return CustomerCreateOnlineAccountAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public BusinessPartnerIdentity CustomerCreateUserProfile(CreateUserProfileRequest userProfile)
		{
			return CustomerCreateUserProfileAsyncWithHttpInfo(userProfile).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<BusinessPartnerIdentity> CustomerCreateUserProfileWithHttpInfo(CreateUserProfileRequest userProfile)
		{
			return CustomerCreateUserProfileAsyncWithHttpInfo(userProfile).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public CustomerData CustomerGet(string bp)
		{
			return CustomerGetAsyncWithHttpInfo(bp).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<CustomerData> CustomerGetWithHttpInfo(string bp)
		{
			return CustomerGetAsyncWithHttpInfo(bp).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public CustomerData CustomerGet(string bp, string loginId)
		{
			return CustomerGetAsyncWithHttpInfo(bp, loginId).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<CustomerData> CustomerGetWithHttpInfo(string bp, string loginId)
		{
			return CustomerGetAsyncWithHttpInfo(bp, loginId).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public List<ESaverDetails> CustomerGetESaverIsu(string busineesPartnerNumber, string contactAccountNumber)
		{
			return CustomerGetESaverIsuAsyncWithHttpInfo(busineesPartnerNumber, contactAccountNumber).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<List<ESaverDetails>> CustomerGetESaverIsuWithHttpInfo(string busineesPartnerNumber, string contactAccountNumber)
		{
			return CustomerGetESaverIsuAsyncWithHttpInfo(busineesPartnerNumber, contactAccountNumber).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public string CustomerGetEmailAddress(string bp)
		{
			return CustomerGetEmailAddressAsyncWithHttpInfo(bp).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<string> CustomerGetEmailAddressWithHttpInfo(string bp)
		{
			return CustomerGetEmailAddressAsyncWithHttpInfo(bp).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public string CustomerGetEmailAddress(string bp, string username)
		{
			return CustomerGetEmailAddressAsyncWithHttpInfo(bp, username).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<string> CustomerGetEmailAddressWithHttpInfo(string bp, string username)
		{
			return CustomerGetEmailAddressAsyncWithHttpInfo(bp, username).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public UserProfile CustomerGetOnlineAccount(string bp)
		{
			return CustomerGetOnlineAccountAsyncWithHttpInfo(bp).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<UserProfile> CustomerGetOnlineAccountWithHttpInfo(string bp)
		{
			return CustomerGetOnlineAccountAsyncWithHttpInfo(bp).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public BusinessPartnerInformation CustomerGetPartnerDetailsByContractAccount(string ca)
		{
			return CustomerGetPartnerDetailsByContractAccountAsyncWithHttpInfo(ca).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<BusinessPartnerInformation> CustomerGetPartnerDetailsByContractAccountWithHttpInfo(string ca)
		{
			return CustomerGetPartnerDetailsByContractAccountAsyncWithHttpInfo(ca).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public string CustomerGetUserBP(string userName)
		{
			return CustomerGetUserBPAsyncWithHttpInfo(userName).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<string> CustomerGetUserBPWithHttpInfo(string userName)
		{
			return CustomerGetUserBPAsyncWithHttpInfo(userName).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public string CustomerGetUsernameByEmail(string emailAddress)
		{
			return CustomerGetUsernameByEmailAsyncWithHttpInfo(emailAddress).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<string> CustomerGetUsernameByEmailWithHttpInfo(string emailAddress)
		{
			return CustomerGetUsernameByEmailAsyncWithHttpInfo(emailAddress).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public UserProfile CustomerGetUserProfile(string bp)
		{
			return CustomerGetUserProfileAsyncWithHttpInfo(bp).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<UserProfile> CustomerGetUserProfileWithHttpInfo(string bp)
		{
			return CustomerGetUserProfileAsyncWithHttpInfo(bp).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult CustomerRecoverUsername(RecoverUsernameRequest request)
		{
			return CustomerRecoverUsernameAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> CustomerRecoverUsernameWithHttpInfo(RecoverUsernameRequest request)
		{
			return CustomerRecoverUsernameAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult CustomerResetPassword(ResetPasswordRequest request)
		{
			return CustomerResetPasswordAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> CustomerResetPasswordWithHttpInfo(ResetPasswordRequest request)
		{
			return CustomerResetPasswordAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult CustomerUpdateCustomerContactData(UpdateCustomerContactDataRequest request)
		{
			return CustomerUpdateCustomerContactDataAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> CustomerUpdateCustomerContactDataWithHttpInfo(UpdateCustomerContactDataRequest request)
		{
			return CustomerUpdateCustomerContactDataAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult CustomerUpdateCustomerEmailAddress(UpdateCustomerEmailAddressRequest request)
		{
			return CustomerUpdateCustomerEmailAddressAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> CustomerUpdateCustomerEmailAddressWithHttpInfo(UpdateCustomerEmailAddressRequest request)
		{
			return CustomerUpdateCustomerEmailAddressAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult CustomerUpdateCustomerSecurityQuestion(UpdateCustomerSecurityQuestionRequest request)
		{
			return CustomerUpdateCustomerSecurityQuestionAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> CustomerUpdateCustomerSecurityQuestionWithHttpInfo(UpdateCustomerSecurityQuestionRequest request)
		{
			return CustomerUpdateCustomerSecurityQuestionAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult CustomerUpdateMailingAddress(UpdateMailingAddressRequest request)
		{
			return CustomerUpdateMailingAddressAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> CustomerUpdateMailingAddressWithHttpInfo(UpdateMailingAddressRequest request)
		{
			return CustomerUpdateMailingAddressAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<IHttpStatusResult> CustomerAccountAlreadyExistAsync(string classfication, string bp)
		{
			ApiResponse<IHttpStatusResult> localVarResponse = await CustomerAccountAlreadyExistAsyncWithHttpInfo(classfication, bp);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<IHttpStatusResult>> CustomerAccountAlreadyExistAsyncWithHttpInfo(string classfication, string bp)
		{
			// verify the required parameter 'classfication' is set
			if (classfication == null)
				throw new ApiException(400, "Missing required parameter 'classfication' when calling CustomerApi->CustomerAccountAlreadyExist");
			// verify the required parameter 'bp' is set
			if (bp == null)
				throw new ApiException(400, "Missing required parameter 'bp' when calling CustomerApi->CustomerAccountAlreadyExist");

			var localVarResponse = await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "CustomerAccountAlreadyExist", Method.GET, "./api/Customer/AccountAlreadyExist",
				null, new Dictionary<String, Object> { { "classfication", classfication }, { "bp", bp } }, null).ConfigureAwait(false);
			return new ApiResponse<IHttpStatusResult>(localVarResponse.StatusCode, localVarResponse.Headers, localVarResponse.Data);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> CustomerChangeDefaultAccountAsync(ChangeDefaultAccountRequest request)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await CustomerChangeDefaultAccountAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> CustomerChangeDefaultAccountAsyncWithHttpInfo(ChangeDefaultAccountRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling CustomerApi->CustomerChangeDefaultAccount");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "CustomerChangeDefaultAccount", Method.POST, "./api/Customer/ChangeDefaultAccount",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> CustomerChangePasswordAsync(ChangePasswordRequest request)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await CustomerChangePasswordAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> CustomerChangePasswordAsyncWithHttpInfo(ChangePasswordRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling CustomerApi->CustomerChangePassword");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "CustomerChangePassword", Method.POST, "./api/Customer/ChangePassword",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> CustomerCheckUserNameAsync(string userName)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await CustomerCheckUserNameAsyncWithHttpInfo(userName);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> CustomerCheckUserNameAsyncWithHttpInfo(string userName)
		{
			// verify the required parameter 'userName' is set
			if (userName == null)
				throw new ApiException(400, "Missing required parameter 'userName' when calling CustomerApi->CustomerCheckUserName");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "CustomerCheckUserName", Method.GET, "./api/Customer/CheckUserName",
				null, new Dictionary<String, Object> { { "userName", userName } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> CustomerCreateOnlineAccountAsync(CreateOnlineAccountRequest request)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await CustomerCreateOnlineAccountAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> CustomerCreateOnlineAccountAsyncWithHttpInfo(CreateOnlineAccountRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling CustomerApi->CustomerCreateOnlineAccount");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "CustomerCreateOnlineAccount", Method.POST, "./api/Customer/CreateOnlineAccount",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<BusinessPartnerIdentity> CustomerCreateUserProfileAsync(CreateUserProfileRequest userProfile)
		{
			ApiResponse<BusinessPartnerIdentity> localVarResponse = await CustomerCreateUserProfileAsyncWithHttpInfo(userProfile);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<BusinessPartnerIdentity>> CustomerCreateUserProfileAsyncWithHttpInfo(CreateUserProfileRequest userProfile)
		{
			// verify the required parameter 'userProfile' is set
			if (userProfile == null)
				throw new ApiException(400, "Missing required parameter 'userProfile' when calling CustomerApi->CustomerCreateUserProfile");

			return await this.Configuration.ApiClient.CallApiAsync<BusinessPartnerIdentity>(this, "CustomerCreateUserProfile", Method.POST, "./api/Customer/CreateUserProfile",
				null, null, userProfile).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<CustomerData> CustomerGetAsync(string bp)
		{
			ApiResponse<CustomerData> localVarResponse = await CustomerGetAsyncWithHttpInfo(bp);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<CustomerData>> CustomerGetAsyncWithHttpInfo(string bp)
		{
			// verify the required parameter 'bp' is set
			if (bp == null)
				throw new ApiException(400, "Missing required parameter 'bp' when calling CustomerApi->CustomerGet");

			return await this.Configuration.ApiClient.CallApiAsync<CustomerData>(this, "CustomerGet", Method.GET, "./api/Customer/Get",
				null, new Dictionary<String, Object> { { "bp", bp } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<CustomerData> CustomerGetAsync(string bp, string loginId)
		{
			ApiResponse<CustomerData> localVarResponse = await CustomerGetAsyncWithHttpInfo(bp, loginId);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<CustomerData>> CustomerGetAsyncWithHttpInfo(string bp, string loginId)
		{
			// verify the required parameter 'bp' is set
			if (bp == null)
				throw new ApiException(400, "Missing required parameter 'bp' when calling CustomerApi->CustomerGet");
			// verify the required parameter 'loginId' is set
			if (loginId == null)
				throw new ApiException(400, "Missing required parameter 'loginId' when calling CustomerApi->CustomerGet");

			return await this.Configuration.ApiClient.CallApiAsync<CustomerData>(this, "CustomerGet", Method.GET, "./api/Customer/Get",
				null, new Dictionary<String, Object> { { "bp", bp }, { "loginId", loginId } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<List<ESaverDetails>> CustomerGetESaverIsuAsync(string busineesPartnerNumber, string contactAccountNumber)
		{
			ApiResponse<List<ESaverDetails>> localVarResponse = await CustomerGetESaverIsuAsyncWithHttpInfo(busineesPartnerNumber, contactAccountNumber);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<List<ESaverDetails>>> CustomerGetESaverIsuAsyncWithHttpInfo(string busineesPartnerNumber, string contactAccountNumber)
		{
			// verify the required parameter 'busineesPartnerNumber' is set
			if (busineesPartnerNumber == null)
				throw new ApiException(400, "Missing required parameter 'busineesPartnerNumber' when calling CustomerApi->CustomerGetESaverIsu");
			// verify the required parameter 'contactAccountNumber' is set
			if (contactAccountNumber == null)
				throw new ApiException(400, "Missing required parameter 'contactAccountNumber' when calling CustomerApi->CustomerGetESaverIsu");

			return await this.Configuration.ApiClient.CallApiAsync<List<ESaverDetails>>(this, "CustomerGetESaverIsu", Method.GET, "./api/Customer/GetESaverIsu",
				null, new Dictionary<String, Object> { { "busineesPartnerNumber", busineesPartnerNumber }, { "contactAccountNumber", contactAccountNumber } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<string> CustomerGetEmailAddressAsync(string bp)
		{
			ApiResponse<string> localVarResponse = await CustomerGetEmailAddressAsyncWithHttpInfo(bp);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<string>> CustomerGetEmailAddressAsyncWithHttpInfo(string bp)
		{
			// verify the required parameter 'bp' is set
			if (bp == null)
				throw new ApiException(400, "Missing required parameter 'bp' when calling CustomerApi->CustomerGetEmailAddress");

			return await this.Configuration.ApiClient.CallApiAsync<string>(this, "CustomerGetEmailAddress", Method.GET, "./api/Customer/GetEmailAddress",
				null, new Dictionary<String, Object> { { "bp", bp } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<string> CustomerGetEmailAddressAsync(string bp, string username)
		{
			ApiResponse<string> localVarResponse = await CustomerGetEmailAddressAsyncWithHttpInfo(bp, username);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<string>> CustomerGetEmailAddressAsyncWithHttpInfo(string bp, string username)
		{
			// verify the required parameter 'bp' is set
			if (bp == null)
				throw new ApiException(400, "Missing required parameter 'bp' when calling CustomerApi->CustomerGetEmailAddress");
			// verify the required parameter 'username' is set
			if (username == null)
				throw new ApiException(400, "Missing required parameter 'username' when calling CustomerApi->CustomerGetEmailAddress");

			return await this.Configuration.ApiClient.CallApiAsync<string>(this, "CustomerGetEmailAddress", Method.GET, "./api/Customer/GetEmailAddress",
				null, new Dictionary<String, Object> { { "bp", bp }, { "username", username } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<UserProfile> CustomerGetOnlineAccountAsync(string bp)
		{
			ApiResponse<UserProfile> localVarResponse = await CustomerGetOnlineAccountAsyncWithHttpInfo(bp);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<UserProfile>> CustomerGetOnlineAccountAsyncWithHttpInfo(string bp)
		{
			// verify the required parameter 'bp' is set
			if (bp == null)
				throw new ApiException(400, "Missing required parameter 'bp' when calling CustomerApi->CustomerGetOnlineAccount");

			return await this.Configuration.ApiClient.CallApiAsync<UserProfile>(this, "CustomerGetOnlineAccount", Method.GET, "./api/Customer/GetOnlineAccount",
				null, new Dictionary<String, Object> { { "bp", bp } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<BusinessPartnerInformation> CustomerGetPartnerDetailsByContractAccountAsync(string ca)
		{
			ApiResponse<BusinessPartnerInformation> localVarResponse = await CustomerGetPartnerDetailsByContractAccountAsyncWithHttpInfo(ca);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<BusinessPartnerInformation>> CustomerGetPartnerDetailsByContractAccountAsyncWithHttpInfo(string ca)
		{
			// verify the required parameter 'ca' is set
			if (ca == null)
				throw new ApiException(400, "Missing required parameter 'ca' when calling CustomerApi->CustomerGetPartnerDetailsByContractAccount");

			return await this.Configuration.ApiClient.CallApiAsync<BusinessPartnerInformation>(this, "CustomerGetPartnerDetailsByContractAccount", Method.GET, "./api/Customer/GetPartnerDetailsByContractAccount",
				null, new Dictionary<String, Object> { { "ca", ca } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<string> CustomerGetUserBPAsync(string userName)
		{
			ApiResponse<string> localVarResponse = await CustomerGetUserBPAsyncWithHttpInfo(userName);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<string>> CustomerGetUserBPAsyncWithHttpInfo(string userName)
		{
			// verify the required parameter 'userName' is set
			if (userName == null)
				throw new ApiException(400, "Missing required parameter 'userName' when calling CustomerApi->CustomerGetUserBP");

			return await this.Configuration.ApiClient.CallApiAsync<string>(this, "CustomerGetUserBP", Method.GET, "./api/Customer/GetUserBP",
				null, new Dictionary<String, Object> { { "userName", userName } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<string> GetUsernameByEmailAsync(string emailAddress)
		{
			ApiResponse<string> localVarResponse = await CustomerGetUsernameByEmailAsyncWithHttpInfo(emailAddress);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<string>> CustomerGetUsernameByEmailAsyncWithHttpInfo(string emailAddress)
		{
			// verify the required parameter 'emailAddress' is set
			if (emailAddress == null)
				throw new ApiException(400, "Missing required parameter 'emailAddress' when calling CustomerApi->CustomerGetUsernameByEmail");

			return await this.Configuration.ApiClient.CallApiAsync<string>(this, "CustomerGetUsernameByEmail", Method.GET, "./api/Customer/GetUsernameByEmail",
				null, new Dictionary<String, Object> { { "emailAddress", emailAddress } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<UserProfile> CustomerGetUserProfileAsync(string bp)
		{
			ApiResponse<UserProfile> localVarResponse = await CustomerGetUserProfileAsyncWithHttpInfo(bp);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<UserProfile>> CustomerGetUserProfileAsyncWithHttpInfo(string bp)
		{
			// verify the required parameter 'bp' is set
			if (bp == null)
				throw new ApiException(400, "Missing required parameter 'bp' when calling CustomerApi->CustomerGetUserProfile");

			return await this.Configuration.ApiClient.CallApiAsync<UserProfile>(this, "CustomerGetUserProfile", Method.GET, "./api/Customer/GetUserProfile",
				null, new Dictionary<String, Object> { { "bp", bp } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> CustomerRecoverUsernameAsync(RecoverUsernameRequest request)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await CustomerRecoverUsernameAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> CustomerRecoverUsernameAsyncWithHttpInfo(RecoverUsernameRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling CustomerApi->CustomerRecoverUsername");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "CustomerRecoverUsername", Method.POST, "./api/Customer/RecoverUsername",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> CustomerResetPasswordAsync(ResetPasswordRequest request)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await CustomerResetPasswordAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> CustomerResetPasswordAsyncWithHttpInfo(ResetPasswordRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling CustomerApi->CustomerResetPassword");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "CustomerResetPassword", Method.POST, "./api/Customer/ResetPassword",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> CustomerUpdateCustomerContactDataAsync(UpdateCustomerContactDataRequest request)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await CustomerUpdateCustomerContactDataAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> CustomerUpdateCustomerContactDataAsyncWithHttpInfo(UpdateCustomerContactDataRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling CustomerApi->CustomerUpdateCustomerContactData");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "CustomerUpdateCustomerContactData", Method.POST, "./api/Customer/UpdateCustomerContactData",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> CustomerUpdateCustomerEmailAddressAsync(UpdateCustomerEmailAddressRequest request)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await CustomerUpdateCustomerEmailAddressAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> CustomerUpdateCustomerEmailAddressAsyncWithHttpInfo(UpdateCustomerEmailAddressRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling CustomerApi->CustomerUpdateCustomerEmailAddress");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "CustomerUpdateCustomerEmailAddress", Method.POST, "./api/Customer/UpdateCustomerEmailAddress",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> CustomerUpdateCustomerSecurityQuestionAsync(UpdateCustomerSecurityQuestionRequest request)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await CustomerUpdateCustomerSecurityQuestionAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> CustomerUpdateCustomerSecurityQuestionAsyncWithHttpInfo(UpdateCustomerSecurityQuestionRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling CustomerApi->CustomerUpdateCustomerSecurityQuestion");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "CustomerUpdateCustomerSecurityQuestion", Method.POST, "./api/Customer/UpdateCustomerSecurityQuestion",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> CustomerUpdateMailingAddressAsync(UpdateMailingAddressRequest request)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await CustomerUpdateMailingAddressAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> CustomerUpdateMailingAddressAsyncWithHttpInfo(UpdateMailingAddressRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling CustomerApi->CustomerUpdateMailingAddress");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "CustomerUpdateMailingAddress", Method.POST, "./api/Customer/UpdateMailingAddress",
				null, null, request).ConfigureAwait(false);
		}
	}
}
