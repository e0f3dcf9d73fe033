// Stand-in for the RestSharp.Portable library (not served here): only the members the REST client
// uses, sending real HTTP requests through System.Net.Http.HttpClient.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using RestSharp.Portable.HttpClient.Impl;

namespace RestSharp.Portable
{
    public enum Method { GET, POST, PUT, DELETE, PATCH, HEAD, OPTIONS }

    /// <summary>
    /// This stub knows four parameter kinds, unlike RestSharp.Portable, which also has others such
    /// as GetOrPost.
    /// </summary>
    public enum ParameterType { QueryString, UrlSegment, HttpHeader, RequestBody }

    public interface IRestClient
    {
        Uri BaseUrl { get; set; }
    }

    public interface IHttpClientFactory
    {
        System.Net.Http.HttpClient CreateClient(IRestClient client);
    }

    public interface IRestResponse
    {
        HttpStatusCode StatusCode { get; }
        string StatusDescription { get; }
        string Content { get; }
        byte[] RawBytes { get; }
        string ContentType { get; }
        IDictionary<string, string> Headers { get; }
    }

    public class Parameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public ParameterType Type { get; set; }
        public string ContentType { get; set; }
    }

    public interface IRestRequest
    {
        string Resource { get; }
        Method Method { get; }
        IList<Parameter> Parameters { get; }
    }

    public class RestRequest : IRestRequest
    {
        public RestRequest(string resource, Method method)
        {
            Resource = resource;
            Method = method;
        }

        public string Resource { get; }
        public Method Method { get; }
        public IList<Parameter> Parameters { get; } = new List<Parameter>();

        public RestRequest AddParameter(string name, object value, ParameterType type, string contentType = null)
        {
            Parameters.Add(new Parameter { Name = name, Value = value, Type = type, ContentType = contentType });
            return this;
        }
    }

    internal class RestResponse : IRestResponse
    {
        public HttpStatusCode StatusCode { get; set; }
        public string StatusDescription { get; set; }
        public string Content => RawBytes == null ? null : Encoding.UTF8.GetString(RawBytes);
        public byte[] RawBytes { get; set; }
        public string ContentType { get; set; }
        public IDictionary<string, string> Headers { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    }
}

namespace RestSharp.Portable.HttpClient
{
    /// <summary>Sends a request to BaseUrl + the request's resource and returns the answer, whatever its status.</summary>
    public class RestClient : IRestClient
    {
        public RestClient(string baseUrl) : this(new Uri(baseUrl)) { }

        public RestClient(Uri baseUrl)
        {
            BaseUrl = baseUrl;
        }

        public Uri BaseUrl { get; set; }

        public IHttpClientFactory HttpClientFactory { get; set; } = new DefaultHttpClientFactory();

        /// <summary>
        /// Any status code comes back as a response here, unlike RestSharp.Portable, which throws
        /// for a status outside 2xx unless IgnoreResponseStatusCode is set.
        /// </summary>
        public async Task<IRestResponse> Execute(IRestRequest request)
        {
            var resource = request.Resource;
            foreach (var p in request.Parameters.Where(p => p.Type == ParameterType.UrlSegment))
                resource = resource.Replace("{" + p.Name + "}", Uri.EscapeDataString(Convert.ToString(p.Value)));
            var query = string.Join("&", request.Parameters.Where(p => p.Type == ParameterType.QueryString)
                .Select(p => Uri.EscapeDataString(p.Name) + "=" + Uri.EscapeDataString(Convert.ToString(p.Value) ?? "")));
            var baseText = BaseUrl.ToString();
            var uri = new Uri(new Uri(baseText.EndsWith("/") ? baseText : baseText + "/"), resource + (query.Length > 0 ? "?" + query : ""));

            using (var message = new HttpRequestMessage(new HttpMethod(request.Method.ToString()), uri))
            {
                var body = request.Parameters.FirstOrDefault(p => p.Type == ParameterType.RequestBody);
                if (body != null)
                {
                    message.Content = body.Value is byte[] bytes ? new ByteArrayContent(bytes) : new StringContent(Convert.ToString(body.Value), Encoding.UTF8);
                    message.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(body.ContentType ?? "application/json");
                }
                foreach (var p in request.Parameters.Where(p => p.Type == ParameterType.HttpHeader))
                {
                    if (!message.Headers.TryAddWithoutValidation(p.Name, Convert.ToString(p.Value)) && message.Content != null)
                        message.Content.Headers.TryAddWithoutValidation(p.Name, Convert.ToString(p.Value));
                }

                var client = HttpClientFactory.CreateClient(this);
                using (var answer = await client.SendAsync(message).ConfigureAwait(false))
                {
                    var response = new RestResponse
                    {
                        StatusCode = answer.StatusCode,
                        StatusDescription = answer.ReasonPhrase,
                        RawBytes = await answer.Content.ReadAsByteArrayAsync().ConfigureAwait(false),
                        ContentType = answer.Content.Headers.ContentType?.ToString(),
                    };
                    foreach (var h in answer.Headers.Concat(answer.Content.Headers))
                        response.Headers[h.Key] = string.Join(",", h.Value);
                    return response;
                }
            }
        }
    }
}

namespace RestSharp.Portable.HttpClient.Impl
{
    /// <summary>Builds the HttpClient for a RestClient from the handler that CreateMessageHandler gives.</summary>
    public class DefaultHttpClientFactory : IHttpClientFactory
    {
        public virtual System.Net.Http.HttpClient CreateClient(IRestClient client)
        {
            return new System.Net.Http.HttpClient(CreateMessageHandler(client));
        }

        protected virtual HttpMessageHandler CreateMessageHandler(IRestClient client)
        {
            return new HttpClientHandler();
        }
    }
}
