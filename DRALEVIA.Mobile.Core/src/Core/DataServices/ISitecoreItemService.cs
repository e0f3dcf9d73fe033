/*
 * Declares reads through the Sitecore Mobile SDK: items by path or id, a content item, item
 * revisions, media bytes by URL, a navigation menu, and all items under an id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Models;
using Sitecore.MobileSDK.API.Items;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface ISitecoreItemService
    {
        /// <summary>
        /// Each string language parameter here defaults to en; GetNavigationMenu instead takes a
        /// Language value that defaults to English.
        /// </summary>
        Task<ScItemsResponse> GetItemByPath(string itemPath, string itemLanguage="en");

        Task<ScItemsResponse> GetItemById(string itemId, string itemLanguage="en");

        Task<ContentItem> GetContentItemById(string itemId, string itemLanguage="en");

        Task<List<RevisionItem>> GetItemsRevision(string itemPath, string itemLanguage="en");

        /// <summary>
        /// This is the only call that takes no language.
        /// </summary>
        Task<byte[]> GetMediaByUrl(string mediaUrl);

        Task<List<MenuItem>> GetNavigationMenu(string bpNumber, string accountNumber, Language language = Language.English);

        Task<ScItemsResponse> GetAllItemsById(string itemId, string itemLanguage = "en");

    }
}
