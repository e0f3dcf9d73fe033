using System.Threading.Tasks;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface ISitecoreService
    {
        /// <summary>
        /// Generates a new PageData from the content item recieved and its childs.
        /// Field 'Content Selector' of a content block maps to the component that will be used to render it.
        /// 'Datasource' field of a content block maps to the id of the item with the content to render.
        /// </summary>
        /// <param name="itemid">Id of the content item which will be the root of the new PageData.</param>
        /// <param name="datasourceFieldName">Name of the Datasource field for SC.</param>
        /// <param name="itemLanguage">Language of the content.</param>
        /// <returns>Task with the new PageData.</returns>
        Task<PageData> GeneratePageData(string itemid, string datasourceFieldName, string itemLanguage="en");

        /// <summary>
        /// Returns a pagedata based on the passed item id.
        /// </summary>
        /// <param name="id">Id of the SC item</param>
        /// <returns>New page data or null</returns>
        Task<PageData> LoadPageByItemId(string id);

        /// <summary>
        /// Returns a pagedata after traversing the SC tree and the result of it.
        /// </summary>
        /// <param name="pageName">Page Name</param>
        /// <returns>New page data or null</returns>
        Task<PageData> LoadPageByPageName(string pageName);

        /// <summary>
        /// Returns a byte[] of the Media item.
        /// </summary>
        /// <param name="item">Content item with a media field</param>
        /// <param name="mediaFieldName">Field name for the media field</param>
        /// <param name="language">Language of the content.</param>
        /// <returns>Bytes of the media item or null</returns>
        Task<byte[]> GetMedia(ContentItem item, string mediaFieldName, string language="en");

        /// <summary>
        /// Gets the sitecore items configuration from Sitecore
        /// </summary>
        Task GetSitecoreConfig(string language);

        /// <summary>
        /// Refreshes the sitecore content
        /// </summary>
        Task RefreshSitecoreContent(string language);

    }
}
