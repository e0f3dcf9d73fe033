/*
 * Wraps one BankSearch call. PaymentMethodsSearchBank awaits its WithHttpInfo twin, which asks
 * ApiClient.CallApiAsync for a GET on ./api/BankSearch/PaymentMethodsSearchBank with query and
 * pageSize in the query dictionary, and then returns only the response's Data.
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
	/// Client for the BankSearch endpoints (./api/BankSearch/..., see ApiClient.CallApiAsync&lt;T&gt;).
	/// </summary>
	public class BankSearchApi : ApiAccessor, IBankSearchApi
	{
		public BankSearchApi()
			: this((Configuration)null)
		{
		}

		public BankSearchApi(string basePath)
			: base(basePath)
		{
		}

		public BankSearchApi(Configuration configuration)
			: base(configuration)
		{
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<BankSearchResponse> PaymentMethodsSearchBank(string query = null, int pageSize = 10)
		{
			// Callers that need the whole ApiResponse rather than just Data call the WithHttpInfo
			// method directly.
			ApiResponse<BankSearchResponse> localVarResponse = await PaymentMethodsSearchBankWithHttpInfo(query, pageSize);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<BankSearchResponse>> PaymentMethodsSearchBankWithHttpInfo(string query = null, int pageSize = 10)
		{
			// query is not checked for null and goes into the dictionary as given; pageSize is 10
			// when the caller leaves it out.
			return await this.Configuration.ApiClient.CallApiAsync<BankSearchResponse>(this, "PaymentMethodsSearchBank", Method.GET, "./api/BankSearch/PaymentMethodsSearchBank",
				null, new Dictionary<String, Object> { { "query", query }, { "pageSize", pageSize } }, null).ConfigureAwait(false);
		}
	}
}
