/*
 * Declares a repository that returns cached content by id, or cached media for a content item's
 * field, reads the items configuration for a language and refreshes content.
 */
using System.Threading.Tasks;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface ICachedRepository
    {
        /// <summary>
        /// The language defaults to en and overrideCache to false in both Get overloads.
        /// </summary>
        Task<CachedItem> Get(string id, string language="en", bool overrideCache=false);
        Task<CachedMedia> Get(DRALEVIA.Services.Client.Models.ContentItem item, string mediaFieldName, string language="en", bool overrideCache=false);
        Task<SitecoreItemsConfiguration> GetSitecoreConfigForItems(string language);
        Task RefreshSitecoreContent(string language);
    }
}
