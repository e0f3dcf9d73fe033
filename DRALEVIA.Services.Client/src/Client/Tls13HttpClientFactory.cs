/*
 * Declares a sealed HTTP client factory that adds no members, so it behaves exactly like
 * DefaultHttpClientFactory.
 */
using System.Net.Http;
using System.Security.Authentication;

using RestSharp.Portable;
using RestSharp.Portable.HttpClient;
using RestSharp.Portable.HttpClient.Impl;

namespace DRALEVIA.Services.Client.Client
{
    public sealed class Tls13HttpClientFactory : DefaultHttpClientFactory
    {
    }
}
