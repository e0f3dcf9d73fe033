using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RestSharp.Portable;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Services.Client.Api
{
	/// <summary>
	/// Client for the enrollment endpoints. Each call builds its own header copy and sends through
	/// Configuration.V2ApiClient, so calls share no per-request state on this object.
	/// </summary>
	public class EnrollmentApi : IEnrollmentApi, IApiAccessor
	{
		/// <summary>
		/// This placeholder returns null, so it never raises anything. Every constructor replaces
		/// it with Configuration.DefaultExceptionFactory.
		/// </summary>
		private ExceptionFactory _exceptionFactory = (name, response) => null;

		/// <summary>
		/// Chains to the Configuration overload with null, which falls back to
		/// Configuration.Default.
		/// </summary>
		public EnrollmentApi()
			: this((Configuration)null)
		{
		}

		/// <summary>
		/// Builds a new Configuration holding only BasePath, so no settings are shared with
		/// Configuration.Default.
		/// </summary>
		public EnrollmentApi(string basePath)
		{
			this.Configuration = new Configuration { BasePath = basePath };
			this.ExceptionFactory = Configuration.DefaultExceptionFactory;
		}

		public EnrollmentApi(Configuration configuration = null)
		{
			Initialize(configuration);
		}

		private void Initialize(Configuration configuration)
		{
			// With null, this instance shares the process-wide Configuration.Default, and changes
			// to its headers reach every API object using it.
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
		/// Sets the base path of the API client.
		/// </summary>
		/// <value>The base path</value>
		[System.Obsolete("SetBasePath is deprecated, please do 'Configuration.ApiClient = new ApiClient(\"http://new-path\")' instead.")]
		public void SetBasePath(String basePath)
		{
			// do nothing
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
				// Every API call reads this property, so a combined delegate makes each call throw
				// InvalidOperationException before the response is examined. Only a single
				// returned exception can be thrown anyway.
				if (_exceptionFactory != null && _exceptionFactory.GetInvocationList().Length > 1)
				{
					throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
				}
				return _exceptionFactory;
			}
			set { _exceptionFactory = value; }
		}

		/// <summary>
		/// Gets the default header.
		/// </summary>
		/// <returns>Dictionary of HTTP header</returns>
		[System.Obsolete("DefaultHeader is deprecated, please use Configuration.DefaultHeader instead.")]
		public IDictionary<String, String> DefaultHeader()
		{
			// ReadOnlyDictionary wraps the live dictionary, so later changes to
			// Configuration.DefaultHeader show through this view.
			return new ReadOnlyDictionary<string, string>(this.Configuration.DefaultHeader);
		}

		/// <summary>
		/// Add default header.
		/// </summary>
		/// <param name="key">Header field name.</param>
		/// <param name="value">Header field value.</param>
		[System.Obsolete("AddDefaultHeader is deprecated, please use Configuration.AddDefaultHeader instead.")]
		public void AddDefaultHeader(string key, string value)
		{
			this.Configuration.AddDefaultHeader(key, value);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		/// <returns>MeterDatesResponse</returns>
		public async System.Threading.Tasks.Task<MeterDatesResponse> GetConnectDate(MeterDatesRequest request)
		{
			// This wrapper drops the status code and headers. Use GetConnectDateAsync when those
			// are needed.
			ApiResponse<MeterDatesResponse> localVarResponse = await GetConnectDateAsync(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		/// <returns>Task of ApiResponse (MeterDatesResponse)</returns>
		public async System.Threading.Tasks.Task<ApiResponse<MeterDatesResponse>> GetConnectDateAsync(MeterDatesRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling EnrollmentApi->GetOffers");

			// Esiid and PartnerNumber are appended unescaped, so a "/" inside either adds path
			// segments. Example: Esiid "123", PartnerNumber "45" gives
			// "./enrollment/meter/dates/123/45".
			var path = "./enrollment/meter/dates/" + request.Esiid + "/" + request.PartnerNumber;

			var pathParameters = new Dictionary<String, String>();
			var fileParameters = new Dictionary<String, FileParameter>();
			var queryParameters = new List<KeyValuePair<String, String>>();
			// This is a copy so that adding Accept below leaves the shared
			// Configuration.DefaultHeader untouched. If DefaultHeader already holds an "Accept"
			// key, Dictionary.Add throws ArgumentException.
			var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
			var formParams = new Dictionary<String, String>();
			var postBody = (Object)null;

			// to determine the Content-Type header
			String[] httpContentTypes = new String[] { "application/json", "text/json", "application/xml", "text/xml", "application/x-www-form-urlencoded", "text/html" };
			// These calls go through V2ApiClient, while GetBasePath reports ApiClient's URL, so
			// the two can differ.
			String httpContentType = Configuration.V2ApiClient.SelectHeaderContentType(httpContentTypes);

			// to determine the Accept header
			String[] httpHeaderAccepts = new String[] { "application/json", "text/json", "application/xml", "text/xml", "text/html" };
			String httpHeaderAccept = this.Configuration.V2ApiClient.SelectHeaderAccept(httpHeaderAccepts);
			if (httpHeaderAccept != null)
				headerParams.Add("Accept", httpHeaderAccept);

			// make the HTTP request
			var response = await this.Configuration.V2ApiClient.CallApiAsync(path,
							Method.GET,
							queryParameters, postBody, headerParams, formParams, fileParameters,
							pathParameters, httpContentType) as IRestResponse;

			int statusCode = (int)response.StatusCode;

			// The factory runs before deserialization, so an error status surfaces as the returned
			// exception and not as an ApiResponse with unusable Data.
			if (ExceptionFactory != null)
			{
				// The name passed here is what the exception message reports as the failing
				// operation.
				Exception exception = ExceptionFactory("GetConnectDate", response);
				if (exception != null) throw exception;
			}

			var responseData = this.Configuration.V2ApiClient.Deserialize(response, typeof(MeterDatesResponse), false);

			return new ApiResponse<MeterDatesResponse>(statusCode,
				response.Headers.ToDictionary(x => x.Key, x => x.Value.ToString()),
				(MeterDatesResponse)responseData);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		/// <returns>GetOffersResponse</returns>
		public async System.Threading.Tasks.Task<GetOffersResponse> GetOffers(GetOffersRequest request)
		{
			ApiResponse<GetOffersResponse> localVarResponse = await GetOffersAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		/// <returns>Task of ApiResponse (GetOffersResponse)</returns>
		public async System.Threading.Tasks.Task<ApiResponse<GetOffersResponse>> GetOffersAsyncWithHttpInfo(GetOffersRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling EnrollmentApi->GetOffers");
			
			// The path has no parameters; the whole request travels in the POST body.
			var path_ = "./enrollment/offerset";

			var pathParams = new Dictionary<String, String>();
			var fileParams = new Dictionary<String, FileParameter>();
			var queryParams = new List<KeyValuePair<String, String>>();
			var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
			var formParams = new Dictionary<String, String>();
			Object postBody = null;

			// to determine the Content-Type header
			string[] httpContentTypes = new string[] {
				"application/json", 
				"text/json", 
				"application/xml", 
				"text/xml", 
				"application/x-www-form-urlencoded", 
				"text/html" 
			};
			String httpContentType = this.Configuration.V2ApiClient.SelectHeaderContentType(httpContentTypes);

			// to determine the Accept header
			String[] httpHeaderAccepts = new String[] { 
				"application/json", 
				"text/json", 
				"application/xml", 
				"text/xml", 
				"text/html" 
			};
			String httpHeaderAccept = this.Configuration.V2ApiClient.SelectHeaderAccept(httpHeaderAccepts);
			if (httpHeaderAccept != null)
				headerParams.Add("Accept", httpHeaderAccept);

			// make the HTTP request
			if (request != null && request.GetType() != typeof(byte[]))
			{
				// The request model is serialized here by the client, so CallApiAsync receives the
				// body already serialized.
				postBody = this.Configuration.V2ApiClient.Serialize(request); // http body (model) parameter
			}
			else
			{
				postBody = request; // byte array
			}
				var response = await this.Configuration.V2ApiClient.CallApiAsync(path_,
				Method.POST,
				queryParams, postBody, headerParams, formParams, fileParams,
				pathParams, httpContentType);

			IRestResponse responseHttp = response as IRestResponse;

			int statusCode = (int)responseHttp.StatusCode;
			
			if (ExceptionFactory != null)
			{
				// This operation name differs from the method name and appears as such in
				// exception messages.
				Exception exception = ExceptionFactory("GetOffersEnrollment", responseHttp);
				if (exception != null) throw exception;
			}
			
			var responseData = this.Configuration.V2ApiClient.Deserialize(responseHttp, typeof(GetOffersResponse), false);
			
			return new ApiResponse<GetOffersResponse>(statusCode,
				responseHttp.Headers.ToDictionary(x => x.Key, x => x.Value.ToString()),
				(GetOffersResponse) responseData);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		/// <returns>ChangePlanResponse</returns>
		public async System.Threading.Tasks.Task<ChangePlanResponse> ChangePlan(ChangePlanRequest request)
		{
			ApiResponse<ChangePlanResponse> localVarResponse = await ChangePlanAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		/// <returns>Task of ApiResponse (ChangePlanResponse)</returns>
		public async System.Threading.Tasks.Task<ApiResponse<ChangePlanResponse>> ChangePlanAsyncWithHttpInfo(ChangePlanRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling EnrollmentApi->ChangePlan");

			// Swapping a plan is a POST with the serialized ChangePlanRequest as the body.
			var path_ = "./enrollment/shopping/swap";

			var pathParams = new Dictionary<String, String>();
			var fileParams = new Dictionary<String, FileParameter>();
			var queryParams = new List<KeyValuePair<String, String>>();
			var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
			var formParams = new Dictionary<String, String>();
			Object postBody = null;

			// to determine the Content-Type header
			string[] httpContentTypes = new string[] {
				"application/json", 
				"text/json", 
				"application/xml", 
				"text/xml", 
				"application/x-www-form-urlencoded", 
				"text/html" 
			};
			String httpContentType = this.Configuration.V2ApiClient.SelectHeaderContentType(httpContentTypes);

			// to determine the Accept header
			String[] httpHeaderAccepts = new String[] { 
				"application/json", 
				"text/json", 
				"application/xml", 
				"text/xml", 
				"text/html" 
			};
			String httpHeaderAccept = this.Configuration.V2ApiClient.SelectHeaderAccept(httpHeaderAccepts);
			if (httpHeaderAccept != null)
				headerParams.Add("Accept", httpHeaderAccept);

			// make the HTTP request
			if (request != null && request.GetType() != typeof(byte[]))
			{
				postBody = this.Configuration.V2ApiClient.Serialize(request); // http body (model) parameter
			}
			else
			{
				postBody = request; // byte array
			}
			
    		var response = await this.Configuration.V2ApiClient.CallApiAsync(path_,
    		    Method.POST,
    			queryParams, postBody, headerParams, formParams, fileParams,
    			pathParams, httpContentType);

			IRestResponse responseHttp = response as IRestResponse;

			int statusCode = (int)responseHttp.StatusCode;
			
			if (ExceptionFactory != null)
			{
				// The exception is thrown before any deserialization, so no partial
				// ChangePlanResponse is produced on failure.
				Exception exception = ExceptionFactory("ChangePlanEnrollment", responseHttp);
				if (exception != null) throw exception;
			}
			var responseData = this.Configuration.V2ApiClient.Deserialize(responseHttp, typeof(ChangePlanResponse), false);
			
			return new ApiResponse<ChangePlanResponse>(statusCode,
				responseHttp.Headers.ToDictionary(x => x.Key, x => x.Value.ToString()),
				(ChangePlanResponse) responseData);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		/// <returns>Task</returns>
		public async System.Threading.Tasks.Task RenewPlan()
		{
			// The request has no body and the response carries no data.
			var path_ = "./enrollment/renewplan";

			var pathParams = new Dictionary<String, String>();
			var fileParams = new Dictionary<String, FileParameter>();
			var queryParams = new List<KeyValuePair<String, String>>();
			var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
			var formParams = new Dictionary<String, String>();
			Object postBody = null;

			// to determine the Content-Type header
			string[] httpContentTypes = new string[] {
				"application/json", 
				"text/json" 
			};
			String httpContentType = this.Configuration.V2ApiClient.SelectHeaderContentType(httpContentTypes);

			var response = await this.Configuration.V2ApiClient.CallApiAsync(path_,
				Method.POST,
				queryParams, postBody, headerParams, formParams, fileParams,
				pathParams, httpContentType);

			IRestResponse responseHttp = response as IRestResponse;

			if (ExceptionFactory != null)
			{
				Exception exception = ExceptionFactory("RenewPlan", responseHttp);
				if (exception != null) throw exception;
			}
		}
	}
}
