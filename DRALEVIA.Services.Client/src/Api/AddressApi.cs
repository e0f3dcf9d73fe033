using System;
using DRALEVIA.Services.Client.Client;

namespace DRALEVIA.Services.Client.Api
{
	/// <summary>
	/// Client for the Address endpoints (./api/Address/..., see ApiClient.CallApiAsync&lt;T&gt;).
	/// </summary>
	public class AddressApi : ApiAccessor, IAddressApi
	{
		public AddressApi()
			: this((Configuration)null)
		{
		}

		public AddressApi(string basePath)
			: base(basePath)
		{
		}

		public AddressApi(Configuration configuration)
			: base(configuration)
		{
		}
	}
}
