using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using RestSharp.Portable;

namespace DRALEVIA.Services.Client.Api
{
	/// <summary>
	/// Client for the Sitecore endpoints (./api/Sitecore/..., see ApiClient.CallApiAsync&lt;T&gt;).
	/// </summary>
	public class SitecoreApi : ApiAccessor, ISitecoreApi
	{
		public SitecoreApi()
			: this((Configuration)null)
		{
		}

		public SitecoreApi(string basePath)
			: base(basePath)
		{
		}

		public SitecoreApi(Configuration configuration)
			: base(configuration)
		{
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public MaintenanceResult SitecoreCheckForMaintenanceModeAndRedirect()
		{
			return SitecoreCheckForMaintenanceModeAndRedirectAsyncWithHttpInfo().GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<MaintenanceResult> SitecoreCheckForMaintenanceModeAndRedirectWithHttpInfo()
		{
			return SitecoreCheckForMaintenanceModeAndRedirectAsyncWithHttpInfo().GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<MaintenanceResult> SitecoreCheckForMaintenanceModeAndRedirectAsync()
		{
			ApiResponse<MaintenanceResult> localVarResponse = await SitecoreCheckForMaintenanceModeAndRedirectAsyncWithHttpInfo();
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<MaintenanceResult>> SitecoreCheckForMaintenanceModeAndRedirectAsyncWithHttpInfo()
		{
			return await this.Configuration.ApiClient.CallApiAsync<MaintenanceResult>(this, "SitecoreCheckForMaintenanceModeAndRedirect", Method.GET, "./api/Sitecore/CheckForMaintenanceModeAndRedirect",
				null, null, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> SitecoreFindUserByNameAsync(string userName)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await SitecoreFindUserByNameAsyncWithHttpInfo(userName);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> SitecoreFindUserByNameAsyncWithHttpInfo(string userName)
		{
			// verify the required parameter 'userName' is set
			if (userName == null)
				throw new ApiException(400, "Missing required parameter 'userName' when calling SitecoreApi->SitecoreFindUserByName");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "SitecoreFindUserByName", Method.GET, "./api/Sitecore/FindUserByName",
				null, new Dictionary<String, Object> { { "userName", userName } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<List<string>> SitecoreGetBrightIdeasAsync()
		{
			ApiResponse<List<string>> localVarResponse = await SitecoreGetBrightIdeasAsyncWithHttpInfo();
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<List<string>>> SitecoreGetBrightIdeasAsyncWithHttpInfo()
		{
			return await this.Configuration.ApiClient.CallApiAsync<List<string>>(this, "SitecoreGetBrightIdeas", Method.GET, "./api/Sitecore/GetBrightIdeas",
				null, null, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ContentItem> SitecoreGetContentByIdAsync(string itemId, string language)
		{
			ApiResponse<ContentItem> localVarResponse = await SitecoreGetContentByIdAsyncWithHttpInfo(itemId, language);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<ContentItem>> SitecoreGetContentByIdAsyncWithHttpInfo(string itemId, string language)
		{
			// verify the required parameter 'itemId' is set
			if (itemId == null)
				throw new ApiException(400, "Missing required parameter 'itemId' when calling SitecoreApi->SitecoreGetContentById");
			// verify the required parameter 'language' is set
			if (language == null)
				throw new ApiException(400, "Missing required parameter 'language' when calling SitecoreApi->SitecoreGetContentById");

			return await this.Configuration.ApiClient.CallApiAsync<ContentItem>(this, "SitecoreGetContentById", Method.GET, "./api/Sitecore/GetContentById",
				null, new Dictionary<String, Object> { { "itemId", itemId }, { "language", language } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<List<MenuItem>> SitecoreGetMenuItemsAsync(string businessPartnerNumber, string accountNumber, string language, string channel)
		{
			ApiResponse<List<MenuItem>> localVarResponse = await SitecoreGetMenuItemsAsyncWithHttpInfo(businessPartnerNumber, accountNumber, language, channel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<List<MenuItem>>> SitecoreGetMenuItemsAsyncWithHttpInfo(string businessPartnerNumber, string accountNumber, string language, string channel)
		{
			// verify the required parameter 'businessPartnerNumber' is set
			if (businessPartnerNumber == null)
				throw new ApiException(400, "Missing required parameter 'businessPartnerNumber' when calling SitecoreApi->SitecoreGetMenuItems");
			// verify the required parameter 'accountNumber' is set
			if (accountNumber == null)
				throw new ApiException(400, "Missing required parameter 'accountNumber' when calling SitecoreApi->SitecoreGetMenuItems");
			// verify the required parameter 'language' is set
			if (language == null)
				throw new ApiException(400, "Missing required parameter 'language' when calling SitecoreApi->SitecoreGetMenuItems");

			return await this.Configuration.ApiClient.CallApiAsync<List<MenuItem>>(this, "SitecoreGetMenuItems", Method.GET, "./api/Sitecore/GetMenuItems",
				null, new Dictionary<String, Object> { { "businessPartnerNumber", businessPartnerNumber }, { "accountNumber", accountNumber }, { "language", language }, { "channel", channel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<List<ReportOutages>> SitecoreGetReportOutagesAsync()
		{
			ApiResponse<List<ReportOutages>> localVarResponse = await SitecoreGetReportOutagesAsyncWithHttpInfo();
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<List<ReportOutages>>> SitecoreGetReportOutagesAsyncWithHttpInfo()
		{
			return await this.Configuration.ApiClient.CallApiAsync<List<ReportOutages>>(this, "SitecoreGetReportOutages", Method.GET, "./api/Sitecore/GetReportOutages",
				null, null, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<List<RevisionItem>> SitecoreGetRevisionItemsAsync(string itemPath, string language)
		{
			ApiResponse<List<RevisionItem>> localVarResponse = await SitecoreGetRevisionItemsAsyncWithHttpInfo(itemPath, language);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<List<RevisionItem>>> SitecoreGetRevisionItemsAsyncWithHttpInfo(string itemPath, string language)
		{
			// verify the required parameter 'itemPath' is set
			if (itemPath == null)
				throw new ApiException(400, "Missing required parameter 'itemPath' when calling SitecoreApi->SitecoreGetRevisionItems");
			// verify the required parameter 'language' is set
			if (language == null)
				throw new ApiException(400, "Missing required parameter 'language' when calling SitecoreApi->SitecoreGetRevisionItems");

			return await this.Configuration.ApiClient.CallApiAsync<List<RevisionItem>>(this, "SitecoreGetRevisionItems", Method.GET, "./api/Sitecore/GetRevisionItems",
				null, new Dictionary<String, Object> { { "itemPath", itemPath }, { "language", language } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<List<string>> SitecoreGetSecurityQuestionsAsync()
		{
			ApiResponse<List<string>> localVarResponse = await SitecoreGetSecurityQuestionsAsyncWithHttpInfo();
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<List<string>>> SitecoreGetSecurityQuestionsAsyncWithHttpInfo()
		{
			return await this.Configuration.ApiClient.CallApiAsync<List<string>>(this, "SitecoreGetSecurityQuestions", Method.GET, "./api/Sitecore/GetSecurityQuestions",
				null, null, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<List<string>> SitecoreGetTaxonomyItemsByNodeAsync(string node)
		{
			ApiResponse<List<string>> localVarResponse = await SitecoreGetTaxonomyItemsByNodeAsyncWithHttpInfo(node);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<List<string>>> SitecoreGetTaxonomyItemsByNodeAsyncWithHttpInfo(string node)
		{
			// verify the required parameter 'node' is set
			if (node == null)
				throw new ApiException(400, "Missing required parameter 'node' when calling SitecoreApi->SitecoreGetTaxonomyItemsByNode");

			return await this.Configuration.ApiClient.CallApiAsync<List<string>>(this, "SitecoreGetTaxonomyItemsByNode", Method.GET, "./api/Sitecore/GetTaxonomyItemsByNode",
				null, new Dictionary<String, Object> { { "node", node } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<List<ContentItem>> SitecoreRefreshContentAsync(string language)
		{
			ApiResponse<List<ContentItem>> localVarResponse = await SitecoreRefreshContentAsyncWithHttpInfo(language);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<List<ContentItem>>> SitecoreRefreshContentAsyncWithHttpInfo(string language)
		{
			// verify the required parameter 'language' is set
			if (language == null)
				throw new ApiException(400, "Missing required parameter 'language' when calling SitecoreApi->SitecoreRefreshContent");

			return await this.Configuration.ApiClient.CallApiAsync<List<ContentItem>>(this, "SitecoreRefreshContent", Method.GET, "./api/Sitecore/RefreshContent",
				null, new Dictionary<String, Object> { { "language", language } }, null).ConfigureAwait(false);
		}
	}
}
