using System;
using DRALEVIA.Services.Client.Client;

namespace DRALEVIA.Services.Client.Api
{
	/// <summary>
	/// Client for the Tokenizer endpoints (./api/Tokenizer/..., see ApiClient.CallApiAsync&lt;T&gt;).
	/// </summary>
	public class TokenizerApi : ApiAccessor, ITokenizerApi
	{
		public TokenizerApi()
			: this((Configuration)null)
		{
		}

		public TokenizerApi(string basePath)
			: base(basePath)
		{
		}

		public TokenizerApi(Configuration configuration)
			: base(configuration)
		{
		}
	}
}
