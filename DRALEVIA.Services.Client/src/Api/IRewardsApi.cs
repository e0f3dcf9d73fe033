using System.Collections.Generic;

using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Services.Client.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IRewardsApi : IApiAccessor
    {
        /// <summary>
        /// To GET rewards activity.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="accountNumber"></param>
        /// <returns>Task of List&lt;RewardsActivityResponse&gt;</returns>
        System.Threading.Tasks.Task<List<RewardsActivityResponse>> GetRewardsActivity(string accountNumber);

        /// <summary>
        /// To GET rewards activity.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="accountNumber"></param>
        /// <returns>Task of ApiResponse (List&lt;RewardsActivityResponse&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<RewardsActivityResponse>>> GetRewardsActivityWithHttpInfo(string accountNumber);
        /// <summary>
        /// To PAY rewards balance .
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of RewardPaymentResult</returns>
        System.Threading.Tasks.Task<RewardPaymentResult> PaymentRewardPaymentAsync(RewardPaymentRequest request);

        /// <summary>
        /// To PAY rewards balance .
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of ApiResponse (RewardPaymentResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<RewardPaymentResult>> PaymentRewardPaymentAsyncWithHttpInfo(RewardPaymentRequest request);
    }
}
