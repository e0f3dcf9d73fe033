// Stand-in for the Sitecore Mobile SDK (not served here): the requests the app builds (an item by
// path or id, its children, a media resource) and their fluent builders.
using Sitecore.MobileSDK.API.Request;

namespace Sitecore.MobileSDK.API.Request
{
    public interface IReadItemsByPathRequest
    {
        string ItemPath { get; }

        string Language { get; }

        string Database { get; }
    }

    public interface IReadItemsByIdRequest
    {
        string ItemId { get; }

        string Language { get; }

        string Database { get; }

        bool IncludeStandardTemplateFields { get; }
    }

    public interface IMediaResourceDownloadRequest
    {
        string MediaPath { get; }

        string Language { get; }
    }

    internal class ScRequest : IReadItemsByPathRequest, IReadItemsByIdRequest, IMediaResourceDownloadRequest
    {
        public string ItemPath { get; set; }

        public string ItemId { get; set; }

        public string MediaPath { get; set; }

        public string Language { get; set; }

        public string Database { get; set; }

        public bool IncludeStandardTemplateFields { get; set; }
    }

    public class RequestBuilder<TRequest> where TRequest : class
    {
        private readonly ScRequest request;

        internal RequestBuilder(ScRequest request)
        {
            this.request = request;
        }

        public RequestBuilder<TRequest> Language(string language)
        {
            request.Language = language;
            return this;
        }

        public RequestBuilder<TRequest> Database(string database)
        {
            request.Database = database;
            return this;
        }

        public RequestBuilder<TRequest> IncludeStandardTemplateFields(bool include)
        {
            request.IncludeStandardTemplateFields = include;
            return this;
        }

        public TRequest Build() => request as TRequest;
    }
}

namespace Sitecore.MobileSDK.API
{
    public static class ItemSSCRequestBuilder
    {
        public static RequestBuilder<IReadItemsByPathRequest> ReadItemsRequestWithPath(string itemPath) =>
            new RequestBuilder<IReadItemsByPathRequest>(new ScRequest { ItemPath = itemPath });

        public static RequestBuilder<IReadItemsByIdRequest> ReadItemsRequestWithId(string itemId) =>
            new RequestBuilder<IReadItemsByIdRequest>(new ScRequest { ItemId = itemId });

        public static RequestBuilder<IMediaResourceDownloadRequest> DownloadResourceRequestWithMediaPath(string mediaPath) =>
            new RequestBuilder<IMediaResourceDownloadRequest>(new ScRequest { MediaPath = mediaPath });
    }
}
