using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using RestSharp.Portable;

namespace DRALEVIA.Services.Client.Api
{
	/// <summary>
	/// Client for the Rewards endpoints (./api/Rewards/..., see ApiClient.CallApiAsync&lt;T&gt;).
	/// </summary>
	public class RewardsApi : ApiAccessor, IRewardsApi
	{
		public RewardsApi()
			: this((Configuration)null)
		{
		}

		public RewardsApi(string basePath)
			: base(basePath)
		{
		}

		public RewardsApi(Configuration configuration)
			: base(configuration)
		{
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<List<RewardsActivityResponse>> GetRewardsActivity(string accountNumber)
		{
			ApiResponse<List<RewardsActivityResponse>> localVarResponse = await GetRewardsActivityWithHttpInfo(accountNumber);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<List<RewardsActivityResponse>>> GetRewardsActivityWithHttpInfo(string accountNumber)
		{
			// verify the required parameter 'accountNumber' is set
			if (accountNumber == null)
				throw new ApiException(400, "Missing required parameter 'accountNumber' when calling RewardsApi->GetRewardsActivity");

			return await this.Configuration.ApiClient.CallApiAsync<List<RewardsActivityResponse>>(this, "GetRewardsActivity", Method.GET, "./api/Rewards/GetRewardsActivity",
				null, new Dictionary<String, Object> { { "accountNumber", accountNumber } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<RewardPaymentResult> PaymentRewardPaymentAsync(RewardPaymentRequest request)
		{
			ApiResponse<RewardPaymentResult> localVarResponse = await PaymentRewardPaymentAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<RewardPaymentResult>> PaymentRewardPaymentAsyncWithHttpInfo(RewardPaymentRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling RewardsApi->PaymentRewardPayment");

			return await this.Configuration.ApiClient.CallApiAsync<RewardPaymentResult>(this, "PaymentRewardPayment", Method.POST, "./api/Rewards/PaymentRewardPayment",
				null, null, request).ConfigureAwait(false);
		}
	}
}
