using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using RestSharp.Portable;

namespace DRALEVIA.Services.Client.Api
{
	/// <summary>
	/// Client for the BankSearch endpoints (./api/BankSearch/..., see ApiClient.CallApiAsync&lt;T&gt;).
	/// </summary>
	public class BankSearchApi : IBankSearchApi, IApiAccessor
	{
		/// <summary>
		/// This placeholder returns null. Each constructor replaces it with
		/// Configuration.DefaultExceptionFactory.
		/// </summary>
		private ExceptionFactory _exceptionFactory = (name, response) => null;

		public BankSearchApi()
			: this((Configuration)null)
		{
		}

		public BankSearchApi(string basePath)
		{
			this.Configuration = new Configuration { BasePath = basePath };
			this.ExceptionFactory = Configuration.DefaultExceptionFactory;
		}

		/// <summary>
		/// Initialize maps null to Configuration.Default.
		/// </summary>
		public BankSearchApi(Configuration configuration)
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
		public async Task<BankSearchResponse> PaymentMethodsSearchBank(string query = null, int pageSize = 10)
		{
			ApiResponse<BankSearchResponse> localVarResponse = await PaymentMethodsSearchBankWithHttpInfo(query, pageSize);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<BankSearchResponse>> PaymentMethodsSearchBankWithHttpInfo(string query = null, int pageSize = 10)
		{
			return await this.Configuration.ApiClient.CallApiAsync<BankSearchResponse>(this, "PaymentMethodsSearchBank", Method.GET, "./api/BankSearch/PaymentMethodsSearchBank",
				null, new Dictionary<String, Object> { { "query", query }, { "pageSize", pageSize } }, null).ConfigureAwait(false);
		}
	}
}
