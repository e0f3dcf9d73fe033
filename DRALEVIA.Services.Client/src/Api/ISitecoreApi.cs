using System.Collections.Generic;

using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Services.Client.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface ISitecoreApi : IApiAccessor
    {
        /// <summary>
        /// Check whether a maintenance is posted.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>MaintenanceResult</returns>
        MaintenanceResult SitecoreCheckForMaintenanceModeAndRedirect();

        /// <summary>
        /// Check whether a maintenance is posted.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of MaintenanceResult</returns>
        ApiResponse<MaintenanceResult> SitecoreCheckForMaintenanceModeAndRedirectWithHttpInfo();
        /// <summary>
        /// Check whether a maintenance is posted.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of MaintenanceResult</returns>
        System.Threading.Tasks.Task<MaintenanceResult> SitecoreCheckForMaintenanceModeAndRedirectAsync();

        /// <summary>
        /// Check whether a maintenance is posted.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (MaintenanceResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<MaintenanceResult>> SitecoreCheckForMaintenanceModeAndRedirectAsyncWithHttpInfo();
        /// <summary>
        /// Check whether a user name is taken.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userName"></param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> SitecoreFindUserByNameAsync(string userName);

        /// <summary>
        /// Check whether a user name is taken.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userName"></param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<HttpStatusResult>> SitecoreFindUserByNameAsyncWithHttpInfo(string userName);
        /// <summary>
        /// Get the energy saving tips.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;string&gt;</returns>
        System.Threading.Tasks.Task<List<string>> SitecoreGetBrightIdeasAsync();

        /// <summary>
        /// Get the energy saving tips.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;string&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<string>>> SitecoreGetBrightIdeasAsyncWithHttpInfo();
        /// <summary>
        /// Get a content item by its id.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="language"></param>
        /// <returns>Task of ContentItem</returns>
        System.Threading.Tasks.Task<ContentItem> SitecoreGetContentByIdAsync(string itemId, string language);

        /// <summary>
        /// Get a content item by its id.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="language"></param>
        /// <returns>Task of ApiResponse (ContentItem)</returns>
        System.Threading.Tasks.Task<ApiResponse<ContentItem>> SitecoreGetContentByIdAsyncWithHttpInfo(string itemId, string language);
        /// <summary>
        /// Get the navigation menu items.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="businessPartnerNumber"></param>
        /// <param name="accountNumber"></param>
        /// <param name="language"></param>
        /// <param name="channel"></param>
        /// <returns>Task of List&lt;MenuItem&gt;</returns>
        System.Threading.Tasks.Task<List<MenuItem>> SitecoreGetMenuItemsAsync(string businessPartnerNumber, string accountNumber, string language, string channel);

        /// <summary>
        /// Get the navigation menu items.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="businessPartnerNumber"></param>
        /// <param name="accountNumber"></param>
        /// <param name="language"></param>
        /// <param name="channel"></param>
        /// <returns>Task of ApiResponse (List&lt;MenuItem&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<MenuItem>>> SitecoreGetMenuItemsAsyncWithHttpInfo(string businessPartnerNumber, string accountNumber, string language, string channel);
        /// <summary>
        /// Get the outage report locations.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;ReportOutages&gt;</returns>
        System.Threading.Tasks.Task<List<ReportOutages>> SitecoreGetReportOutagesAsync();

        /// <summary>
        /// Get the outage report locations.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;ReportOutages&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<ReportOutages>>> SitecoreGetReportOutagesAsyncWithHttpInfo();
        /// <summary>
        /// Get the revisions of the items under a path.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemPath"></param>
        /// <param name="language"></param>
        /// <returns>Task of List&lt;RevisionItem&gt;</returns>
        System.Threading.Tasks.Task<List<RevisionItem>> SitecoreGetRevisionItemsAsync(string itemPath, string language);

        /// <summary>
        /// Get the revisions of the items under a path.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemPath"></param>
        /// <param name="language"></param>
        /// <returns>Task of ApiResponse (List&lt;RevisionItem&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<RevisionItem>>> SitecoreGetRevisionItemsAsyncWithHttpInfo(string itemPath, string language);
        /// <summary>
        /// Get the security questions.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;string&gt;</returns>
        System.Threading.Tasks.Task<List<string>> SitecoreGetSecurityQuestionsAsync();

        /// <summary>
        /// Get the security questions.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;string&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<string>>> SitecoreGetSecurityQuestionsAsyncWithHttpInfo();
        /// <summary>
        /// Get the names of the taxonomy items under a node.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="node"></param>
        /// <returns>Task of List&lt;string&gt;</returns>
        System.Threading.Tasks.Task<List<string>> SitecoreGetTaxonomyItemsByNodeAsync(string node);

        /// <summary>
        /// Get the names of the taxonomy items under a node.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="node"></param>
        /// <returns>Task of ApiResponse (List&lt;string&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<string>>> SitecoreGetTaxonomyItemsByNodeAsyncWithHttpInfo(string node);
        /// <summary>
        /// Get all content items of a language.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="language"></param>
        /// <returns>Task of List&lt;ContentItem&gt;</returns>
        System.Threading.Tasks.Task<List<ContentItem>> SitecoreRefreshContentAsync(string language);

        /// <summary>
        /// Get all content items of a language.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="language"></param>
        /// <returns>Task of ApiResponse (List&lt;ContentItem&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<ContentItem>>> SitecoreRefreshContentAsyncWithHttpInfo(string language);
    }
}
