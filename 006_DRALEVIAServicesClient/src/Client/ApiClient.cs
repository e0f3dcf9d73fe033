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
