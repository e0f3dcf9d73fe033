/*
 * Exposes the Consumption endpoints in up to three layers per endpoint. An AsyncWithHttpInfo
 * method builds the call and awaits ApiClient.CallApiAsync, an Async method awaits that and keeps
 * only Data, and blocking sync methods run the same AsyncWithHttpInfo task to completion with
 * GetAwaiter().GetResult(). Every request goes through this.Configuration.ApiClient, so all calls
 * share whatever Configuration the constructor chain set up. Most endpoints are GETs whose
 * arguments travel in a query dictionary. ConsumptionGetUsage is the only one that posts a request
 * object as the body, and the only one that rejects a null argument before sending. The
 * SizzleSavings and ProductSavings endpoints have only async forms.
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
	/// Client for the Consumption endpoints (./api/Consumption/..., see ApiClient.CallApiAsync&lt;T&gt;).
	/// </summary>
	public class ConsumptionApi : ApiAccessor, IConsumptionApi
	{
		/// <summary>
		/// Chains to the Configuration overload through an explicit cast, because a bare null would
		/// be ambiguous between the string and Configuration constructors and would not compile.
		/// </summary>
		public ConsumptionApi()
			: this((Configuration)null)
		{
		}

		/// <summary>
		/// Hands basePath to the ApiAccessor base. Each method below passes CallApiAsync only a
		/// relative ./api/Consumption/... path.
		/// </summary>
		public ConsumptionApi(string basePath)
			: base(basePath)
		{
		}

		/// <summary>
		/// Keeps the given Configuration through ApiAccessor. Each method below reads
		/// this.Configuration.ApiClient when it is called, not when the object is built.
		/// </summary>
		public ConsumptionApi(Configuration configuration)
			: base(configuration)
		{
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public BillComparisonResult ConsumptionGetBillingPeriodComparison(string requestAccountNumber = default(string), string requestEsiId = default(string), DateTime? requestFirstBillingDate = default(DateTime?), DateTime? requestOtherBillingDate = default(DateTime?), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// Blocks until the async call finishes. GetAwaiter().GetResult() rethrows the original
			// exception, such as an ApiException, rather than wrapping it in an AggregateException
			// as .Result would.
			return ConsumptionGetBillingPeriodComparisonAsyncWithHttpInfo(requestAccountNumber, requestEsiId, requestFirstBillingDate, requestOtherBillingDate, requestLanguagePreference, requestChannel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<BillComparisonResult> ConsumptionGetBillingPeriodComparisonWithHttpInfo(string requestAccountNumber = default(string), string requestEsiId = default(string), DateTime? requestFirstBillingDate = default(DateTime?), DateTime? requestOtherBillingDate = default(DateTime?), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// Takes the same blocking path as the method above but returns the whole ApiResponse
			// instead of only Data. Each call to either sync form makes its own CallApiAsync call;
			// nothing is reused between calls.
			return ConsumptionGetBillingPeriodComparisonAsyncWithHttpInfo(requestAccountNumber, requestEsiId, requestFirstBillingDate, requestOtherBillingDate, requestLanguagePreference, requestChannel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public List<BillingPeriodItem> ConsumptionGetBillingPeriods(string requestAccountNumber = default(string), string requestEsiId = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// requestAccountNumber and requestEsiId default to null and nothing here checks them,
			// so the request goes out with whatever the caller passed, including nulls.
			return ConsumptionGetBillingPeriodsAsyncWithHttpInfo(requestAccountNumber, requestEsiId, requestLanguagePreference, requestChannel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<List<BillingPeriodItem>> ConsumptionGetBillingPeriodsWithHttpInfo(string requestAccountNumber = default(string), string requestEsiId = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// Returns the ApiResponse that wraps the billing-period list; the list itself is its
			// Data, which the sync method above unwraps.
			return ConsumptionGetBillingPeriodsAsyncWithHttpInfo(requestAccountNumber, requestEsiId, requestLanguagePreference, requestChannel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public CustomerPreferencesMobileResponse ConsumptionGetCustomerPreferencesMobile(string requestBusinessPartnerNumber = default(string), string requestContractAccountNumber = default(string), string requestEsiId = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// Blocking form of the preferences read. Its task comes from the AsyncWithHttpInfo
			// method, so the query keys are the ones built there, not anything decided here.
			return ConsumptionGetCustomerPreferencesMobileAsyncWithHttpInfo(requestBusinessPartnerNumber, requestContractAccountNumber, requestEsiId, requestLanguagePreference, requestChannel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<CustomerPreferencesMobileResponse> ConsumptionGetCustomerPreferencesMobileWithHttpInfo(string requestBusinessPartnerNumber = default(string), string requestContractAccountNumber = default(string), string requestEsiId = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// Every sync and async wrapper forwards its arguments to AsyncWithHttpInfo by
			// position. Adding, removing or reordering a parameter therefore means changing the
			// AsyncWithHttpInfo method and all of its wrappers together.
			return ConsumptionGetCustomerPreferencesMobileAsyncWithHttpInfo(requestBusinessPartnerNumber, requestContractAccountNumber, requestEsiId, requestLanguagePreference, requestChannel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public UsageForecastInfo ConsumptionGetForecastUsage(string requestUsername = default(string), string requestPersonPartnerNumber = default(string), string requestAccountNumber = default(string), string requestEsiId = default(string))
		{
			// The order requestUsername, requestPersonPartnerNumber, requestAccountNumber,
			// requestEsiId must match the AsyncWithHttpInfo signature. All four are strings, so
			// swapping two would still compile and would send each value under the other's query
			// key.
			return ConsumptionGetForecastUsageAsyncWithHttpInfo(requestUsername, requestPersonPartnerNumber, requestAccountNumber, requestEsiId).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<UsageForecastInfo> ConsumptionGetForecastUsageWithHttpInfo(string requestUsername = default(string), string requestPersonPartnerNumber = default(string), string requestAccountNumber = default(string), string requestEsiId = default(string))
		{
			// Full-response blocking form of the forecast read; it holds no state between calls.
			return ConsumptionGetForecastUsageAsyncWithHttpInfo(requestUsername, requestPersonPartnerNumber, requestAccountNumber, requestEsiId).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public DSM3ConsumptionResult ConsumptionGetHomeComparison(string requestEsiId = default(string), string requestAccountNumber = default(string), string requestHeatingType = default(string), string requestHouseAge = default(string), string requestHouseSquareFootage = default(string), string requestHouseType = default(string), string requestHvacAge = default(string), string requestPersonCount = default(string), string requestRefridgeratorCount = default(string), string requestPoolCount = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// All twelve parameters are strings with null defaults, so an argument shifted by one
			// position would still compile and send a value under the wrong query key.
			return ConsumptionGetHomeComparisonAsyncWithHttpInfo(requestEsiId, requestAccountNumber, requestHeatingType, requestHouseAge, requestHouseSquareFootage, requestHouseType, requestHvacAge, requestPersonCount, requestRefridgeratorCount, requestPoolCount, requestLanguagePreference, requestChannel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<DSM3ConsumptionResult> ConsumptionGetHomeComparisonWithHttpInfo(string requestEsiId = default(string), string requestAccountNumber = default(string), string requestHeatingType = default(string), string requestHouseAge = default(string), string requestHouseSquareFootage = default(string), string requestHouseType = default(string), string requestHvacAge = default(string), string requestPersonCount = default(string), string requestRefridgeratorCount = default(string), string requestPoolCount = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// Blocking full-response form. The house attributes, such as requestHouseAge and
			// requestPersonCount, are typed as strings, so this client does no numeric validation
			// on them.
			return ConsumptionGetHomeComparisonAsyncWithHttpInfo(requestEsiId, requestAccountNumber, requestHeatingType, requestHouseAge, requestHouseSquareFootage, requestHouseType, requestHvacAge, requestPersonCount, requestRefridgeratorCount, requestPoolCount, requestLanguagePreference, requestChannel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public List<LineItem> ConsumptionGetLineItemDetails()
		{
			// Takes no arguments; the AsyncWithHttpInfo method it runs passes null for both the
			// query dictionary and the body.
			return ConsumptionGetLineItemDetailsAsyncWithHttpInfo().GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<List<LineItem>> ConsumptionGetLineItemDetailsWithHttpInfo()
		{
			// Returns the raw ApiResponse for the line-item list and blocks in the same way as the
			// other sync forms.
			return ConsumptionGetLineItemDetailsAsyncWithHttpInfo().GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public DateTime? ConsumptionGetMaxDateWithUsageData(string requestEsiId = default(string), string requestAccountNumber = default(string))
		{
			// Data is a nullable DateTime, so null is a possible result and callers must handle it
			// before using the date.
			return ConsumptionGetMaxDateWithUsageDataAsyncWithHttpInfo(requestEsiId, requestAccountNumber).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<DateTime?> ConsumptionGetMaxDateWithUsageDataWithHttpInfo(string requestEsiId = default(string), string requestAccountNumber = default(string))
		{
			// Blocking form that returns the whole ApiResponse around the nullable date.
			return ConsumptionGetMaxDateWithUsageDataAsyncWithHttpInfo(requestEsiId, requestAccountNumber).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public GetUsageInfoResponse ConsumptionGetUsage(GetUsageInfoRequest request)
		{
			// request has no default. On null, the AsyncWithHttpInfo method throws ApiException
			// with code 400 before any request is made, and GetResult rethrows that same exception
			// here.
			return ConsumptionGetUsageAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<GetUsageInfoResponse> ConsumptionGetUsageWithHttpInfo(GetUsageInfoRequest request)
		{
			// Full-response blocking form of the usage POST; a null request fails in the same way
			// as in the method above.
			return ConsumptionGetUsageAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public UsageBreakdownResult ConsumptionGetUsageBreakdown(string requestEsiId = default(string), string requestBPNumber = default(string), string requestAccountNumber = default(string), int? requestNumberOfBillingMonths = default(int?))
		{
			// requestNumberOfBillingMonths is an int? and is added to the query dictionary even
			// when null; what is sent for a null entry is up to CallApiAsync.
			return ConsumptionGetUsageBreakdownAsyncWithHttpInfo(requestEsiId, requestBPNumber, requestAccountNumber, requestNumberOfBillingMonths).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<UsageBreakdownResult> ConsumptionGetUsageBreakdownWithHttpInfo(string requestEsiId = default(string), string requestBPNumber = default(string), string requestAccountNumber = default(string), int? requestNumberOfBillingMonths = default(int?))
		{
			// Blocking full-response form of the usage breakdown; it forwards the four arguments
			// in the same order the AsyncWithHttpInfo signature declares them.
			return ConsumptionGetUsageBreakdownAsyncWithHttpInfo(requestEsiId, requestBPNumber, requestAccountNumber, requestNumberOfBillingMonths).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public SetCustomerPreferencesResult ConsumptionSetCustomerPreferencesMobile(string requestContractAccountNumber = default(string), string requestBusinessPartnerNumber = default(string), string requestEsiId = default(string), string requestEmailAddress = default(string), bool? requestBudgetAlert = default(bool?), string requestBudgetAlertAmount = default(string), bool? requestUsageAlert = default(bool?), string requestUsageAlertPercent = default(string), bool? requestEurReport = default(bool?), bool? requestPaymentDueAlert = default(bool?), string requestPaymentDueAlertRange = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// Although this sets preferences, the underlying call is a GET that carries thirteen
			// query values; four of them are bool? flags, and the rest are strings such as
			// requestBudgetAlertAmount and requestUsageAlertPercent.
			return ConsumptionSetCustomerPreferencesMobileAsyncWithHttpInfo(requestContractAccountNumber, requestBusinessPartnerNumber, requestEsiId, requestEmailAddress, requestBudgetAlert, requestBudgetAlertAmount, requestUsageAlert, requestUsageAlertPercent, requestEurReport, requestPaymentDueAlert, requestPaymentDueAlertRange, requestLanguagePreference, requestChannel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<SetCustomerPreferencesResult> ConsumptionSetCustomerPreferencesMobileWithHttpInfo(string requestContractAccountNumber = default(string), string requestBusinessPartnerNumber = default(string), string requestEsiId = default(string), string requestEmailAddress = default(string), bool? requestBudgetAlert = default(bool?), string requestBudgetAlertAmount = default(string), bool? requestUsageAlert = default(bool?), string requestUsageAlertPercent = default(string), bool? requestEurReport = default(bool?), bool? requestPaymentDueAlert = default(bool?), string requestPaymentDueAlertRange = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// In the Set methods requestContractAccountNumber comes before
			// requestBusinessPartnerNumber, the reverse of the Get preferences methods. Both are
			// strings, so positional callers must check which method they are calling.
			return ConsumptionSetCustomerPreferencesMobileAsyncWithHttpInfo(requestContractAccountNumber, requestBusinessPartnerNumber, requestEsiId, requestEmailAddress, requestBudgetAlert, requestBudgetAlertAmount, requestUsageAlert, requestUsageAlertPercent, requestEurReport, requestPaymentDueAlert, requestPaymentDueAlertRange, requestLanguagePreference, requestChannel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<BillComparisonResult> ConsumptionGetBillingPeriodComparisonAsync(string requestAccountNumber = default(string), string requestEsiId = default(string), DateTime? requestFirstBillingDate = default(DateTime?), DateTime? requestOtherBillingDate = default(DateTime?), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// Awaits without ConfigureAwait(false), so after the response arrives this method
			// resumes on the caller's captured context before returning Data.
			ApiResponse<BillComparisonResult> localVarResponse = await ConsumptionGetBillingPeriodComparisonAsyncWithHttpInfo(requestAccountNumber, requestEsiId, requestFirstBillingDate, requestOtherBillingDate, requestLanguagePreference, requestChannel);
			// Only Data is passed on; the rest of the ApiResponse is dropped.
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<BillComparisonResult>> ConsumptionGetBillingPeriodComparisonAsyncWithHttpInfo(string requestAccountNumber = default(string), string requestEsiId = default(string), DateTime? requestFirstBillingDate = default(DateTime?), DateTime? requestOtherBillingDate = default(DateTime?), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// requestFirstBillingDate and requestOtherBillingDate go into the dictionary as boxed
			// DateTime? values, and how they are formatted for the request is left to
			// CallApiAsync.
			return await this.Configuration.ApiClient.CallApiAsync<BillComparisonResult>(this, "ConsumptionGetBillingPeriodComparison", Method.GET, "./api/Consumption/GetBillingPeriodComparison",
				null, new Dictionary<String, Object> { { "requestAccountNumber", requestAccountNumber }, { "requestEsiId", requestEsiId }, { "requestFirstBillingDate", requestFirstBillingDate }, { "requestOtherBillingDate", requestOtherBillingDate }, { "requestLanguagePreference", requestLanguagePreference }, { "requestChannel", requestChannel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<List<BillingPeriodItem>> ConsumptionGetBillingPeriodsAsync(string requestAccountNumber = default(string), string requestEsiId = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// Unwraps Data from the WithHttpInfo result. There is no fallback to an empty list
			// here, so whatever Data holds is what the caller gets.
			ApiResponse<List<BillingPeriodItem>> localVarResponse = await ConsumptionGetBillingPeriodsAsyncWithHttpInfo(requestAccountNumber, requestEsiId, requestLanguagePreference, requestChannel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<List<BillingPeriodItem>>> ConsumptionGetBillingPeriodsAsyncWithHttpInfo(string requestAccountNumber = default(string), string requestEsiId = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// The four query keys use the same names as the parameters. The dictionary initializer
			// calls Add, so listing a key twice would throw ArgumentException as soon as the
			// dictionary is built.
			return await this.Configuration.ApiClient.CallApiAsync<List<BillingPeriodItem>>(this, "ConsumptionGetBillingPeriods", Method.GET, "./api/Consumption/GetBillingPeriods",
				null, new Dictionary<String, Object> { { "requestAccountNumber", requestAccountNumber }, { "requestEsiId", requestEsiId }, { "requestLanguagePreference", requestLanguagePreference }, { "requestChannel", requestChannel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<CustomerPreferencesMobileResponse> ConsumptionGetCustomerPreferencesMobileAsync(string requestBusinessPartnerNumber = default(string), string requestContractAccountNumber = default(string), string requestEsiId = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// The parameter order here is requestBusinessPartnerNumber,
			// requestContractAccountNumber, requestEsiId, requestLanguagePreference,
			// requestChannel, which is also the order of the query keys below.
			ApiResponse<CustomerPreferencesMobileResponse> localVarResponse = await ConsumptionGetCustomerPreferencesMobileAsyncWithHttpInfo(requestBusinessPartnerNumber, requestContractAccountNumber, requestEsiId, requestLanguagePreference, requestChannel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<CustomerPreferencesMobileResponse>> ConsumptionGetCustomerPreferencesMobileAsyncWithHttpInfo(string requestBusinessPartnerNumber = default(string), string requestContractAccountNumber = default(string), string requestEsiId = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// The second argument is the operation name that CallApiAsync receives next to the
			// path. Each method passes its own, so a copied method needs both the name and the
			// path changed.
			return await this.Configuration.ApiClient.CallApiAsync<CustomerPreferencesMobileResponse>(this, "ConsumptionGetCustomerPreferencesMobile", Method.GET, "./api/Consumption/GetCustomerPreferencesMobile",
				null, new Dictionary<String, Object> { { "requestBusinessPartnerNumber", requestBusinessPartnerNumber }, { "requestContractAccountNumber", requestContractAccountNumber }, { "requestEsiId", requestEsiId }, { "requestLanguagePreference", requestLanguagePreference }, { "requestChannel", requestChannel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<UsageForecastInfo> ConsumptionGetForecastUsageAsync(string requestUsername = default(string), string requestPersonPartnerNumber = default(string), string requestAccountNumber = default(string), string requestEsiId = default(string))
		{
			// Awaits the forecast call and returns only its Data.
			ApiResponse<UsageForecastInfo> localVarResponse = await ConsumptionGetForecastUsageAsyncWithHttpInfo(requestUsername, requestPersonPartnerNumber, requestAccountNumber, requestEsiId);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<UsageForecastInfo>> ConsumptionGetForecastUsageAsyncWithHttpInfo(string requestUsername = default(string), string requestPersonPartnerNumber = default(string), string requestAccountNumber = default(string), string requestEsiId = default(string))
		{
			// requestUsername and requestPersonPartnerNumber are forwarded together with the
			// account and requestEsiId values; this client requires none of them.
			return await this.Configuration.ApiClient.CallApiAsync<UsageForecastInfo>(this, "ConsumptionGetForecastUsage", Method.GET, "./api/Consumption/GetForecastUsage",
				null, new Dictionary<String, Object> { { "requestUsername", requestUsername }, { "requestPersonPartnerNumber", requestPersonPartnerNumber }, { "requestAccountNumber", requestAccountNumber }, { "requestEsiId", requestEsiId } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<SizzleSavingsBreakdownResponse> ConsumptionGetSizzleSavingsBreakdownAsync(string partnerNumber = default(string), string accountNumber = default(string), string esiId = default(string), DateTime? startDate = default(DateTime?), DateTime? endDate = default(DateTime?), GetUsageInfoRequest.GranularityEnum granularity = GetUsageInfoRequest.GranularityEnum.Month)
		{
			// granularity defaults to GetUsageInfoRequest.GranularityEnum.Month, using the enum
			// defined on the usage request model; callers pass another member of that enum to
			// change it.
			ApiResponse<SizzleSavingsBreakdownResponse> localVarResponse = await ConsumptionGetSizzleSavingsBreakdownAsyncWithHttpInfo(partnerNumber, accountNumber, esiId, startDate, endDate, granularity);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<SizzleSavingsBreakdownResponse>> ConsumptionGetSizzleSavingsBreakdownAsyncWithHttpInfo(string partnerNumber = default(string), string accountNumber = default(string), string esiId = default(string), DateTime? startDate = default(DateTime?), DateTime? endDate = default(DateTime?), GetUsageInfoRequest.GranularityEnum granularity = GetUsageInfoRequest.GranularityEnum.Month)
		{
			// granularity is the only enum in this class's query dictionaries. It is boxed into
			// the dictionary, and its text form in the request depends on CallApiAsync.
			return await this.Configuration.ApiClient.CallApiAsync<SizzleSavingsBreakdownResponse>(this, "ConsumptionGetSizzleSavingsBreakdown", Method.GET, "./api/Consumption/GetSizzleSavingsBreakdown",
				null, new Dictionary<String, Object> { { "partnerNumber", partnerNumber }, { "accountNumber", accountNumber }, { "esiId", esiId }, { "startDate", startDate }, { "endDate", endDate }, { "granularity", granularity } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ProductSavingsResponse> ConsumptionGetProductSavingsAsync(string businessPartnerNumber = default(string), string accountNumber = default(string), string esiId = default(string), DateTime? startDate = default(DateTime?), DateTime? endDate = default(DateTime?))
		{
			// Only an async form exists for product savings. Its parameter names drop the request
			// prefix used by most other methods here, and the query keys follow those shorter
			// names.
			ApiResponse<ProductSavingsResponse> localVarResponse = await ConsumptionGetProductSavingsAsyncWithHttpInfo(businessPartnerNumber, accountNumber, esiId, startDate, endDate);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<ProductSavingsResponse>> ConsumptionGetProductSavingsAsyncWithHttpInfo(string businessPartnerNumber = default(string), string accountNumber = default(string), string esiId = default(string), DateTime? startDate = default(DateTime?), DateTime? endDate = default(DateTime?))
		{
			// startDate and endDate are optional DateTime? values, and nothing here checks that
			// startDate comes before endDate.
			return await this.Configuration.ApiClient.CallApiAsync<ProductSavingsResponse>(this, "ConsumptionGetProductSavings", Method.GET, "./api/Consumption/GetProductSavings",
				null, new Dictionary<String, Object> { { "businessPartnerNumber", businessPartnerNumber }, { "accountNumber", accountNumber }, { "esiId", esiId }, { "startDate", startDate }, { "endDate", endDate } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<DSM3ConsumptionResult> ConsumptionGetHomeComparisonAsync(string requestEsiId = default(string), string requestAccountNumber = default(string), string requestHeatingType = default(string), string requestHouseAge = default(string), string requestHouseSquareFootage = default(string), string requestHouseType = default(string), string requestHvacAge = default(string), string requestPersonCount = default(string), string requestRefridgeratorCount = default(string), string requestPoolCount = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// Awaits the home comparison and returns its DSM3ConsumptionResult Data.
			ApiResponse<DSM3ConsumptionResult> localVarResponse = await ConsumptionGetHomeComparisonAsyncWithHttpInfo(requestEsiId, requestAccountNumber, requestHeatingType, requestHouseAge, requestHouseSquareFootage, requestHouseType, requestHvacAge, requestPersonCount, requestRefridgeratorCount, requestPoolCount, requestLanguagePreference, requestChannel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<DSM3ConsumptionResult>> ConsumptionGetHomeComparisonAsyncWithHttpInfo(string requestEsiId = default(string), string requestAccountNumber = default(string), string requestHeatingType = default(string), string requestHouseAge = default(string), string requestHouseSquareFootage = default(string), string requestHouseType = default(string), string requestHvacAge = default(string), string requestPersonCount = default(string), string requestRefridgeratorCount = default(string), string requestPoolCount = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// Each of the twelve parameters maps to a query key with the same name, including the
			// key string requestRefridgeratorCount as spelled. Changing that string changes what
			// the request sends.
			return await this.Configuration.ApiClient.CallApiAsync<DSM3ConsumptionResult>(this, "ConsumptionGetHomeComparison", Method.GET, "./api/Consumption/GetHomeComparison",
				null, new Dictionary<String, Object> { { "requestEsiId", requestEsiId }, { "requestAccountNumber", requestAccountNumber }, { "requestHeatingType", requestHeatingType }, { "requestHouseAge", requestHouseAge }, { "requestHouseSquareFootage", requestHouseSquareFootage }, { "requestHouseType", requestHouseType }, { "requestHvacAge", requestHvacAge }, { "requestPersonCount", requestPersonCount }, { "requestRefridgeratorCount", requestRefridgeratorCount }, { "requestPoolCount", requestPoolCount }, { "requestLanguagePreference", requestLanguagePreference }, { "requestChannel", requestChannel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<List<LineItem>> ConsumptionGetLineItemDetailsAsync()
		{
			// Awaits the parameterless line-item call and returns its Data.
			ApiResponse<List<LineItem>> localVarResponse = await ConsumptionGetLineItemDetailsAsyncWithHttpInfo();
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<List<LineItem>>> ConsumptionGetLineItemDetailsAsyncWithHttpInfo()
		{
			// Both the query dictionary and the body are null, so the request is described only by
			// its method and path.
			return await this.Configuration.ApiClient.CallApiAsync<List<LineItem>>(this, "ConsumptionGetLineItemDetails", Method.GET, "./api/Consumption/GetLineItemDetails",
				null, null, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<DateTime?> ConsumptionGetMaxDateWithUsageDataAsync(string requestEsiId = default(string), string requestAccountNumber = default(string))
		{
			// Data here is DateTime?, so a null result passes straight through to the caller.
			ApiResponse<DateTime?> localVarResponse = await ConsumptionGetMaxDateWithUsageDataAsyncWithHttpInfo(requestEsiId, requestAccountNumber);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<DateTime?>> ConsumptionGetMaxDateWithUsageDataAsyncWithHttpInfo(string requestEsiId = default(string), string requestAccountNumber = default(string))
		{
			// requestEsiId comes before requestAccountNumber here, as in the home comparison and
			// usage breakdown methods, but the billing-period methods use the opposite order.
			return await this.Configuration.ApiClient.CallApiAsync<DateTime?>(this, "ConsumptionGetMaxDateWithUsageData", Method.GET, "./api/Consumption/GetMaxDateWithUsageData",
				null, new Dictionary<String, Object> { { "requestEsiId", requestEsiId }, { "requestAccountNumber", requestAccountNumber } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<GetUsageInfoResponse> ConsumptionGetUsageAsync(GetUsageInfoRequest request)
		{
			// Awaits the POST and returns Data; a null request reaches the caller here as the
			// ApiException thrown by the method below.
			ApiResponse<GetUsageInfoResponse> localVarResponse = await ConsumptionGetUsageAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<GetUsageInfoResponse>> ConsumptionGetUsageAsyncWithHttpInfo(GetUsageInfoRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling ConsumptionApi->ConsumptionGetUsage");

			// The request object is passed as the third argument, the body, and no query
			// dictionary is given; this is the only POST in the class.
			return await this.Configuration.ApiClient.CallApiAsync<GetUsageInfoResponse>(this, "ConsumptionGetUsage", Method.POST, "./api/Consumption/GetUsage",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<UsageBreakdownResult> ConsumptionGetUsageBreakdownAsync(string requestEsiId = default(string), string requestBPNumber = default(string), string requestAccountNumber = default(string), int? requestNumberOfBillingMonths = default(int?))
		{
			// Awaits the usage breakdown and returns only its Data.
			ApiResponse<UsageBreakdownResult> localVarResponse = await ConsumptionGetUsageBreakdownAsyncWithHttpInfo(requestEsiId, requestBPNumber, requestAccountNumber, requestNumberOfBillingMonths);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<UsageBreakdownResult>> ConsumptionGetUsageBreakdownAsyncWithHttpInfo(string requestEsiId = default(string), string requestBPNumber = default(string), string requestAccountNumber = default(string), int? requestNumberOfBillingMonths = default(int?))
		{
			// requestBPNumber is forwarded as given alongside the ESI and account values;
			// requestNumberOfBillingMonths is the only int? query value in the class.
			return await this.Configuration.ApiClient.CallApiAsync<UsageBreakdownResult>(this, "ConsumptionGetUsageBreakdown", Method.GET, "./api/Consumption/GetUsageBreakdown",
				null, new Dictionary<String, Object> { { "requestEsiId", requestEsiId }, { "requestBPNumber", requestBPNumber }, { "requestAccountNumber", requestAccountNumber }, { "requestNumberOfBillingMonths", requestNumberOfBillingMonths } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<SetCustomerPreferencesResult> ConsumptionSetCustomerPreferencesMobileAsync(string requestContractAccountNumber = default(string), string requestBusinessPartnerNumber = default(string), string requestEsiId = default(string), string requestEmailAddress = default(string), bool? requestBudgetAlert = default(bool?), string requestBudgetAlertAmount = default(string), bool? requestUsageAlert = default(bool?), string requestUsageAlertPercent = default(string), bool? requestEurReport = default(bool?), bool? requestPaymentDueAlert = default(bool?), string requestPaymentDueAlertRange = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// Awaits the preference update and returns its SetCustomerPreferencesResult Data.
			ApiResponse<SetCustomerPreferencesResult> localVarResponse = await ConsumptionSetCustomerPreferencesMobileAsyncWithHttpInfo(requestContractAccountNumber, requestBusinessPartnerNumber, requestEsiId, requestEmailAddress, requestBudgetAlert, requestBudgetAlertAmount, requestUsageAlert, requestUsageAlertPercent, requestEurReport, requestPaymentDueAlert, requestPaymentDueAlertRange, requestLanguagePreference, requestChannel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<SetCustomerPreferencesResult>> ConsumptionSetCustomerPreferencesMobileAsyncWithHttpInfo(string requestContractAccountNumber = default(string), string requestBusinessPartnerNumber = default(string), string requestEsiId = default(string), string requestEmailAddress = default(string), bool? requestBudgetAlert = default(bool?), string requestBudgetAlertAmount = default(string), bool? requestUsageAlert = default(bool?), string requestUsageAlertPercent = default(string), bool? requestEurReport = default(bool?), bool? requestPaymentDueAlert = default(bool?), string requestPaymentDueAlertRange = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string))
		{
			// All thirteen preference values go in the query dictionary of a GET, with no body.
			// The four bool? alerts are added as boxed values, so a null, true or false entry can
			// each be sent.
			return await this.Configuration.ApiClient.CallApiAsync<SetCustomerPreferencesResult>(this, "ConsumptionSetCustomerPreferencesMobile", Method.GET, "./api/Consumption/SetCustomerPreferencesMobile",
				null, new Dictionary<String, Object> { { "requestContractAccountNumber", requestContractAccountNumber }, { "requestBusinessPartnerNumber", requestBusinessPartnerNumber }, { "requestEsiId", requestEsiId }, { "requestEmailAddress", requestEmailAddress }, { "requestBudgetAlert", requestBudgetAlert }, { "requestBudgetAlertAmount", requestBudgetAlertAmount }, { "requestUsageAlert", requestUsageAlert }, { "requestUsageAlertPercent", requestUsageAlertPercent }, { "requestEurReport", requestEurReport }, { "requestPaymentDueAlert", requestPaymentDueAlert }, { "requestPaymentDueAlertRange", requestPaymentDueAlertRange }, { "requestLanguagePreference", requestLanguagePreference }, { "requestChannel", requestChannel } }, null).ConfigureAwait(false);
		}
	}
}
