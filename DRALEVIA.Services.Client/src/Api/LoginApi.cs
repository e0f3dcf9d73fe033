using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using RestSharp.Portable;

namespace DRALEVIA.Services.Client.Api
{
	/// <summary>
	/// Client for the site's auth login and logout endpoints.
	/// </summary>
	public class LoginApi : ILoginApi, IApiAccessor
	{
		/// <summary>
		/// This placeholder returns null. Each constructor replaces it with
		/// Configuration.DefaultExceptionFactory.
		/// </summary>
		private ExceptionFactory _exceptionFactory = (name, response) => null;

		public LoginApi()
			: this((Configuration)null)
		{
		}

		public LoginApi(string basePath)
		{
			this.Configuration = new Configuration { BasePath = basePath };
			this.ExceptionFactory = Configuration.DefaultExceptionFactory;
		}

		/// <summary>
		/// This overload has no default argument, but Initialize still maps null to
		/// Configuration.Default.
		/// </summary>
		public LoginApi(Configuration configuration)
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
				// A combined delegate makes every login or logout call throw
				// InvalidOperationException here.
				if (_exceptionFactory != null && _exceptionFactory.GetInvocationList().Length > 1)
				{
					throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
				}
				return _exceptionFactory;
			}
			set { _exceptionFactory = value; }
		}
		
		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		/// <returns>SitecoreResponseEntity</returns>
		public async Task<SitecoreResponseEntity> LoginAsync(LoginRequest request)
		{
			// Status code and headers are dropped. Use LoginAsyncWithHttpInfo to inspect them.
			ApiResponse<SitecoreResponseEntity> localVarResponse = await LoginAsyncWithHttpInfo(request);
			return localVarResponse.Data;

		}

		/// <summary>
		/// Login to Sitecore using the credentials provided. 
		/// </summary>
		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		/// <returns>Task of ApiResponse (SitecoreResponseEntity)</returns>
		public async System.Threading.Tasks.Task<ApiResponse<SitecoreResponseEntity>> LoginAsyncWithHttpInfo(LoginRequest request)
		{
			// verify the required parameter 'LoginRequest' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'LoginRequest' when calling LoginApi-> Login");
			// verify the required parameter 'Username' is set
			if (request.Username == null)
				throw new ApiException(400, "Missing required parameter 'Username' when calling LoginApi->Login");
			// verify the required parameter 'Username' is set
			if (request.Username == null)
				throw new ApiException(400, "Missing required parameter 'Username' when calling LoginApi->Login");
			// verify the required parameter 'Username' is set
			if (request.Username == null)
				throw new ApiException(400, "Missing required parameter 'Username' when calling LoginApi->Login");

			var path_ = "./sitecore/api/ssc/auth/login";

			var pathParams = new Dictionary<String, String>();
			var fileParams = new Dictionary<String, FileParameter>();
			var queryParams = new List<KeyValuePair<String, String>>();
			// This is a copy, so the Accept header added below stays local to this request. An
			// existing "Accept" key in DefaultHeader makes Add throw ArgumentException.
			var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
			var formParams = new Dictionary<String, String>();
			Object postBody = null;

			// to determine the Content-Type header
			string[] httpContentTypes = new string[] {};
			String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

			// to determine the Accept header
			String[] httpHeaderAccepts = new String[] { 
				"application/json", 
				"text/json", 
				"application/xml", 
				"text/xml", 
				"text/html" 
			};
			String httpHeaderAccept = DRALEVIA.Services.Client.Client.Configuration.Default.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
			if (httpHeaderAccept != null)
				headerParams.Add("Accept", httpHeaderAccept);

			if (request != null && request.GetType() != typeof(byte[]))
			{
				// The credentials object is serialized into the POST body.
				postBody = DRALEVIA.Services.Client.Client.Configuration.Default.ApiClient.Serialize(request); // http body (model) parameter
			}
			else
			{
				postBody = request; // byte array
			}
			// make the HTTP request
			var response = await this.Configuration.ApiClient.CallApiAsync(path_,
				Method.POST,
				queryParams, postBody, headerParams, formParams, fileParams,
				pathParams, httpContentType);

			IRestResponse responseHttp = response as IRestResponse;

			int statusCode = (int)responseHttp.StatusCode;
			
			if (ExceptionFactory != null)
			{
				// Rejected credentials surface only through the exception this factory returns.
				Exception exception = ExceptionFactory("Login", responseHttp);
				if (exception != null) throw exception;
			}
			// The response is deserialized only after the factory has returned no exception.
			var responseData = Configuration.ApiClient.Deserialize(responseHttp, typeof(SitecoreResponseEntity), false);

			return new ApiResponse<SitecoreResponseEntity>(statusCode,
				responseHttp.Headers.ToDictionary(x => x.Key, x => x.Value.ToString()),
				(SitecoreResponseEntity) responseData);
		}
		
		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		/// <returns>True once the call has been made</returns>
		public async Task<bool> LogoutAsync()
		{
			// The result is always true when no exception is thrown, so failure can only show up
			// as an exception.
			bool response = await LogoutAsyncWithHttpInfo();
			return response;
		}

		/// <summary>
		/// Logout current user from Sitecore. 
		/// </summary>
		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		/// <returns>True once the call has been made</returns>
		public async System.Threading.Tasks.Task<bool> LogoutAsyncWithHttpInfo()
		{
			var path_ = "./sitecore/api/ssc/auth/logout";

			var pathParams = new Dictionary<String, String>();
			var fileParams = new Dictionary<String, FileParameter>();
			var queryParams = new List<KeyValuePair<String, String>>();
			var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
			var formParams = new Dictionary<String, String>();
			// Logout sends no body; the server identifies the session from the request itself.
			Object postBody = null;

			// to determine the Content-Type header
			string[] httpContentTypes = new string[] {};
			String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

			// to determine the Accept header
			String[] httpHeaderAccepts = new String[] { 
				"application/json", 
				"text/json", 
				"application/xml", 
				"text/xml", 
				"text/html" 
			};
			String httpHeaderAccept = DRALEVIA.Services.Client.Client.Configuration.Default.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
			if (httpHeaderAccept != null)
				headerParams.Add("Accept", httpHeaderAccept);

			// make the HTTP request
			var response = await this.Configuration.ApiClient.CallApiAsync(path_,
				Method.POST,
				queryParams, postBody, headerParams, formParams, fileParams,
				pathParams, httpContentType);

			IRestResponse responseHttp = response as IRestResponse;

			int statusCode = (int)responseHttp.StatusCode;
			
			if (ExceptionFactory != null)
			{
				// This is the only place a failed logout is reported.
				Exception exception = ExceptionFactory("Logout", responseHttp);
				if (exception != null) throw exception;
			}

			// The response body is never read.
			return true;
		}
	}
}
