using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RestSharp.Portable;
using RestSharp.Portable.HttpClient;

namespace DRALEVIA.Services.Client.Client
{
    /// <summary>
    /// API client is mainly responsible for making the HTTP call to the API backend.
    /// </summary>
    public class ApiClient
    {
        private readonly JsonSerializerSettings serializerSettings = new JsonSerializerSettings
        {
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor
        };

        public ApiClient(string basePath)
        {
            if (String.IsNullOrEmpty(basePath))
                throw new ArgumentException("basePath cannot be empty");

            RestClient = new RestClient(basePath) { HttpClientFactory = new CustomHttpClientFactory() };
        }

        /// <summary>
        /// Gets the RestClient.
        /// </summary>
        public RestClient RestClient { get; private set; }

        /// <summary>
        /// Makes the asynchronous HTTP request.
        /// </summary>
        /// <returns>The IRestResponse of the call, whatever its status.</returns>
        public async Task<Object> CallApiAsync(
            String path, Method method, List<KeyValuePair<String, String>> queryParams, Object postBody,
            Dictionary<String, String> headerParams, Dictionary<String, String> formParams,
            Dictionary<String, FileParameter> fileParams, Dictionary<String, String> pathParams,
            String contentType)
        {
            var request = new RestRequest(path, method);
            foreach (var param in pathParams)
                request.AddParameter(param.Key, param.Value, ParameterType.UrlSegment);
            foreach (var param in queryParams)
                request.AddParameter(param.Key, param.Value, ParameterType.QueryString);
            foreach (var param in headerParams)
                request.AddParameter(param.Key, param.Value, ParameterType.HttpHeader);
            if (formParams.Count > 0)
                request.AddParameter("application/x-www-form-urlencoded", String.Join("&", formParams.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? ""))), ParameterType.RequestBody, "application/x-www-form-urlencoded");
            else if (postBody != null)
                request.AddParameter(contentType, postBody, ParameterType.RequestBody, contentType);

            return await RestClient.Execute(request).ConfigureAwait(false);
        }

        // Request scheme of the API classes (all but LoginApi and EnrollmentApi, whose paths stay
        // their own): every call goes to "./api/{Area}/{Operation}" relative to the configuration's
        // base path. Area is the interface name without the leading I and the trailing Api
        // (ICustomerApi -> Customer); Operation is the method name without the Area prefix and
        // without the Async suffix (CustomerGetUserBPAsync -> ./api/Customer/GetUserBP,
        // GetUsernameByEmailAsync -> ./api/Customer/GetUsernameByEmail); the sync, async and
        // WithHttpInfo forms of one operation share its path. Simple arguments (string,
        // numbers, bool as true/false, enums by name, DateTime as yyyy-MM-dd'T'HH:mm:ss) go as query
        // parameters named exactly as the C# parameters, nulls left out. One request-object argument
        // goes as the JSON body and makes the call a POST; with no body it is a GET. The answer is
        // JSON, except Stream and byte[] results, which are the raw body.
        /// <summary>
        /// Makes the HTTP request of an API class and reads its answer as T.
        /// </summary>
        /// <param name="accessor">The API object: its Configuration.DefaultHeader and ExceptionFactory are used.</param>
        /// <param name="methodName">The name handed to the ExceptionFactory.</param>
        public async Task<ApiResponse<T>> CallApiAsync<T>(IApiAccessor accessor, String methodName, Method method, String path,
            Dictionary<String, String> pathParams, IDictionary<String, Object> queryParams, Object body)
        {
            var headerParams = new Dictionary<String, String>(accessor.Configuration.DefaultHeader);
            String httpContentType = SelectHeaderContentType(new String[] { "application/json", "text/json" });
            String httpHeaderAccept = SelectHeaderAccept(new String[] { "application/json", "text/json", "application/xml", "text/xml", "text/html" });
            if (httpHeaderAccept != null)
                headerParams.Add("Accept", httpHeaderAccept);

            var query = new List<KeyValuePair<String, String>>();
            foreach (var param in queryParams ?? new Dictionary<String, Object>())
            {
                if (param.Value == null)
                    continue;
                String value = param.Value is DateTime ? ((DateTime)param.Value).ToString("yyyy-MM-dd'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)
                    : param.Value is bool ? ((bool)param.Value ? "true" : "false")
                    : Convert.ToString(param.Value, System.Globalization.CultureInfo.InvariantCulture);
                query.Add(new KeyValuePair<String, String>(param.Key, value));
            }

            Object postBody = body != null && body.GetType() != typeof(byte[]) ? Serialize(body) : body;

            var response = (IRestResponse)await CallApiAsync(path, method, query, postBody, headerParams,
                new Dictionary<String, String>(), new Dictionary<String, FileParameter>(),
                pathParams ?? new Dictionary<String, String>(), httpContentType).ConfigureAwait(false);

            // The factory sees the answer before its body is read.
            if (accessor.ExceptionFactory != null)
            {
                Exception exception = accessor.ExceptionFactory(methodName, response);
                if (exception != null) throw exception;
            }

            return new ApiResponse<T>((int)response.StatusCode,
                response.Headers.ToDictionary(x => x.Key, x => x.Value.ToString()),
                (T)Deserialize(response, typeof(T), false));
        }

        /// <summary>
        /// Deserializes the JSON string into a proper object; byte[], Stream and String take the body as it is.
        /// </summary>
        /// <param name="throwOnMissingMember">Whether a JSON member that the type lacks fails the call.</param>
        public object Deserialize(IRestResponse response, Type type, bool throwOnMissingMember)
        {
            if (type == typeof(byte[]))
                return response.RawBytes;
            if (type == typeof(Stream))
                return new MemoryStream(response.RawBytes ?? new byte[0]);
            if (type == typeof(String) && !(response.ContentType ?? "").Contains("json"))
                return response.Content;
            try
            {
                var settings = new JsonSerializerSettings
                {
                    ConstructorHandling = serializerSettings.ConstructorHandling,
                    MissingMemberHandling = throwOnMissingMember ? MissingMemberHandling.Error : MissingMemberHandling.Ignore
                };
                return JsonConvert.DeserializeObject(response.Content, type, settings);
            }
            catch (Exception e)
            {
                throw new ApiException(500, e.Message);
            }
        }

        /// <summary>
        /// Serialize an input (model) into JSON string
        /// </summary>
        public String Serialize(object obj)
        {
            try
            {
                return obj != null ? JsonConvert.SerializeObject(obj) : null;
            }
            catch (Exception e)
            {
                throw new ApiException(500, e.Message);
            }
        }

        /// <summary>
        /// Select the Content-Type header's value from the given content-type array:
        /// JSON where it is offered, else the first one, or application/json when none is given.
        /// </summary>
        public String SelectHeaderContentType(String[] contentTypes)
        {
            if (contentTypes.Length == 0)
                return "application/json";
            return contentTypes.FirstOrDefault(c => c.ToLower().Contains("json")) ?? contentTypes[0];
        }

        /// <summary>
        /// Select the Accept header's value from the given accepts array:
        /// JSON where it is accepted, else all of them; null when none is given.
        /// </summary>
        public String SelectHeaderAccept(String[] accepts)
        {
            if (accepts.Length == 0)
                return null;
            if (accepts.Contains("application/json", StringComparer.OrdinalIgnoreCase))
                return "application/json";
            return String.Join(",", accepts);
        }
    }
}
