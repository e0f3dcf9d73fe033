using System;
using System.Collections.Generic;
using RestSharp.Portable;

namespace DRALEVIA.Services.Client.Client
{
    /// <summary>
    /// Represents a set of configuration settings: the base paths of the two service versions,
    /// their clients and the headers sent with every call.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// Turns an error status into an ApiException that carries the status and the body.
        /// </summary>
        public static readonly ExceptionFactory DefaultExceptionFactory = (methodName, response) =>
        {
            var status = (int)response.StatusCode;
            if (status >= 400)
                return new ApiException(status, String.Format("Error calling {0}: {1}", methodName, response.Content), response.Content);
            if (status == 0)
                return new ApiException(status, String.Format("Error calling {0}: {1}", methodName, response.StatusDescription), response.StatusDescription);
            return null;
        };

        /// <summary>
        /// Gets or sets the default configuration, shared by every API created without one.
        /// </summary>
        public static Configuration Default { get; set; } = new GlobalConfiguration();

        public Configuration()
        {
            BasePath = "http://localhost/";
            V2BasePath = "http://localhost/";
        }

        /// <summary>
        /// Gets or sets the base path; setting it gives the configuration a client for that path.
        /// </summary>
        public string BasePath
        {
            get { return ApiClient.RestClient.BaseUrl.ToString(); }
            set { ApiClient = new ApiClient(value); }
        }

        /// <summary>
        /// Gets or sets the base path of the second version of the services.
        /// </summary>
        public string V2BasePath
        {
            get { return V2ApiClient.RestClient.BaseUrl.ToString(); }
            set { V2ApiClient = new ApiClient(value); }
        }

        public ApiClient ApiClient { get; private set; }

        public ApiClient V2ApiClient { get; private set; }

        /// <summary>
        /// Gets or sets the headers sent with every call.
        /// </summary>
        public IDictionary<string, string> DefaultHeader { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Adds a default header, replacing one of the same name.
        /// </summary>
        public void AddDefaultHeader(string key, string value)
        {
            DefaultHeader[key] = value;
        }
    }
}
