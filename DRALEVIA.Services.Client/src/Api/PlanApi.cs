/*
 * Wraps the Plan endpoints of the service in typed C# calls, and every request goes out through
 * this.Configuration.ApiClient.CallApiAsync. Each of the six operations comes in four forms. The
 * core AsyncWithHttpInfo method builds the request. The Async method awaits it and returns only
 * Data. The plain and WithHttpInfo methods block on the core method. Five operations are GETs that
 * put their optional arguments into a name-to-value dictionary; the sixth, KypRenewal, POSTs a
 * request object as the body after rejecting null with ApiException(400). Every method reads the
 * Configuration held by the ApiAccessor base class, and nothing here requires calls in any order.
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
	/// Client for the Plan endpoints (./api/Plan/..., see ApiClient.CallApiAsync&lt;T&gt;).
	/// </summary>
	public class PlanApi : ApiAccessor, IPlanApi
	{
		/// <summary>
		/// The cast selects the Configuration overload, because a bare null literal would be
		/// ambiguous between the string and Configuration constructors and would not compile. What
		/// ApiAccessor does with the null configuration is decided there, not here.
		/// </summary>
		public PlanApi()
			: this((Configuration)null)
		{
		}

		/// <summary>
		/// Hands the base path string straight to ApiAccessor; no check, trimming or null test
		/// happens in this class.
		/// </summary>
		public PlanApi(string basePath)
			: base(basePath)
		{
		}

		/// <summary>
		/// Takes a ready Configuration whose ApiClient every method in this class calls, so
		/// replacing it changes the transport for all six operations at once.
		/// </summary>
		public PlanApi(Configuration configuration)
			: base(configuration)
		{
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public GetConnectDateResult PlanGetConnectDates(string requestEsId = null, string requestIntent = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			// Blocks the calling thread until the core async method finishes.
			// GetAwaiter().GetResult() rethrows an ApiException as itself rather than wrapped in
			// an AggregateException, so callers can catch it directly. Only Data is returned and
			// the rest of the ApiResponse is dropped.
			return PlanGetConnectDatesAsyncWithHttpInfo(requestEsId, requestIntent, requestLanguagePreference, requestChannel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<GetConnectDateResult> PlanGetConnectDatesWithHttpInfo(string requestEsId = null, string requestIntent = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			// Same blocking call as PlanGetConnectDates, but it returns the whole ApiResponse for
			// callers that need more than Data.
			return PlanGetConnectDatesAsyncWithHttpInfo(requestEsId, requestIntent, requestLanguagePreference, requestChannel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public GetKypEligibilityResult PlanGetKypEligibility(string requestBusinessPartnerNumber = null, string requestEsiId = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			// Calls the core method directly rather than PlanGetKypEligibilityAsync, so the
			// blocked thread waits only on a task whose own await uses ConfigureAwait(false) and
			// does not need to resume on the caller's context.
			return PlanGetKypEligibilityAsyncWithHttpInfo(requestBusinessPartnerNumber, requestEsiId, requestLanguagePreference, requestChannel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<GetKypEligibilityResult> PlanGetKypEligibilityWithHttpInfo(string requestBusinessPartnerNumber = null, string requestEsiId = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			// Blocking form that keeps the full ApiResponse; an ApiException from the core method
			// surfaces unwrapped.
			return PlanGetKypEligibilityAsyncWithHttpInfo(requestBusinessPartnerNumber, requestEsiId, requestLanguagePreference, requestChannel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public Product PlanGetKypProductOffer(string requestBusinessPartnerNumber = null, string requestEsiid = null, string requestPlanId = null, string requestIntent = null, string requestDwellingType = null, string requestCustomerClassification = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			// The eight optional strings are forwarded by position in the core method's parameter
			// order. Because all of them are strings, reordering one signature without the other
			// would compile and silently send values under the wrong names.
			return PlanGetKypProductOfferAsyncWithHttpInfo(requestBusinessPartnerNumber, requestEsiid, requestPlanId, requestIntent, requestDwellingType, requestCustomerClassification, requestLanguagePreference, requestChannel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<Product> PlanGetKypProductOfferWithHttpInfo(string requestBusinessPartnerNumber = null, string requestEsiid = null, string requestPlanId = null, string requestIntent = null, string requestDwellingType = null, string requestCustomerClassification = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			// Same positional forwarding as PlanGetKypProductOffer, returning the ApiResponse
			// rather than Data.
			return PlanGetKypProductOfferAsyncWithHttpInfo(requestBusinessPartnerNumber, requestEsiid, requestPlanId, requestIntent, requestDwellingType, requestCustomerClassification, requestLanguagePreference, requestChannel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public PlansAndProducts PlanGetPlansAndProducts(string requestBusinessPartnerNumber = null, string requestAccountNumber = null, string requestEsiid = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			// Blocks on the core GetPlansAndProducts call and returns Data. All five arguments
			// default to null and none is checked.
			return PlanGetPlansAndProductsAsyncWithHttpInfo(requestBusinessPartnerNumber, requestAccountNumber, requestEsiid, requestLanguagePreference, requestChannel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<PlansAndProducts> PlanGetPlansAndProductsWithHttpInfo(string requestBusinessPartnerNumber = null, string requestAccountNumber = null, string requestEsiid = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			return PlanGetPlansAndProductsAsyncWithHttpInfo(requestBusinessPartnerNumber, requestAccountNumber, requestEsiid, requestLanguagePreference, requestChannel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public RenewalPlan PlanGetRenewalPlan(string requestBusinessPartnerNumber = null, string requestAccountNumber = null, string requestEsiid = null, bool? requestIsContractSpecific = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			// requestIsContractSpecific is the only non-string argument in this class; left at its
			// default it travels as null, like the string arguments.
			return PlanGetRenewalPlanAsyncWithHttpInfo(requestBusinessPartnerNumber, requestAccountNumber, requestEsiid, requestIsContractSpecific, requestLanguagePreference, requestChannel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<RenewalPlan> PlanGetRenewalPlanWithHttpInfo(string requestBusinessPartnerNumber = null, string requestAccountNumber = null, string requestEsiid = null, bool? requestIsContractSpecific = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			return PlanGetRenewalPlanAsyncWithHttpInfo(requestBusinessPartnerNumber, requestAccountNumber, requestEsiid, requestIsContractSpecific, requestLanguagePreference, requestChannel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ServiceContractResult PlanKypRenewal(KypRenewalRequest request)
		{
			// A null request is not caught here. The core method throws ApiException(400) before
			// any request is made, and GetResult rethrows it to the caller.
			return PlanKypRenewalAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<ServiceContractResult> PlanKypRenewalWithHttpInfo(KypRenewalRequest request)
		{
			return PlanKypRenewalAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<GetConnectDateResult> PlanGetConnectDatesAsync(string requestEsId = null, string requestIntent = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			// Awaits without ConfigureAwait, so this method resumes on the caller's captured
			// context, then unwraps Data; an ApiException from the core method propagates
			// unchanged.
			ApiResponse<GetConnectDateResult> localVarResponse = await PlanGetConnectDatesAsyncWithHttpInfo(requestEsId, requestIntent, requestLanguagePreference, requestChannel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<GetConnectDateResult>> PlanGetConnectDatesAsyncWithHttpInfo(string requestEsId = null, string requestIntent = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			// Builds a GET to ./api/Plan/GetConnectDates. The dictionary key strings, not the C#
			// parameter names, are what CallApiAsync receives, so renaming a parameter is harmless
			// but changing a key is not. Every argument is added even when null; whether null
			// entries reach the request is left to CallApiAsync.
			return await this.Configuration.ApiClient.CallApiAsync<GetConnectDateResult>(this, "PlanGetConnectDates", Method.GET, "./api/Plan/GetConnectDates",
				null, new Dictionary<String, Object> { { "requestEsId", requestEsId }, { "requestIntent", requestIntent }, { "requestLanguagePreference", requestLanguagePreference }, { "requestChannel", requestChannel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<GetKypEligibilityResult> PlanGetKypEligibilityAsync(string requestBusinessPartnerNumber = null, string requestEsiId = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			ApiResponse<GetKypEligibilityResult> localVarResponse = await PlanGetKypEligibilityAsyncWithHttpInfo(requestBusinessPartnerNumber, requestEsiId, requestLanguagePreference, requestChannel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<GetKypEligibilityResult>> PlanGetKypEligibilityAsyncWithHttpInfo(string requestBusinessPartnerNumber = null, string requestEsiId = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			// The key here is "requestEsiId", while GetConnectDates uses "requestEsId" and the
			// other Plan GETs use "requestEsiid". Each method sends its own spelling exactly as
			// written, so keys should not be copied from one method to another.
			return await this.Configuration.ApiClient.CallApiAsync<GetKypEligibilityResult>(this, "PlanGetKypEligibility", Method.GET, "./api/Plan/GetKypEligibility",
				null, new Dictionary<String, Object> { { "requestBusinessPartnerNumber", requestBusinessPartnerNumber }, { "requestEsiId", requestEsiId }, { "requestLanguagePreference", requestLanguagePreference }, { "requestChannel", requestChannel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<Product> PlanGetKypProductOfferAsync(string requestBusinessPartnerNumber = null, string requestEsiid = null, string requestPlanId = null, string requestIntent = null, string requestDwellingType = null, string requestCustomerClassification = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			ApiResponse<Product> localVarResponse = await PlanGetKypProductOfferAsyncWithHttpInfo(requestBusinessPartnerNumber, requestEsiid, requestPlanId, requestIntent, requestDwellingType, requestCustomerClassification, requestLanguagePreference, requestChannel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<Product>> PlanGetKypProductOfferAsyncWithHttpInfo(string requestBusinessPartnerNumber = null, string requestEsiid = null, string requestPlanId = null, string requestIntent = null, string requestDwellingType = null, string requestCustomerClassification = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			// The collection initializer calls Dictionary.Add for each pair. Adding a key that
			// already appears in the list would throw ArgumentException when the method runs,
			// before any request is sent.
			return await this.Configuration.ApiClient.CallApiAsync<Product>(this, "PlanGetKypProductOffer", Method.GET, "./api/Plan/GetKypProductOffer",
				null, new Dictionary<String, Object> { { "requestBusinessPartnerNumber", requestBusinessPartnerNumber }, { "requestEsiid", requestEsiid }, { "requestPlanId", requestPlanId }, { "requestIntent", requestIntent }, { "requestDwellingType", requestDwellingType }, { "requestCustomerClassification", requestCustomerClassification }, { "requestLanguagePreference", requestLanguagePreference }, { "requestChannel", requestChannel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<PlansAndProducts> PlanGetPlansAndProductsAsync(string requestBusinessPartnerNumber = null, string requestAccountNumber = null, string requestEsiid = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			ApiResponse<PlansAndProducts> localVarResponse = await PlanGetPlansAndProductsAsyncWithHttpInfo(requestBusinessPartnerNumber, requestAccountNumber, requestEsiid, requestLanguagePreference, requestChannel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<PlansAndProducts>> PlanGetPlansAndProductsAsyncWithHttpInfo(string requestBusinessPartnerNumber = null, string requestAccountNumber = null, string requestEsiid = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			// Five keys, sent in the same shape as the other Plan GETs: the argument before the
			// dictionary is null and there is no body.
			return await this.Configuration.ApiClient.CallApiAsync<PlansAndProducts>(this, "PlanGetPlansAndProducts", Method.GET, "./api/Plan/GetPlansAndProducts",
				null, new Dictionary<String, Object> { { "requestBusinessPartnerNumber", requestBusinessPartnerNumber }, { "requestAccountNumber", requestAccountNumber }, { "requestEsiid", requestEsiid }, { "requestLanguagePreference", requestLanguagePreference }, { "requestChannel", requestChannel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<RenewalPlan> PlanGetRenewalPlanAsync(string requestBusinessPartnerNumber = null, string requestAccountNumber = null, string requestEsiid = null, bool? requestIsContractSpecific = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			ApiResponse<RenewalPlan> localVarResponse = await PlanGetRenewalPlanAsyncWithHttpInfo(requestBusinessPartnerNumber, requestAccountNumber, requestEsiid, requestIsContractSpecific, requestLanguagePreference, requestChannel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<RenewalPlan>> PlanGetRenewalPlanAsyncWithHttpInfo(string requestBusinessPartnerNumber = null, string requestAccountNumber = null, string requestEsiid = null, bool? requestIsContractSpecific = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			// requestIsContractSpecific is boxed into object, so null stays null and true or false
			// becomes a boxed bool. The text form it takes in the request is decided by
			// CallApiAsync.
			return await this.Configuration.ApiClient.CallApiAsync<RenewalPlan>(this, "PlanGetRenewalPlan", Method.GET, "./api/Plan/GetRenewalPlan",
				null, new Dictionary<String, Object> { { "requestBusinessPartnerNumber", requestBusinessPartnerNumber }, { "requestAccountNumber", requestAccountNumber }, { "requestEsiid", requestEsiid }, { "requestIsContractSpecific", requestIsContractSpecific }, { "requestLanguagePreference", requestLanguagePreference }, { "requestChannel", requestChannel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ServiceContractResult> PlanKypRenewalAsync(KypRenewalRequest request)
		{
			ApiResponse<ServiceContractResult> localVarResponse = await PlanKypRenewalAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<ServiceContractResult>> PlanKypRenewalAsyncWithHttpInfo(KypRenewalRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling PlanApi->PlanKypRenewal");

			// The only POST in this class: no dictionary is passed, and request goes as the body
			// argument. Only null is rejected above, so a request object with empty or default
			// fields is passed through unchanged.
			return await this.Configuration.ApiClient.CallApiAsync<ServiceContractResult>(this, "PlanKypRenewal", Method.POST, "./api/Plan/KypRenewal",
				null, null, request).ConfigureAwait(false);
		}
	}
}
