using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using RestSharp.Portable;

namespace DRALEVIA.Services.Client.Api
{
	/// <summary>
	/// Client for the User endpoints (./api/User/..., see ApiClient.CallApiAsync&lt;T&gt;).
	/// </summary>
	public class UserApi : ApiAccessor, IUserApi
	{
		public UserApi()
			: this((Configuration)null)
		{
		}

		public UserApi(string basePath)
			: base(basePath)
		{
		}

		public UserApi(Configuration configuration)
			: base(configuration)
		{
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> UserIsAuthorizationTicketExpiredAsync()
		{
			ApiResponse<HttpStatusResult> localVarResponse = await UserIsAuthorizationTicketExpiredAsyncWithHttpInfo();
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> UserIsAuthorizationTicketExpiredAsyncWithHttpInfo()
		{
			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "UserIsAuthorizationTicketExpired", Method.GET, "./api/User/IsAuthorizationTicketExpired",
				null, null, null).ConfigureAwait(false);
		}
	}
}
