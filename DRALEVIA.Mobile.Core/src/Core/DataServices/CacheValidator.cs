/*
 * Checks whether a locally cached item or media entry still matches the server's current revision.
 * Each IsCacheValid overload keeps its own static revision list, shared by every instance. The
 * list is reloaded through GetRevisions when it is null or older than Settings.CachingInHours, and
 * the entry is then looked up by id and revision. The list is fetched in the language of whichever
 * entry triggered the reload and is reused for later entries in any language.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public class CacheValidator : ICacheValidator
    {
        /// <summary>
        /// Replaced only when a reload returns a non-null list; a null result keeps the previous
        /// list in place.
        /// </summary>
        private static IEnumerable<RevisionItem> cacheItemRevisions;
        private static IEnumerable<RevisionItem> cacheMediaRevisions;
        ISitecoreItemService sitecoreItemService;

        public CacheValidator(ISitecoreItemService sitecoreItemService)
        {
            this.sitecoreItemService = sitecoreItemService;
        }

        public async Task<bool> IsCacheValid(CachedItem item)
        {
            // Example: with CachingInHours 6 and ItemLastUpdated at 08:00, a call at 14:01 finds
            // 14:00 earlier than now and reloads.
            var isNewLoadRequired = Settings.ItemLastUpdated.AddHours(Settings.CachingInHours) < DateTime.Now;

            if (cacheItemRevisions == null || isNewLoadRequired)
            {
                cacheItemRevisions = await GetRevisions(item);
                if (cacheItemRevisions == null)
                {
                    return false;
                }
            }

            // Valid only when an entry has the same id and exactly the same revision; an id
            // missing from the list counts as stale.
            return cacheItemRevisions.Any(a => a.ItemId == item.ItemId && a.Revision == item.Revision);
        }

        public async Task<bool> IsCacheValid(CachedMedia item)
        {
            var isNewLoadRequired = Settings.MediaLastUpdated.AddHours(Settings.CachingInHours) < DateTime.Now;
            if (cacheMediaRevisions == null || isNewLoadRequired)
            {
                cacheMediaRevisions = await GetRevisions(item);
                if (cacheMediaRevisions == null)
                {
                    return false;
                }
            }

            // The stored media id is a string, so it is converted with ParseGuid before it is
            // compared with the revision ids.
            return cacheMediaRevisions.Any(a => a.ItemId == StringExtensions.ParseGuid(item.ItemId) && a.Revision == item.Revision);
        }

        async Task<IEnumerable<RevisionItem>> GetRevisions(CachedItem item)
        {
            List<RevisionItem> items = null;
            var itemsLookupResult = await sitecoreItemService.GetItemsRevision(Settings.SitecoreNavigationRootId, item.Language);
            items = itemsLookupResult;

            // The timestamp moves only on a non-null result, so a failed fetch leaves it old and
            // the next call tries again.
            if (items != null)
            {
                Settings.ItemLastUpdated = DateTime.Now;
            }

            return items;
        }

        async Task<IEnumerable<RevisionItem>> GetRevisions(CachedMedia item)
        {
            List<RevisionItem> items = null;
            var itemsLookupResult = await sitecoreItemService.GetItemsRevision(Settings.SitecoreMobileMediaRootId, item.Language);
            items = itemsLookupResult;
            if (items != null)
            {
                Settings.MediaLastUpdated = DateTime.Now;
            }

            return items;
        }
    }
}
