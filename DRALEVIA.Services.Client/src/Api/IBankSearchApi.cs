using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Services.Client.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IBankSearchApi : IApiAccessor
    {
        /// <summary>
        /// Search banks by name or routing number.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="query"> (optional)</param>
        /// <param name="pageSize"> (optional, default to 10)</param>
        /// <returns>Task of BankSearchResponse</returns>
        System.Threading.Tasks.Task<BankSearchResponse> PaymentMethodsSearchBank(string query = null, int pageSize = 10);

        /// <summary>
        /// Search banks by name or routing number.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="query"> (optional)</param>
        /// <param name="pageSize"> (optional, default to 10)</param>
        /// <returns>Task of ApiResponse (BankSearchResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<BankSearchResponse>> PaymentMethodsSearchBankWithHttpInfo(string query = null, int pageSize = 10);
    }
}
