using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using RestSharp.Portable;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

 namespace DRALEVIA.Services.Client.Api
{
	/// <summary>
	/// Represents a collection of functions to interact with the API endpoints
	/// </summary>
	public interface IConsumptionApi : IApiAccessor
	{
		#region Synchronous Operations
		/// <summary>
		/// Returns the Bill Comparision Details for a Given Account
		/// </summary>
		/// <param name="requestAccountNumber"></param>
		/// <param name="requestEsiId"></param>
		/// <param name="requestFirstBillingDate"> (optional)</param>
		/// <param name="requestOtherBillingDate"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>BillComparisonResult</returns>
		BillComparisonResult ConsumptionGetBillingPeriodComparison (string requestAccountNumber = default(string), string requestEsiId = default(string), DateTime? requestFirstBillingDate = default(DateTime?), DateTime? requestOtherBillingDate = default(DateTime?), string requestLanguagePreference = default(string), string requestChannel = default(string));

		/// <summary>
		/// Returns the Bill Comparision Details for a Given Account
		/// </summary>
		/// <param name="requestAccountNumber"></param>
		/// <param name="requestEsiId"></param>
		/// <param name="requestFirstBillingDate"> (optional)</param>
		/// <param name="requestOtherBillingDate"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>ApiResponse of BillComparisonResult</returns>
		ApiResponse< BillComparisonResult > ConsumptionGetBillingPeriodComparisonWithHttpInfo (string requestAccountNumber = default(string), string requestEsiId = default(string), DateTime? requestFirstBillingDate = default(DateTime?), DateTime? requestOtherBillingDate = default(DateTime?), string requestLanguagePreference = default(string), string requestChannel = default(string));
		/// <summary>
		/// Returns Bill Periods
		/// </summary>
		/// <param name="requestAccountNumber"></param>
		/// <param name="requestEsiId"></param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>List&lt;BillingPeriodItem&gt;</returns>
		List<BillingPeriodItem> ConsumptionGetBillingPeriods (string requestAccountNumber = default(string), string requestEsiId = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));

