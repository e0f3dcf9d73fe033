using System;
using DRALEVIA.Services.Client.Client;

namespace DRALEVIA.Services.Client.Api
{
	/// <summary>
	/// Client for the Tokenizer endpoints (./api/Tokenizer/..., see ApiClient.CallApiAsync&lt;T&gt;).
	/// </summary>
	public class TokenizerApi : ITokenizerApi, IApiAccessor
	{
		/// <summary>
		/// This placeholder returns null. Each constructor replaces it with
		/// Configuration.DefaultExceptionFactory.
		/// </summary>
		private ExceptionFactory _exceptionFactory = (name, response) => null;

		public TokenizerApi()
			: this((Configuration)null)
		{
		}

		public TokenizerApi(string basePath)
		{
			this.Configuration = new Configuration { BasePath = basePath };
			this.ExceptionFactory = Configuration.DefaultExceptionFactory;
		}

		/// <summary>
		/// Initialize maps null to Configuration.Default.
		/// </summary>
		public TokenizerApi(Configuration configuration)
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
	}
}
