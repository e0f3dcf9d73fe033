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
	public class RewardsApi : IRewardsApi, IApiAccessor
	{
		/// <summary>
		/// This placeholder returns null. Each constructor replaces it with
		/// Configuration.DefaultExceptionFactory.
		/// </summary>
		private ExceptionFactory _exceptionFactory = (name, response) => null;

		public RewardsApi()
			: this((Configuration)null)
		{
		}

		public RewardsApi(string basePath)
		{
			this.Configuration = new Configuration { BasePath = basePath };
			this.ExceptionFactory = Configuration.DefaultExceptionFactory;
		}

		/// <summary>
		/// Initialize maps null to Configuration.Default.
		/// </summary>
		public RewardsApi(Configuration configuration)
		{
			Initialize(configuration);
		}

		private void Initialize(Configuration configuration)
		{
			if (configuration == null)
				this.Configuration = DRALEVIA.Services.Client.Client.Configuration.Default;
			else
				this.Configuration = configuration;

			this.ExceptionFactory = Configuration.DefaultExceptionFactory;
		}

		/// <summary>
		/// Gets the base path of the API client.
		/// </summary>
		/// <value>The base path</value>
		public String GetBasePath()
		{
			return this.Configuration.ApiClient.RestClient.BaseUrl.ToString();
		}

		/// <summary>
		/// Gets or sets the configuration object
		/// </summary>
		/// <value>An instance of the Configuration</value>
		public Configuration Configuration { get; set; }

		/// <summary>
		/// Provides a factory method hook for the creation of exceptions.
		/// </summary>
		public Client.ExceptionFactory ExceptionFactory
		{
			get
			{
				if (_exceptionFactory != null && _exceptionFactory.GetInvocationList().Length > 1)
				{
					throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
				}
				return _exceptionFactory;
			}
			set { _exceptionFactory = value; }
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