		/// <summary>
		/// Returns Bill Periods
		/// </summary>
		/// <param name="requestAccountNumber"></param>
		/// <param name="requestEsiId"></param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>ApiResponse of List&lt;BillingPeriodItem&gt;</returns>
		ApiResponse< List<BillingPeriodItem> > ConsumptionGetBillingPeriodsWithHttpInfo (string requestAccountNumber = default(string), string requestEsiId = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));
		/// <summary>
		/// Returns the email address and customer preferences for the mobile application
		/// </summary>
		/// <param name="requestBusinessPartnerNumber"></param>
		/// <param name="requestContractAccountNumber"></param>
		/// <param name="requestEsiId"></param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>CustomerPreferencesMobileResponse</returns>
		CustomerPreferencesMobileResponse ConsumptionGetCustomerPreferencesMobile (string requestBusinessPartnerNumber = default(string), string requestContractAccountNumber = default(string), string requestEsiId = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));

		/// <summary>
		/// Returns the email address and customer preferences for the mobile application
		/// </summary>
		/// <param name="requestBusinessPartnerNumber"></param>
		/// <param name="requestContractAccountNumber"></param>
		/// <param name="requestEsiId"></param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>ApiResponse of CustomerPreferencesMobileResponse</returns>
		ApiResponse< CustomerPreferencesMobileResponse > ConsumptionGetCustomerPreferencesMobileWithHttpInfo (string requestBusinessPartnerNumber = default(string), string requestContractAccountNumber = default(string), string requestEsiId = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));
		/// <summary>
		/// Gets the forecast usage for an account based on their last usage data in kWh.
		/// </summary>
		/// <param name="requestUsername"> (optional)</param>
		/// <param name="requestPersonPartnerNumber"> (optional)</param>
		/// <param name="requestAccountNumber"> (optional)</param>
		/// <param name="requestEsiId"> (optional)</param>
		/// <returns>UsageForecastInfo</returns>
		UsageForecastInfo ConsumptionGetForecastUsage (string requestUsername = default(string), string requestPersonPartnerNumber = default(string), string requestAccountNumber = default(string), string requestEsiId = default(string));

		/// <summary>
		/// Gets the forecast usage for an account based on their last usage data in kWh.
		/// </summary>
		/// <param name="requestUsername"> (optional)</param>
		/// <param name="requestPersonPartnerNumber"> (optional)</param>
		/// <param name="requestAccountNumber"> (optional)</param>
		/// <param name="requestEsiId"> (optional)</param>
		/// <returns>ApiResponse of UsageForecastInfo</returns>
		ApiResponse< UsageForecastInfo > ConsumptionGetForecastUsageWithHttpInfo (string requestUsername = default(string), string requestPersonPartnerNumber = default(string), string requestAccountNumber = default(string), string requestEsiId = default(string));
		/// <summary>
		/// Returns the Home Energy Report Details for a Given Account
		/// </summary>
		/// <param name="requestEsiId"></param>
		/// <param name="requestAccountNumber"></param>
		/// <param name="requestHeatingType"> (optional)</param>
		/// <param name="requestHouseAge"> (optional)</param>
		/// <param name="requestHouseSquareFootage"> (optional)</param>
		/// <param name="requestHouseType"> (optional)</param>
		/// <param name="requestHvacAge"> (optional)</param>
		/// <param name="requestPersonCount"> (optional)</param>
		/// <param name="requestRefridgeratorCount"> (optional)</param>
		/// <param name="requestPoolCount"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>DSM3ConsumptionResult</returns>
		DSM3ConsumptionResult ConsumptionGetHomeComparison (string requestEsiId = default(string), string requestAccountNumber = default(string), string requestHeatingType = default(string), string requestHouseAge = default(string), string requestHouseSquareFootage = default(string), string requestHouseType = default(string), string requestHvacAge = default(string), string requestPersonCount = default(string), string requestRefridgeratorCount = default(string), string requestPoolCount = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));

		/// <summary>
		/// Returns the Home Energy Report Details for a Given Account
		/// </summary>
		/// <param name="requestEsiId"></param>
		/// <param name="requestAccountNumber"></param>
		/// <param name="requestHeatingType"> (optional)</param>
		/// <param name="requestHouseAge"> (optional)</param>
		/// <param name="requestHouseSquareFootage"> (optional)</param>
		/// <param name="requestHouseType"> (optional)</param>
		/// <param name="requestHvacAge"> (optional)</param>
		/// <param name="requestPersonCount"> (optional)</param>
		/// <param name="requestRefridgeratorCount"> (optional)</param>
		/// <param name="requestPoolCount"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>ApiResponse of DSM3ConsumptionResult</returns>
		ApiResponse< DSM3ConsumptionResult > ConsumptionGetHomeComparisonWithHttpInfo (string requestEsiId = default(string), string requestAccountNumber = default(string), string requestHeatingType = default(string), string requestHouseAge = default(string), string requestHouseSquareFootage = default(string), string requestHouseType = default(string), string requestHvacAge = default(string), string requestPersonCount = default(string), string requestRefridgeratorCount = default(string), string requestPoolCount = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));
		/// <summary>
		/// Returns Line Item Details
		/// </summary>
		/// <returns>List&lt;LineItem&gt;</returns>
		List<LineItem> ConsumptionGetLineItemDetails ();

		/// <summary>
		/// Returns Line Item Details
		/// </summary>
		/// <returns>ApiResponse of List&lt;LineItem&gt;</returns>
		ApiResponse< List<LineItem> > ConsumptionGetLineItemDetailsWithHttpInfo ();
		/// <summary>
		/// Returns the latest day that has usage data
		/// </summary>
		/// <param name="requestEsiId"></param>
		/// <param name="requestAccountNumber"></param>
		/// <returns>DateTime?</returns>
		DateTime? ConsumptionGetMaxDateWithUsageData (string requestEsiId = default(string), string requestAccountNumber = default(string));

		/// <summary>
		/// Returns the latest day that has usage data
		/// </summary>
		/// <param name="requestEsiId"></param>
		/// <param name="requestAccountNumber"></param>
		/// <returns>ApiResponse of DateTime?</returns>
		ApiResponse< DateTime? > ConsumptionGetMaxDateWithUsageDataWithHttpInfo (string requestEsiId = default(string), string requestAccountNumber = default(string));
		/// <summary>
		/// Request Usage Breakdown
		/// </summary>
		/// <param name="request"></param>
		/// <returns>GetUsageInfoResponse</returns>
		GetUsageInfoResponse ConsumptionGetUsage (GetUsageInfoRequest request);

		/// <summary>
		/// Request Usage Breakdown
		/// </summary>
		/// <param name="request"></param>
		/// <returns>ApiResponse of GetUsageInfoResponse</returns>
		ApiResponse< GetUsageInfoResponse > ConsumptionGetUsageWithHttpInfo (GetUsageInfoRequest request);
		/// <summary>
		/// Returns the Usage Breakdown Details for a Given Account
		/// </summary>
		/// <param name="requestEsiId"></param>
		/// <param name="requestBPNumber"></param>
		/// <param name="requestAccountNumber"></param>
		/// <param name="requestNumberOfBillingMonths"> (optional)</param>
		/// <returns>UsageBreakdownResult</returns>
		UsageBreakdownResult ConsumptionGetUsageBreakdown (string requestEsiId = default(string), string requestBPNumber = default(string), string requestAccountNumber = default(string), int? requestNumberOfBillingMonths = default(int?));

		/// <summary>
		/// Returns the Usage Breakdown Details for a Given Account
		/// </summary>
		/// <param name="requestEsiId"></param>
		/// <param name="requestBPNumber"></param>
		/// <param name="requestAccountNumber"></param>
		/// <param name="requestNumberOfBillingMonths"> (optional)</param>
		/// <returns>ApiResponse of UsageBreakdownResult</returns>
		ApiResponse< UsageBreakdownResult > ConsumptionGetUsageBreakdownWithHttpInfo (string requestEsiId = default(string), string requestBPNumber = default(string), string requestAccountNumber = default(string), int? requestNumberOfBillingMonths = default(int?));
		/// <summary>
		/// Sets the Bill Customer Preferences for the Logged-In Customer
		/// </summary>
		/// <param name="requestContractAccountNumber"></param>
		/// <param name="requestBusinessPartnerNumber"></param>
		/// <param name="requestEsiId"></param>
		/// <param name="requestEmailAddress"></param>
		/// <param name="requestBudgetAlert"> (optional)</param>
		/// <param name="requestBudgetAlertAmount"> (optional)</param>
		/// <param name="requestUsageAlert"> (optional)</param>
		/// <param name="requestUsageAlertPercent"> (optional)</param>
		/// <param name="requestEurReport"> (optional)</param>
		/// <param name="requestPaymentDueAlert"> (optional)</param>
		/// <param name="requestPaymentDueAlertRange"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>SetCustomerPreferencesResult</returns>
		SetCustomerPreferencesResult ConsumptionSetCustomerPreferencesMobile (string requestContractAccountNumber = default(string), string requestBusinessPartnerNumber = default(string), string requestEsiId = default(string), string requestEmailAddress = default(string), bool? requestBudgetAlert = default(bool?), string requestBudgetAlertAmount = default(string), bool? requestUsageAlert = default(bool?), string requestUsageAlertPercent = default(string), bool? requestEurReport = default(bool?), bool? requestPaymentDueAlert = default(bool?), string requestPaymentDueAlertRange = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));

		/// <summary>
		/// Sets the Bill Customer Preferences for the Logged-In Customer
		/// </summary>
		/// <param name="requestContractAccountNumber"></param>
		/// <param name="requestBusinessPartnerNumber"></param>
		/// <param name="requestEsiId"></param>
		/// <param name="requestEmailAddress"></param>
		/// <param name="requestBudgetAlert"> (optional)</param>
		/// <param name="requestBudgetAlertAmount"> (optional)</param>
		/// <param name="requestUsageAlert"> (optional)</param>
		/// <param name="requestUsageAlertPercent"> (optional)</param>
		/// <param name="requestEurReport"> (optional)</param>
		/// <param name="requestPaymentDueAlert"> (optional)</param>
		/// <param name="requestPaymentDueAlertRange"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>ApiResponse of SetCustomerPreferencesResult</returns>
		ApiResponse< SetCustomerPreferencesResult > ConsumptionSetCustomerPreferencesMobileWithHttpInfo (string requestContractAccountNumber = default(string), string requestBusinessPartnerNumber = default(string), string requestEsiId = default(string), string requestEmailAddress = default(string), bool? requestBudgetAlert = default(bool?), string requestBudgetAlertAmount = default(string), bool? requestUsageAlert = default(bool?), string requestUsageAlertPercent = default(string), bool? requestEurReport = default(bool?), bool? requestPaymentDueAlert = default(bool?), string requestPaymentDueAlertRange = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));
		#endregion Synchronous Operations
		#region Asynchronous Operations
		/// <summary>
		/// Returns the Bill Comparision Details for a Given Account
		/// </summary>
		/// <param name="requestAccountNumber"></param>
		/// <param name="requestEsiId"></param>
		/// <param name="requestFirstBillingDate"> (optional)</param>
		/// <param name="requestOtherBillingDate"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>Task of BillComparisonResult</returns>
		System.Threading.Tasks.Task<BillComparisonResult> ConsumptionGetBillingPeriodComparisonAsync (string requestAccountNumber = default(string), string requestEsiId = default(string), DateTime? requestFirstBillingDate = default(DateTime?), DateTime? requestOtherBillingDate = default(DateTime?), string requestLanguagePreference = default(string), string requestChannel = default(string));

		/// <summary>
		/// Returns the Bill Comparision Details for a Given Account
		/// </summary>
		/// <param name="requestAccountNumber"></param>
		/// <param name="requestEsiId"></param>
		/// <param name="requestFirstBillingDate"> (optional)</param>
		/// <param name="requestOtherBillingDate"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>Task of ApiResponse (BillComparisonResult)</returns>
		System.Threading.Tasks.Task<ApiResponse<BillComparisonResult>> ConsumptionGetBillingPeriodComparisonAsyncWithHttpInfo (string requestAccountNumber = default(string), string requestEsiId = default(string), DateTime? requestFirstBillingDate = default(DateTime?), DateTime? requestOtherBillingDate = default(DateTime?), string requestLanguagePreference = default(string), string requestChannel = default(string));
		/// <summary>
		/// Returns Bill Periods
		/// </summary>
		/// <param name="requestAccountNumber"></param>
		/// <param name="requestEsiId"></param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>Task of List&lt;BillingPeriodItem&gt;</returns>
		System.Threading.Tasks.Task<List<BillingPeriodItem>> ConsumptionGetBillingPeriodsAsync (string requestAccountNumber = default(string), string requestEsiId = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));

		/// <summary>
		/// Returns Bill Periods
		/// </summary>
		/// <param name="requestAccountNumber"></param>
		/// <param name="requestEsiId"></param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>Task of ApiResponse (List&lt;BillingPeriodItem&gt;)</returns>
		System.Threading.Tasks.Task<ApiResponse<List<BillingPeriodItem>>> ConsumptionGetBillingPeriodsAsyncWithHttpInfo (string requestAccountNumber = default(string), string requestEsiId = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));
		/// <summary>
		/// Returns the email address and customer preferences for the mobile application
		/// </summary>
		/// <param name="requestBusinessPartnerNumber"></param>
		/// <param name="requestContractAccountNumber"></param>
		/// <param name="requestEsiId"></param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>Task of CustomerPreferencesMobileResponse</returns>
		System.Threading.Tasks.Task<CustomerPreferencesMobileResponse> ConsumptionGetCustomerPreferencesMobileAsync (string requestBusinessPartnerNumber = default(string), string requestContractAccountNumber = default(string), string requestEsiId = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));

		/// <summary>
		/// Returns the email address and customer preferences for the mobile application
		/// </summary>
		/// <param name="requestBusinessPartnerNumber"></param>
		/// <param name="requestContractAccountNumber"></param>
		/// <param name="requestEsiId"></param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>Task of ApiResponse (CustomerPreferencesMobileResponse)</returns>
		System.Threading.Tasks.Task<ApiResponse<CustomerPreferencesMobileResponse>> ConsumptionGetCustomerPreferencesMobileAsyncWithHttpInfo (string requestBusinessPartnerNumber = default(string), string requestContractAccountNumber = default(string), string requestEsiId = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));
		/// <summary>
		/// Gets the forecast usage for an account based on their last usage data in kWh.
		/// </summary>
		/// <param name="requestUsername"> (optional)</param>
		/// <param name="requestPersonPartnerNumber"> (optional)</param>
		/// <param name="requestAccountNumber"> (optional)</param>
		/// <param name="requestEsiId"> (optional)</param>
		/// <returns>Task of UsageForecastInfo</returns>
		System.Threading.Tasks.Task<UsageForecastInfo> ConsumptionGetForecastUsageAsync (string requestUsername = default(string), string requestPersonPartnerNumber = default(string), string requestAccountNumber = default(string), string requestEsiId = default(string));

		/// <summary>
		/// Gets the forecast usage for an account based on their last usage data in kWh.
		/// </summary>
		/// <param name="requestUsername"> (optional)</param>
		/// <param name="requestPersonPartnerNumber"> (optional)</param>
		/// <param name="requestAccountNumber"> (optional)</param>
		/// <param name="requestEsiId"> (optional)</param>
		/// <returns>Task of ApiResponse (UsageForecastInfo)</returns>
		System.Threading.Tasks.Task<ApiResponse<UsageForecastInfo>> ConsumptionGetForecastUsageAsyncWithHttpInfo (string requestUsername = default(string), string requestPersonPartnerNumber = default(string), string requestAccountNumber = default(string), string requestEsiId = default(string));
		/// <param name="partnerNumber"> (optional)</param>
		/// <param name="accountNumber"> (optional)</param>
		/// <param name="esiId"> (optional)</param>
		/// <param name="startDate"> (optional)</param>
		/// <param name="endDate"> (optional)</param>
		/// <param name="granularity"> (optional, default to month)</param>
		/// <returns>Task of SizzleSavingsBreakdownResponse</returns>
		System.Threading.Tasks.Task<SizzleSavingsBreakdownResponse> ConsumptionGetSizzleSavingsBreakdownAsync (string partnerNumber = default(string), string accountNumber = default(string), string esiId = default(string), DateTime? startDate = default(DateTime?), DateTime? endDate = default(DateTime?), GetUsageInfoRequest.GranularityEnum granularity = GetUsageInfoRequest.GranularityEnum.Month);

		/// <param name="partnerNumber"> (optional)</param>
		/// <param name="accountNumber"> (optional)</param>
		/// <param name="esiId"> (optional)</param>
		/// <param name="startDate"> (optional)</param>
		/// <param name="endDate"> (optional)</param>
		/// <param name="granularity"> (optional, default to month)</param>
		/// <returns>Task of ApiResponse (SizzleSavingsBreakdownResponse)</returns>
		System.Threading.Tasks.Task<ApiResponse<SizzleSavingsBreakdownResponse>> ConsumptionGetSizzleSavingsBreakdownAsyncWithHttpInfo (string partnerNumber = default(string), string accountNumber = default(string), string esiId = default(string), DateTime? startDate = default(DateTime?), DateTime? endDate = default(DateTime?), GetUsageInfoRequest.GranularityEnum granularity = GetUsageInfoRequest.GranularityEnum.Month);
		/// <param name="businessPartnerNumber"> (optional)</param>
		/// <param name="accountNumber"> (optional)</param>
		/// <param name="esiId"> (optional)</param>
		/// <param name="startDate"> (optional)</param>
		/// <param name="endDate"> (optional)</param>
		/// <returns>Task of ProductSavingsResponse</returns>
		System.Threading.Tasks.Task<ProductSavingsResponse> ConsumptionGetProductSavingsAsync (string businessPartnerNumber = default(string), string accountNumber = default(string), string esiId = default(string), DateTime? startDate = default(DateTime?), DateTime? endDate = default(DateTime?));

		/// <param name="businessPartnerNumber"> (optional)</param>
		/// <param name="accountNumber"> (optional)</param>
		/// <param name="esiId"> (optional)</param>
		/// <param name="startDate"> (optional)</param>
		/// <param name="endDate"> (optional)</param>
		/// <returns>Task of ApiResponse (ProductSavingsResponse)</returns>
		System.Threading.Tasks.Task<ApiResponse<ProductSavingsResponse>> ConsumptionGetProductSavingsAsyncWithHttpInfo (string businessPartnerNumber = default(string), string accountNumber = default(string), string esiId = default(string), DateTime? startDate = default(DateTime?), DateTime? endDate = default(DateTime?));
		/// <summary>
		/// Returns the Home Energy Report Details for a Given Account
		/// </summary>
		/// <param name="requestEsiId"></param>
		/// <param name="requestAccountNumber"></param>
		/// <param name="requestHeatingType"> (optional)</param>
		/// <param name="requestHouseAge"> (optional)</param>
		/// <param name="requestHouseSquareFootage"> (optional)</param>
		/// <param name="requestHouseType"> (optional)</param>
		/// <param name="requestHvacAge"> (optional)</param>
		/// <param name="requestPersonCount"> (optional)</param>
		/// <param name="requestRefridgeratorCount"> (optional)</param>
		/// <param name="requestPoolCount"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>Task of DSM3ConsumptionResult</returns>
		System.Threading.Tasks.Task<DSM3ConsumptionResult> ConsumptionGetHomeComparisonAsync (string requestEsiId = default(string), string requestAccountNumber = default(string), string requestHeatingType = default(string), string requestHouseAge = default(string), string requestHouseSquareFootage = default(string), string requestHouseType = default(string), string requestHvacAge = default(string), string requestPersonCount = default(string), string requestRefridgeratorCount = default(string), string requestPoolCount = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));

		/// <summary>
		/// Returns the Home Energy Report Details for a Given Account
		/// </summary>
		/// <param name="requestEsiId"></param>
		/// <param name="requestAccountNumber"></param>
		/// <param name="requestHeatingType"> (optional)</param>
		/// <param name="requestHouseAge"> (optional)</param>
		/// <param name="requestHouseSquareFootage"> (optional)</param>
		/// <param name="requestHouseType"> (optional)</param>
		/// <param name="requestHvacAge"> (optional)</param>
		/// <param name="requestPersonCount"> (optional)</param>
		/// <param name="requestRefridgeratorCount"> (optional)</param>
		/// <param name="requestPoolCount"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>Task of ApiResponse (DSM3ConsumptionResult)</returns>
		System.Threading.Tasks.Task<ApiResponse<DSM3ConsumptionResult>> ConsumptionGetHomeComparisonAsyncWithHttpInfo (string requestEsiId = default(string), string requestAccountNumber = default(string), string requestHeatingType = default(string), string requestHouseAge = default(string), string requestHouseSquareFootage = default(string), string requestHouseType = default(string), string requestHvacAge = default(string), string requestPersonCount = default(string), string requestRefridgeratorCount = default(string), string requestPoolCount = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));
		/// <summary>
		/// Returns Line Item Details
		/// </summary>
		/// <returns>Task of List&lt;LineItem&gt;</returns>
		System.Threading.Tasks.Task<List<LineItem>> ConsumptionGetLineItemDetailsAsync ();

		/// <summary>
		/// Returns Line Item Details
		/// </summary>
		/// <returns>Task of ApiResponse (List&lt;LineItem&gt;)</returns>
		System.Threading.Tasks.Task<ApiResponse<List<LineItem>>> ConsumptionGetLineItemDetailsAsyncWithHttpInfo ();
		/// <summary>
		/// Returns the latest day that has usage data
		/// </summary>
		/// <param name="requestEsiId"></param>
		/// <param name="requestAccountNumber"></param>
		/// <returns>Task of DateTime?</returns>
		System.Threading.Tasks.Task<DateTime?> ConsumptionGetMaxDateWithUsageDataAsync (string requestEsiId = default(string), string requestAccountNumber = default(string));

		/// <summary>
		/// Returns the latest day that has usage data
		/// </summary>
		/// <param name="requestEsiId"></param>
		/// <param name="requestAccountNumber"></param>
		/// <returns>Task of ApiResponse (DateTime?)</returns>
		System.Threading.Tasks.Task<ApiResponse<DateTime?>> ConsumptionGetMaxDateWithUsageDataAsyncWithHttpInfo (string requestEsiId = default(string), string requestAccountNumber = default(string));
		/// <summary>
		/// Request Usage Breakdown
		/// </summary>
		/// <param name="request"></param>
		/// <returns>Task of GetUsageInfoResponse</returns>
		System.Threading.Tasks.Task<GetUsageInfoResponse> ConsumptionGetUsageAsync (GetUsageInfoRequest request);

		/// <summary>
		/// Request Usage Breakdown
		/// </summary>
		/// <param name="request"></param>
		/// <returns>Task of ApiResponse (GetUsageInfoResponse)</returns>
		System.Threading.Tasks.Task<ApiResponse<GetUsageInfoResponse>> ConsumptionGetUsageAsyncWithHttpInfo (GetUsageInfoRequest request);
		/// <summary>
		/// Returns the Usage Breakdown Details for a Given Account
		/// </summary>
		/// <param name="requestEsiId"></param>
		/// <param name="requestBPNumber"></param>
		/// <param name="requestAccountNumber"></param>
		/// <param name="requestNumberOfBillingMonths"> (optional)</param>
		/// <returns>Task of UsageBreakdownResult</returns>
		System.Threading.Tasks.Task<UsageBreakdownResult> ConsumptionGetUsageBreakdownAsync (string requestEsiId = default(string), string requestBPNumber = default(string), string requestAccountNumber = default(string), int? requestNumberOfBillingMonths = default(int?));

		/// <summary>
		/// Returns the Usage Breakdown Details for a Given Account
		/// </summary>
		/// <param name="requestEsiId"></param>
		/// <param name="requestBPNumber"></param>
		/// <param name="requestAccountNumber"></param>
		/// <param name="requestNumberOfBillingMonths"> (optional)</param>
		/// <returns>Task of ApiResponse (UsageBreakdownResult)</returns>
		System.Threading.Tasks.Task<ApiResponse<UsageBreakdownResult>> ConsumptionGetUsageBreakdownAsyncWithHttpInfo (string requestEsiId = default(string), string requestBPNumber = default(string), string requestAccountNumber = default(string), int? requestNumberOfBillingMonths = default(int?));
		/// <summary>
		/// Sets the Bill Customer Preferences for the Logged-In Customer
		/// </summary>
		/// <param name="requestContractAccountNumber"></param>
		/// <param name="requestBusinessPartnerNumber"></param>
		/// <param name="requestEsiId"></param>
		/// <param name="requestEmailAddress"></param>
		/// <param name="requestBudgetAlert"> (optional)</param>
		/// <param name="requestBudgetAlertAmount"> (optional)</param>
		/// <param name="requestUsageAlert"> (optional)</param>
		/// <param name="requestUsageAlertPercent"> (optional)</param>
		/// <param name="requestEurReport"> (optional)</param>
		/// <param name="requestPaymentDueAlert"> (optional)</param>
		/// <param name="requestPaymentDueAlertRange"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>Task of SetCustomerPreferencesResult</returns>
		System.Threading.Tasks.Task<SetCustomerPreferencesResult> ConsumptionSetCustomerPreferencesMobileAsync (string requestContractAccountNumber = default(string), string requestBusinessPartnerNumber = default(string), string requestEsiId = default(string), string requestEmailAddress = default(string), bool? requestBudgetAlert = default(bool?), string requestBudgetAlertAmount = default(string), bool? requestUsageAlert = default(bool?), string requestUsageAlertPercent = default(string), bool? requestEurReport = default(bool?), bool? requestPaymentDueAlert = default(bool?), string requestPaymentDueAlertRange = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));

		/// <summary>
		/// Sets the Bill Customer Preferences for the Logged-In Customer
		/// </summary>
		/// <param name="requestContractAccountNumber"></param>
		/// <param name="requestBusinessPartnerNumber"></param>
		/// <param name="requestEsiId"></param>
		/// <param name="requestEmailAddress"></param>
		/// <param name="requestBudgetAlert"> (optional)</param>
		/// <param name="requestBudgetAlertAmount"> (optional)</param>
		/// <param name="requestUsageAlert"> (optional)</param>
		/// <param name="requestUsageAlertPercent"> (optional)</param>
		/// <param name="requestEurReport"> (optional)</param>
		/// <param name="requestPaymentDueAlert"> (optional)</param>
		/// <param name="requestPaymentDueAlertRange"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>Task of ApiResponse (SetCustomerPreferencesResult)</returns>
		System.Threading.Tasks.Task<ApiResponse<SetCustomerPreferencesResult>> ConsumptionSetCustomerPreferencesMobileAsyncWithHttpInfo (string requestContractAccountNumber = default(string), string requestBusinessPartnerNumber = default(string), string requestEsiId = default(string), string requestEmailAddress = default(string), bool? requestBudgetAlert = default(bool?), string requestBudgetAlertAmount = default(string), bool? requestUsageAlert = default(bool?), string requestUsageAlertPercent = default(string), bool? requestEurReport = default(bool?), bool? requestPaymentDueAlert = default(bool?), string requestPaymentDueAlertRange = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));
		#endregion Asynchronous Operations
	}
}
