/*
 * Wraps the ProfileAndSettings endpoints in typed C# calls, and every request goes out through
 * this.Configuration.ApiClient.CallApiAsync. Nine operations each come in four forms. The core
 * AsyncWithHttpInfo method builds the request, the Async method returns its Data, and two
 * synchronous methods block on the core method. CancelAMBStatus, DeleteCommunicationMessage and
 * SetAMBStatus POST a request object as the body, and the six others are GETs whose arguments go
 * in a name-to-value dictionary. Null checks that throw ApiException(400) before any request
 * appear only for the three POST bodies and for the GET arguments bp, ca and username.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using RestSharp.Portable;

namespace DRALEVIA.Services.Client.Api
{
	/// <summary>
	/// Client for the ProfileAndSettings endpoints (./api/ProfileAndSettings/..., see ApiClient.CallApiAsync&lt;T&gt;).
	/// </summary>
	public class ProfileAndSettingsApi : ApiAccessor, IProfileAndSettingsApi
	{
		/// <summary>
		/// The cast selects the Configuration overload, because a bare null would be ambiguous
		/// between the string and Configuration constructors and would not compile.
		/// </summary>
		public ProfileAndSettingsApi()
			: this((Configuration)null)
		{
		}

		/// <summary>
		/// Passes the base path string to ApiAccessor without any check in this class.
		/// </summary>
		public ProfileAndSettingsApi(string basePath)
			: base(basePath)
		{
		}

		/// <summary>
		/// Every method below reaches the server through this configuration's ApiClient, so it is
		/// the one shared dependency of all nine operations.
		/// </summary>
		public ProfileAndSettingsApi(Configuration configuration)
			: base(configuration)
		{
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult ProfileAndSettingsCancelAMBStatus(CancelAMBRequest request)
		{
			// Blocks until the core method completes and returns Data. A null request makes the
			// core method throw ApiException(400) before anything is sent, and GetResult rethrows
			// that exception itself rather than an AggregateException.
			return ProfileAndSettingsCancelAMBStatusAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> ProfileAndSettingsCancelAMBStatusWithHttpInfo(CancelAMBRequest request)
		{
			// Blocking form that keeps the whole ApiResponse instead of only Data.
			return ProfileAndSettingsCancelAMBStatusAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult ProfileAndSettingsDeleteCommunicationMessage(DeleteCommunicationMsgRequest request)
		{
			// Same pattern as CancelAMBStatus: the null check lives in the core method, and this
			// wrapper only blocks and unwraps Data.
			return ProfileAndSettingsDeleteCommunicationMessageAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> ProfileAndSettingsDeleteCommunicationMessageWithHttpInfo(DeleteCommunicationMsgRequest request)
		{
			// Returns the full ApiResponse from the blocking call.
			return ProfileAndSettingsDeleteCommunicationMessageAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public AverageMonthlyBillingResult ProfileAndSettingsGetAMBStatus(string bp, string ca)
		{
			// bp and ca have no defaults and are both required. If both are null, the core method
			// checks bp first, so the exception message names 'bp'; with bp set and ca null, it
			// names 'ca'.
			return ProfileAndSettingsGetAMBStatusAsyncWithHttpInfo(bp, ca).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<AverageMonthlyBillingResult> ProfileAndSettingsGetAMBStatusWithHttpInfo(string bp, string ca)
		{
			// Blocking form for GetAMBStatus that keeps the ApiResponse; the same two null checks
			// apply.
			return ProfileAndSettingsGetAMBStatusAsyncWithHttpInfo(bp, ca).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public List<UserCommunicationMessages> ProfileAndSettingsGetCommunicationMessages(string communicationServiceRequestBusinessPartnerNumber = null, string communicationServiceRequestUserBusinessPartnerNumber = null, string communicationServiceRequestContractAccountNumber = null, string communicationServiceRequestUserLevel = null, string communicationServiceRequestLanguagePreference = null, string communicationServiceRequestChannel = null)
		{
			// Six optional strings are forwarded by position. Since all are strings, a mismatch in
			// parameter order between this wrapper and the core method would compile and send
			// values under the wrong keys.
			return ProfileAndSettingsGetCommunicationMessagesAsyncWithHttpInfo(communicationServiceRequestBusinessPartnerNumber, communicationServiceRequestUserBusinessPartnerNumber, communicationServiceRequestContractAccountNumber, communicationServiceRequestUserLevel, communicationServiceRequestLanguagePreference, communicationServiceRequestChannel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<List<UserCommunicationMessages>> ProfileAndSettingsGetCommunicationMessagesWithHttpInfo(string communicationServiceRequestBusinessPartnerNumber = null, string communicationServiceRequestUserBusinessPartnerNumber = null, string communicationServiceRequestContractAccountNumber = null, string communicationServiceRequestUserLevel = null, string communicationServiceRequestLanguagePreference = null, string communicationServiceRequestChannel = null)
		{
			// Blocks on the same core method as ProfileAndSettingsGetCommunicationMessages and
			// returns the whole ApiResponse.
			return ProfileAndSettingsGetCommunicationMessagesAsyncWithHttpInfo(communicationServiceRequestBusinessPartnerNumber, communicationServiceRequestUserBusinessPartnerNumber, communicationServiceRequestContractAccountNumber, communicationServiceRequestUserLevel, communicationServiceRequestLanguagePreference, communicationServiceRequestChannel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public List<UserCommunicationMessages> ProfileAndSettingsGetEnergyManagementAlerts(string communicationServiceRequestBusinessPartnerNumber = null, string communicationServiceRequestUserBusinessPartnerNumber = null, string communicationServiceRequestContractAccountNumber = null, string communicationServiceRequestUserLevel = null, string communicationServiceRequestLanguagePreference = null, string communicationServiceRequestChannel = null)
		{
			// Has the same signature as ProfileAndSettingsGetCommunicationMessages, and only the
			// operation name and path differ. Nothing shared ties the two parameter lists
			// together, so they have to be kept in step by hand.
			return ProfileAndSettingsGetEnergyManagementAlertsAsyncWithHttpInfo(communicationServiceRequestBusinessPartnerNumber, communicationServiceRequestUserBusinessPartnerNumber, communicationServiceRequestContractAccountNumber, communicationServiceRequestUserLevel, communicationServiceRequestLanguagePreference, communicationServiceRequestChannel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<List<UserCommunicationMessages>> ProfileAndSettingsGetEnergyManagementAlertsWithHttpInfo(string communicationServiceRequestBusinessPartnerNumber = null, string communicationServiceRequestUserBusinessPartnerNumber = null, string communicationServiceRequestContractAccountNumber = null, string communicationServiceRequestUserLevel = null, string communicationServiceRequestLanguagePreference = null, string communicationServiceRequestChannel = null)
		{
			// Returns the ApiResponse from the GetEnergyManagementAlerts core call.
			return ProfileAndSettingsGetEnergyManagementAlertsAsyncWithHttpInfo(communicationServiceRequestBusinessPartnerNumber, communicationServiceRequestUserBusinessPartnerNumber, communicationServiceRequestContractAccountNumber, communicationServiceRequestUserLevel, communicationServiceRequestLanguagePreference, communicationServiceRequestChannel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public GetSecurityQuestionResponse ProfileAndSettingsGetSecurityQuestion(string username)
		{
			// username is required. Only null is rejected, so an empty string passes the check and
			// is sent.
			return ProfileAndSettingsGetSecurityQuestionAsyncWithHttpInfo(username).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<GetSecurityQuestionResponse> ProfileAndSettingsGetSecurityQuestionWithHttpInfo(string username)
		{
			// Blocking form that keeps the ApiResponse; a null username still throws
			// ApiException(400) before any request.
			return ProfileAndSettingsGetSecurityQuestionAsyncWithHttpInfo(username).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult ProfileAndSettingsMarkMessageAsRead(string requestArchiveId = null, string requestArcDocId = null, string requestContactAccountNumber = null, string requestBusinessPartnerNumber = null, string requestLanguage = null, string requestUserLevel = null)
		{
			// All six arguments are optional and none is checked, so a call with every default
			// still reaches the server.
			return ProfileAndSettingsMarkMessageAsReadAsyncWithHttpInfo(requestArchiveId, requestArcDocId, requestContactAccountNumber, requestBusinessPartnerNumber, requestLanguage, requestUserLevel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> ProfileAndSettingsMarkMessageAsReadWithHttpInfo(string requestArchiveId = null, string requestArcDocId = null, string requestContactAccountNumber = null, string requestBusinessPartnerNumber = null, string requestLanguage = null, string requestUserLevel = null)
		{
			// Returns the full ApiResponse for MarkMessageAsRead.
			return ProfileAndSettingsMarkMessageAsReadAsyncWithHttpInfo(requestArchiveId, requestArcDocId, requestContactAccountNumber, requestBusinessPartnerNumber, requestLanguage, requestUserLevel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult ProfileAndSettingsSetAMBStatus(SetAMBStatusRequest request)
		{
			// Blocks on the SetAMBStatus core method; a null request throws ApiException(400)
			// there before any request is made.
			return ProfileAndSettingsSetAMBStatusAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> ProfileAndSettingsSetAMBStatusWithHttpInfo(SetAMBStatusRequest request)
		{
			// Returns the ApiResponse from SetAMBStatus.
			return ProfileAndSettingsSetAMBStatusAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public HttpStatusResult ProfileAndSettingsValidateSecurityQuestion(string requestSelectedQuestions = null, string requestAnswer = null, string requestUserName = null)
		{
			// Three optional strings with no null checks, forwarded by position to the core
			// method.
			return ProfileAndSettingsValidateSecurityQuestionAsyncWithHttpInfo(requestSelectedQuestions, requestAnswer, requestUserName).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<HttpStatusResult> ProfileAndSettingsValidateSecurityQuestionWithHttpInfo(string requestSelectedQuestions = null, string requestAnswer = null, string requestUserName = null)
		{
			// Returns the full ApiResponse from ValidateSecurityQuestion.
			return ProfileAndSettingsValidateSecurityQuestionAsyncWithHttpInfo(requestSelectedQuestions, requestAnswer, requestUserName).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> ProfileAndSettingsCancelAMBStatusAsync(CancelAMBRequest request)
		{
			// Awaits the core method and returns only its Data; exceptions from the null check or
			// from CallApiAsync pass through unchanged.
			ApiResponse<HttpStatusResult> localVarResponse = await ProfileAndSettingsCancelAMBStatusAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> ProfileAndSettingsCancelAMBStatusAsyncWithHttpInfo(CancelAMBRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling ProfileAndSettingsApi->ProfileAndSettingsCancelAMBStatus");

			// Uses POST with no dictionary and request as the body argument. A non-null request
			// with empty fields passes the check above unchanged.
			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "ProfileAndSettingsCancelAMBStatus", Method.POST, "./api/ProfileAndSettings/CancelAMBStatus",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> ProfileAndSettingsDeleteCommunicationMessageAsync(DeleteCommunicationMsgRequest request)
		{
			// Awaits the core method and unwraps Data; the null check happens inside the core
			// method, not here.
			ApiResponse<HttpStatusResult> localVarResponse = await ProfileAndSettingsDeleteCommunicationMessageAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> ProfileAndSettingsDeleteCommunicationMessageAsyncWithHttpInfo(DeleteCommunicationMsgRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling ProfileAndSettingsApi->ProfileAndSettingsDeleteCommunicationMessage");

			// Same body-only POST shape as CancelAMBStatus, differing in operation name and path.
			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "ProfileAndSettingsDeleteCommunicationMessage", Method.POST, "./api/ProfileAndSettings/DeleteCommunicationMessage",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<AverageMonthlyBillingResult> ProfileAndSettingsGetAMBStatusAsync(string bp, string ca)
		{
			// Both required arguments are checked inside the core method, so this wrapper needs no
			// checks of its own.
			ApiResponse<AverageMonthlyBillingResult> localVarResponse = await ProfileAndSettingsGetAMBStatusAsyncWithHttpInfo(bp, ca);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<AverageMonthlyBillingResult>> ProfileAndSettingsGetAMBStatusAsyncWithHttpInfo(string bp, string ca)
		{
			// verify the required parameter 'bp' is set
			if (bp == null)
				throw new ApiException(400, "Missing required parameter 'bp' when calling ProfileAndSettingsApi->ProfileAndSettingsGetAMBStatus");
			// verify the required parameter 'ca' is set
			if (ca == null)
				throw new ApiException(400, "Missing required parameter 'ca' when calling ProfileAndSettingsApi->ProfileAndSettingsGetAMBStatus");

			// By this point bp and ca are non-null, so the dictionary always has exactly two
			// non-null entries, "bp" and "ca". Empty strings are not rejected and are passed as
			// they are.
			return await this.Configuration.ApiClient.CallApiAsync<AverageMonthlyBillingResult>(this, "ProfileAndSettingsGetAMBStatus", Method.GET, "./api/ProfileAndSettings/GetAMBStatus",
				null, new Dictionary<String, Object> { { "bp", bp }, { "ca", ca } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<List<UserCommunicationMessages>> ProfileAndSettingsGetCommunicationMessagesAsync(string communicationServiceRequestBusinessPartnerNumber = null, string communicationServiceRequestUserBusinessPartnerNumber = null, string communicationServiceRequestContractAccountNumber = null, string communicationServiceRequestUserLevel = null, string communicationServiceRequestLanguagePreference = null, string communicationServiceRequestChannel = null)
		{
			// Awaits the core method and returns the list from Data.
			ApiResponse<List<UserCommunicationMessages>> localVarResponse = await ProfileAndSettingsGetCommunicationMessagesAsyncWithHttpInfo(communicationServiceRequestBusinessPartnerNumber, communicationServiceRequestUserBusinessPartnerNumber, communicationServiceRequestContractAccountNumber, communicationServiceRequestUserLevel, communicationServiceRequestLanguagePreference, communicationServiceRequestChannel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<List<UserCommunicationMessages>>> ProfileAndSettingsGetCommunicationMessagesAsyncWithHttpInfo(string communicationServiceRequestBusinessPartnerNumber = null, string communicationServiceRequestUserBusinessPartnerNumber = null, string communicationServiceRequestContractAccountNumber = null, string communicationServiceRequestUserLevel = null, string communicationServiceRequestLanguagePreference = null, string communicationServiceRequestChannel = null)
		{
			// The keys carry the full communicationServiceRequest prefix and are sent exactly as
			// written. A null argument is still added as an entry, and how CallApiAsync treats it
			// is decided there.
			return await this.Configuration.ApiClient.CallApiAsync<List<UserCommunicationMessages>>(this, "ProfileAndSettingsGetCommunicationMessages", Method.GET, "./api/ProfileAndSettings/GetCommunicationMessages",
				null, new Dictionary<String, Object> { { "communicationServiceRequestBusinessPartnerNumber", communicationServiceRequestBusinessPartnerNumber }, { "communicationServiceRequestUserBusinessPartnerNumber", communicationServiceRequestUserBusinessPartnerNumber }, { "communicationServiceRequestContractAccountNumber", communicationServiceRequestContractAccountNumber }, { "communicationServiceRequestUserLevel", communicationServiceRequestUserLevel }, { "communicationServiceRequestLanguagePreference", communicationServiceRequestLanguagePreference }, { "communicationServiceRequestChannel", communicationServiceRequestChannel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<List<UserCommunicationMessages>> ProfileAndSettingsGetEnergyManagementAlertsAsync(string communicationServiceRequestBusinessPartnerNumber = null, string communicationServiceRequestUserBusinessPartnerNumber = null, string communicationServiceRequestContractAccountNumber = null, string communicationServiceRequestUserLevel = null, string communicationServiceRequestLanguagePreference = null, string communicationServiceRequestChannel = null)
		{
			// Same unwrapping as GetCommunicationMessagesAsync, for the alerts operation.
			ApiResponse<List<UserCommunicationMessages>> localVarResponse = await ProfileAndSettingsGetEnergyManagementAlertsAsyncWithHttpInfo(communicationServiceRequestBusinessPartnerNumber, communicationServiceRequestUserBusinessPartnerNumber, communicationServiceRequestContractAccountNumber, communicationServiceRequestUserLevel, communicationServiceRequestLanguagePreference, communicationServiceRequestChannel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<List<UserCommunicationMessages>>> ProfileAndSettingsGetEnergyManagementAlertsAsyncWithHttpInfo(string communicationServiceRequestBusinessPartnerNumber = null, string communicationServiceRequestUserBusinessPartnerNumber = null, string communicationServiceRequestContractAccountNumber = null, string communicationServiceRequestUserLevel = null, string communicationServiceRequestLanguagePreference = null, string communicationServiceRequestChannel = null)
		{
			// Uses the same six keys as GetCommunicationMessages; only the operation name and the
			// path ./api/ProfileAndSettings/GetEnergyManagementAlerts differ.
			return await this.Configuration.ApiClient.CallApiAsync<List<UserCommunicationMessages>>(this, "ProfileAndSettingsGetEnergyManagementAlerts", Method.GET, "./api/ProfileAndSettings/GetEnergyManagementAlerts",
				null, new Dictionary<String, Object> { { "communicationServiceRequestBusinessPartnerNumber", communicationServiceRequestBusinessPartnerNumber }, { "communicationServiceRequestUserBusinessPartnerNumber", communicationServiceRequestUserBusinessPartnerNumber }, { "communicationServiceRequestContractAccountNumber", communicationServiceRequestContractAccountNumber }, { "communicationServiceRequestUserLevel", communicationServiceRequestUserLevel }, { "communicationServiceRequestLanguagePreference", communicationServiceRequestLanguagePreference }, { "communicationServiceRequestChannel", communicationServiceRequestChannel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<GetSecurityQuestionResponse> ProfileAndSettingsGetSecurityQuestionAsync(string username)
		{
			// Awaits the core call and unwraps Data; a null username throws before any request.
			ApiResponse<GetSecurityQuestionResponse> localVarResponse = await ProfileAndSettingsGetSecurityQuestionAsyncWithHttpInfo(username);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<GetSecurityQuestionResponse>> ProfileAndSettingsGetSecurityQuestionAsyncWithHttpInfo(string username)
		{
			// verify the required parameter 'username' is set
			if (username == null)
				throw new ApiException(400, "Missing required parameter 'username' when calling ProfileAndSettingsApi->ProfileAndSettingsGetSecurityQuestion");

			// The dictionary has the single key "username", whose value cannot be null here
			// because of the check above.
			return await this.Configuration.ApiClient.CallApiAsync<GetSecurityQuestionResponse>(this, "ProfileAndSettingsGetSecurityQuestion", Method.GET, "./api/ProfileAndSettings/GetSecurityQuestion",
				null, new Dictionary<String, Object> { { "username", username } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> ProfileAndSettingsMarkMessageAsReadAsync(string requestArchiveId = null, string requestArcDocId = null, string requestContactAccountNumber = null, string requestBusinessPartnerNumber = null, string requestLanguage = null, string requestUserLevel = null)
		{
			// Awaits the core method and returns the HttpStatusResult from Data.
			ApiResponse<HttpStatusResult> localVarResponse = await ProfileAndSettingsMarkMessageAsReadAsyncWithHttpInfo(requestArchiveId, requestArcDocId, requestContactAccountNumber, requestBusinessPartnerNumber, requestLanguage, requestUserLevel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> ProfileAndSettingsMarkMessageAsReadAsyncWithHttpInfo(string requestArchiveId = null, string requestArcDocId = null, string requestContactAccountNumber = null, string requestBusinessPartnerNumber = null, string requestLanguage = null, string requestUserLevel = null)
		{
			// The keys here are "requestContactAccountNumber" and "requestLanguage", unlike the
			// "LanguagePreference" spelling used elsewhere, and each is sent exactly as written.
			// Although it is a GET, the result type is HttpStatusResult, the same as the POST
			// operations.
			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "ProfileAndSettingsMarkMessageAsRead", Method.GET, "./api/ProfileAndSettings/MarkMessageAsRead",
				null, new Dictionary<String, Object> { { "requestArchiveId", requestArchiveId }, { "requestArcDocId", requestArcDocId }, { "requestContactAccountNumber", requestContactAccountNumber }, { "requestBusinessPartnerNumber", requestBusinessPartnerNumber }, { "requestLanguage", requestLanguage }, { "requestUserLevel", requestUserLevel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> ProfileAndSettingsSetAMBStatusAsync(SetAMBStatusRequest request)
		{
			// Unwraps Data from the SetAMBStatus core call.
			ApiResponse<HttpStatusResult> localVarResponse = await ProfileAndSettingsSetAMBStatusAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> ProfileAndSettingsSetAMBStatusAsyncWithHttpInfo(SetAMBStatusRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling ProfileAndSettingsApi->ProfileAndSettingsSetAMBStatus");

			// The third body-only POST in this class: no dictionary, with request as the body
			// argument and only null rejected.
			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "ProfileAndSettingsSetAMBStatus", Method.POST, "./api/ProfileAndSettings/SetAMBStatus",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> ProfileAndSettingsValidateSecurityQuestionAsync(string requestSelectedQuestions = null, string requestAnswer = null, string requestUserName = null)
		{
			// Awaits the core method and returns Data; no argument is checked on the way.
			ApiResponse<HttpStatusResult> localVarResponse = await ProfileAndSettingsValidateSecurityQuestionAsyncWithHttpInfo(requestSelectedQuestions, requestAnswer, requestUserName);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> ProfileAndSettingsValidateSecurityQuestionAsyncWithHttpInfo(string requestSelectedQuestions = null, string requestAnswer = null, string requestUserName = null)
		{
			// All three arguments, including requestAnswer, go into the same dictionary as the
			// other GET arguments, and none is checked for null before the call.
			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "ProfileAndSettingsValidateSecurityQuestion", Method.GET, "./api/ProfileAndSettings/ValidateSecurityQuestion",
				null, new Dictionary<String, Object> { { "requestSelectedQuestions", requestSelectedQuestions }, { "requestAnswer", requestAnswer }, { "requestUserName", requestUserName } }, null).ConfigureAwait(false);
		}
	}
}
