using System;
using DRALEVIA.Services.Client.Client;

namespace DRALEVIA.Services.Client.Api
{
	/// <summary>
	/// Client for the Configuration endpoints (./api/Configuration/..., see ApiClient.CallApiAsync&lt;T&gt;).
	/// </summary>
	public class ConfigurationApi : ApiAccessor, IConfigurationApi
	{
		public ConfigurationApi()
			: this((Configuration)null)
		{
		}

		public ConfigurationApi(string basePath)
			: base(basePath)
		{
		}

		public ConfigurationApi(Configuration configuration)
			: base(configuration)
		{
		}
	}
}
