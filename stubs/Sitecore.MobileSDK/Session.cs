// Stand-in for the Sitecore Mobile SDK (not served here): the session that reads items and media
// from the content service with real HTTP. Its REST scheme, under the session's host ({host}):
//   POST {host}/sitecore/api/ssc/auth/login  body {"domain","username","password"}  (once, before the
//        first read; the session keeps the cookies it answers with; any status but 2xx fails)
//   GET  {host}/sitecore/api/ssc/item/{id}?database={db}&language={lang}&includeStandardTemplateFields={true|false}
//        -> one item object
//   GET  {host}/sitecore/api/ssc/item?path={path}&database={db}&language={lang}  -> one item object
//   GET  {host}/sitecore/api/ssc/item/{id}/children?database={db}&language={lang}&includeStandardTemplateFields=...
//        -> array of item objects
//   GET  {host}/{media path without its leading '~' and '/'}?language={lang}  -> the media bytes
// An item object is {"ItemID","ItemName","ItemPath","TemplateID","TemplateName","DisplayName",
// "HasChildren","ItemLanguage","ItemVersion", plus each field (e.g. "__Revision") as a property};
// every property is one of the item's fields. 404 on an item read gives an empty response; any
// other status but 2xx throws SitecoreMobileSdkException. database/language default to the session's.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Sitecore.MobileSDK.API.Exceptions;
using Sitecore.MobileSDK.API.Items;
using Sitecore.MobileSDK.API.Request;
using Sitecore.MobileSDK.API.Session;
using Sitecore.MobileSDK.PasswordProvider;
using Sitecore.MobileSDK.SSC.Extensions;

namespace Sitecore.MobileSDK.API.Session
{
    public interface ISitecoreSSCSession : IDisposable
    {
        Task<ScItemsResponse> ReadItemAsync(IReadItemsByPathRequest request);

        Task<ScItemsResponse> ReadItemAsync(IReadItemsByIdRequest request);

        Task<ScItemsResponse> ReadChildrenAsync(IReadItemsByIdRequest request);

        Task<Stream> DownloadMediaResourceAsync(IMediaResourceDownloadRequest request);
    }
}

namespace Sitecore.MobileSDK.API
{
    public static class SitecoreSSCSessionBuilder
    {
        public static SessionBuilder AuthenticatedSessionWithHost(string host) => new SessionBuilder(host);
    }

    public class SessionBuilder
    {
        private readonly ScSession session = new ScSession();

        internal SessionBuilder(string host)
        {
            session.Host = host.TrimEnd('/');
        }

        public SessionBuilder Credentials(ScUnsecuredCredentialsProvider credentials)
        {
            session.Username = credentials.Username;
            session.Password = credentials.Password;
            session.Domain = credentials.Domain;
            session.HasCredentials = true;
            return this;
        }

        public SessionBuilder DefaultDatabase(string database)
        {
            session.Database = database;
            return this;
        }

        public SessionBuilder DefaultLanguage(string language)
        {
            session.Language = language;
            return this;
        }

        // Kept with the session; media paths are read under the host as they are given.
        public SessionBuilder MediaLibraryRoot(string mediaLibraryRoot)
        {
            session.MediaLibraryRoot = mediaLibraryRoot;
            return this;
        }

        public SessionBuilder MediaPrefix(string mediaPrefix)
        {
            session.MediaPrefix = mediaPrefix;
            return this;
        }

        public SessionBuilder DefaultMediaResourceExtension(string extension)
        {
            session.MediaResourceExtension = extension;
            return this;
        }

        public ISitecoreSSCSession BuildSession() => session;
    }
}

namespace Sitecore.MobileSDK.SSC.Extensions
{
    internal class ScSession : ISitecoreSSCSession
    {
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        private bool loggedIn;

        internal string Host, Username, Password, Domain, Database, Language;
        internal string MediaLibraryRoot, MediaPrefix, MediaResourceExtension;
        internal bool HasCredentials;

        public Task<ScItemsResponse> ReadItemAsync(IReadItemsByPathRequest request) =>
            ReadAsync("/sitecore/api/ssc/item?path=" + Uri.EscapeDataString(request.ItemPath), request.Database, request.Language, null);

        public Task<ScItemsResponse> ReadItemAsync(IReadItemsByIdRequest request) =>
            ReadAsync("/sitecore/api/ssc/item/" + Uri.EscapeDataString(request.ItemId) + "?", request.Database, request.Language, request.IncludeStandardTemplateFields);

        public Task<ScItemsResponse> ReadChildrenAsync(IReadItemsByIdRequest request) =>
            ReadAsync("/sitecore/api/ssc/item/" + Uri.EscapeDataString(request.ItemId) + "/children?", request.Database, request.Language, request.IncludeStandardTemplateFields);

        public async Task<Stream> DownloadMediaResourceAsync(IMediaResourceDownloadRequest request)
        {
            // MediaLibraryRoot, MediaPrefix and MediaResourceExtension play no part here, though
            // the SDK builds media URLs from them.
            var url = Host + "/" + request.MediaPath.TrimStart('~', '/') + "?language=" + Uri.EscapeDataString(request.Language ?? Language ?? "");
            var response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url)).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                throw new SitecoreMobileSdkException($"Media '{request.MediaPath}' could not be read: {(int)response.StatusCode} {response.ReasonPhrase}");
            }
            return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
        }

        private async Task<ScItemsResponse> ReadAsync(string pathAndQuery, string database, string language, bool? includeStandardTemplateFields)
        {
            database = database ?? Database;
            language = language ?? Language;
            var url = Host + pathAndQuery
                + (pathAndQuery.EndsWith("?") ? "" : "&") + "database=" + Uri.EscapeDataString(database ?? "")
                + "&language=" + Uri.EscapeDataString(language ?? "")
                + (includeStandardTemplateFields.HasValue ? "&includeStandardTemplateFields=" + (includeStandardTemplateFields.Value ? "true" : "false") : "");
            var response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url)).ConfigureAwait(false);
            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                return ScItemsResponse.Parse("[]", database, language);
            }
            if (!response.IsSuccessStatusCode)
            {
                throw new SitecoreMobileSdkException($"Items could not be read from {url}: {(int)response.StatusCode} {response.ReasonPhrase}");
            }
            var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            try
            {
                return ScItemsResponse.Parse(json, database, language);
            }
            catch (Exception e) when (e is JsonException || e is InvalidCastException)
            {
                throw new SitecoreMobileSdkException($"The answer from {url} is not an item or a list of items", e);
            }
        }

        private async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request)
        {
            try
            {
                if (HasCredentials && !loggedIn)
                {
                    var body = JsonConvert.SerializeObject(new { domain = Domain, username = Username, password = Password });
                    var login = await client.PostAsync(Host + "/sitecore/api/ssc/auth/login", new StringContent(body, Encoding.UTF8, "application/json")).ConfigureAwait(false);
                    if (!login.IsSuccessStatusCode)
                    {
                        throw new SitecoreMobileSdkException($"Login to {Host} failed: {(int)login.StatusCode} {login.ReasonPhrase}");
                    }
                    loggedIn = true;
                }
                return await client.SendAsync(request).ConfigureAwait(false);
            }
            catch (HttpRequestException e)
            {
                throw new SitecoreMobileSdkException($"{Host} could not be reached: {e.Message}", e);
            }
        }

        public void Dispose()
        {
            client.Dispose();
        }
    }
}
