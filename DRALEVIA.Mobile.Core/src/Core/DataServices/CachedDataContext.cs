/*
 * Entity Framework Core context over a SQLite file that holds cached content items, cached media
 * and config rows, each keyed by item id and language. Item reads look in the local table first. A
 * miss triggers a full content refresh for that language, which upserts every returned item and
 * then downloads image media whose cached row is missing or judged stale by ICacheValidator. The
 * Create methods fetch single entries from the item service and upsert them inside a transaction.
 * Config lookups fall back to the local config table when the remote fetch fails. All methods
 * share one change tracker, so calls on one instance must not overlap.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using DRALEVIA.Mobile.Core.Models;
using Xamarin.Forms;
using Newtonsoft.Json;
using DRALEVIA.Mobile.Common.Extensions;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Services.Client.Api;
using System.Collections.Concurrent;
using DRALEVIA.Mobile.Common;
using Microsoft.Data.Sqlite;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public class CachedDataContext : DbContext, ICachedRepository
    {
        private readonly string databasePath;
        private readonly ICacheValidator cacheValidator;
        private readonly ISitecoreItemService sitecoreItemService;
        private readonly ISitecoreApi sitecoreApi;


        public CachedDataContext(ISitecoreItemService sitecoreItemService, ICacheValidator cacheValidator, ISitecoreApi sitecoreApi)
        {
            this.sitecoreItemService = sitecoreItemService;
            this.cacheValidator = cacheValidator;
            this.sitecoreApi = sitecoreApi;
            // The path is resolved once, through the Xamarin DependencyService, so an ISQLiteDb
            // implementation must be registered before this context is built.
            databasePath = DependencyService.Get<ISQLiteDb>().GetDbPath();
        }

        public DbSet<CachedItem> CachedItems { get; set; }
        public DbSet<CachedMedia> CachedMediaItems { get; set; }
        public DbSet<SitecoreConfig> SitecoreItemsConfig { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Every connection this context opens uses the path captured in the constructor.
            optionsBuilder.UseSqlite($"Filename={databasePath}");
        }

        public async Task<CachedItem> Create(string id, string language)
        {
            // An empty or null result throws ArgumentException; otherwise only the first returned
            // item is cached, serialized whole to JSON.
            var item = await sitecoreItemService.GetItemById(id.ToString(), language);
            if (item == null || !item.Any())
            {
                throw new ArgumentException($"There are no items matching the ID provided", nameof(id));
            }
            var cachedItemResult = item.First();
            var content = JsonConvert.SerializeObject(cachedItemResult);
            // Revision comes from the item's __Revision field, the value CacheValidator later
            // compares against the server list.
            var cachedItem = new CachedItem
            {
                ItemId = cachedItemResult.Id,
                Content = content,
                Revision = cachedItemResult["__Revision"].RawValue,
                Language = language
            };
            try
            {
                // Creates the schema on first use; on a fresh database file the queries below
                // would otherwise fail.
                Database.EnsureCreated();
                using (var transaction = Database.BeginTransaction())
                {
                    // Upsert keyed on (ItemId, Language): an existing row is updated in place and
                    // tracked, so SaveChangesAsync writes it; otherwise the new entity is added.
                    if (CachedItems.Any(e => e.ItemId == cachedItem.ItemId && e.Language == cachedItem.Language))
                    {
                        var dbCachedItem = CachedItems.SingleOrDefault(e => e.ItemId == cachedItem.ItemId && e.Language == cachedItem.Language);
                        if (dbCachedItem != null)
                        {
                            dbCachedItem.Content = cachedItem.Content;
                            dbCachedItem.Revision = cachedItem.Revision;
                            dbCachedItem.Language = cachedItem.Language;
                        }
                    }
                    else
                        Add(cachedItem);
                    
                    var resNum = await SaveChangesAsync();
                    transaction.Commit();
                }
            }
            catch (SqliteException e)
            {
            }
            // Returned even when the write threw a SqliteException, so the caller gets the fetched
            // content whether or not it was stored.
            return cachedItem;
        }

        /// <summary>
        /// Get sitecore items config for a language
        /// </summary>
        /// <param name="language">Language</param>
        /// <returns> Sitecore Items Config</returns>
        public async Task<SitecoreItemsConfiguration> GetSitecoreConfigForItems(string language)
        {
            // A blank or whitespace language is rejected before any remote call.
            if (string.IsNullOrWhiteSpace(language))
            {
                throw new ArgumentNullException(nameof(language));
            }
            try
            {
                // Remote rows become a Key to Value map; ToDictionary throws on duplicate keys,
                // and that exception goes to the same fallback as any other failure.
                var item = await sitecoreItemService.GetAllItemsById(Settings.SitecoreItemsConfig, language);
                // An empty result throws inside the try, so it is handled by the local fallback
                // below rather than reaching the caller.
                if (item == null || !item.Any())
                {
                    throw new ArgumentException($"There are no items matching the ID provided", "id");
                }
                return new SitecoreItemsConfiguration
                {
                    SitecoreItems = new ConcurrentDictionary<string, string>(item.ToDictionary(item => item["Key"].RawValue, item => item["Value"].RawValue))
                };
            }
            catch (Exception ex)
            {
                // The fallback maps ViewModelName to Guid from the local table; if that table is
                // empty too, the method returns null.
                if (SitecoreItemsConfig != null && SitecoreItemsConfig.Any())
                    return new SitecoreItemsConfiguration { SitecoreItems = new ConcurrentDictionary<string, string>(SitecoreItemsConfig.ToDictionary(item => item.ViewModelName, item => item.Guid)) };
            }
            return null;
        }

        /// <summary>
        /// Gets all Sitecore content from the serverless service.
        /// </summary>
        public async Task RefreshSitecoreContent(string language)
        {
            try
            {
                // All content for the language arrives in one call; any exception in fetching,
                // upserting or media handling ends the refresh silently.
                var items = await sitecoreApi.SitecoreRefreshContentAsync(language);
                if (items != null && items.Any())
                {
                    foreach (var item in items)
                    {
                        await UpdateCache(item, language);
                    }
                    // Media is scanned only after every returned item has been stored, reusing the
                    // same list.
                    await RefreshMediaContent(items, language);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Looks for image media elements and adds/updates them to the media cached data
        /// </summary>
        /// <param name="contentItems">collection of content items</param>
        private async Task RefreshMediaContent(System.Collections.Generic.List<DRALEVIA.Services.Client.Models.ContentItem> contentItems, string language)
        {
            foreach (var item in contentItems)
            {
                // Only fields whose raw value starts with the image markup prefix are treated as
                // media; all other fields are skipped.
                foreach (var field in item.Fields.Where(x => x.Value != null && x.Value.StartsWith("<image mediaid=")))
                {
                    var mediaItemId = item.GetItemIdFromMediaField(field.Key);
                    // A missing row is created. An existing row is downloaded again only when
                    // CacheValidator reports its revision as outdated, which may first reload the
                    // shared revision list.
                    var dbResult = await CachedMediaItems.FirstOrDefaultAsync(a => a.ItemId == mediaItemId && a.Language == language);
                    if (dbResult == null)
                    {
                        await Create(item, field.Key, language);
                    }
                    else
                    {
                        if (dbResult != null && !await cacheValidator.IsCacheValid(dbResult))
                        {
                            await Create(item, field.Key, language);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the cache with latest data from sitecore api (serverless)
        /// </summary>
        private async Task UpdateCache(DRALEVIA.Services.Client.Models.ContentItem item, string language)
        {
            // Same upsert as Create(string, string), but SQLite errors are not caught here, so
            // they reach the catch in RefreshSitecoreContent.
            var cachedItem = item.ToCachedItem(language);
            Database.EnsureCreated();
            using (var transaction = Database.BeginTransaction())
            {
                if (CachedItems.Any(e => e.ItemId == cachedItem.ItemId && e.Language == cachedItem.Language))
                {
                    var dbCachedItem = CachedItems.SingleOrDefault(e => e.ItemId == cachedItem.ItemId && e.Language == cachedItem.Language);
                    if (dbCachedItem != null)
                    {
                        dbCachedItem.Content = cachedItem.Content;
                        dbCachedItem.Revision = cachedItem.Revision;
                        dbCachedItem.Language = cachedItem.Language;
                    }
                }
                else
                    Add(cachedItem);
                
                var resNum = await SaveChangesAsync();
                transaction.Commit();
            }
        }

        /// <summary>
        /// Removes the row for (id, language) and returns whether one existed.
        /// </summary>
        private async Task<bool> DeleteItem(string id, string language)
        {
            var cachedDataItem = await CachedItems.FirstOrDefaultAsync(a => a.ItemId == id && a.Language == language);
            if (cachedDataItem != null)
            {
                Remove(cachedDataItem);
                await SaveChangesAsync();
                return true;
            }
            return false;
        }


        #region Items

        /// <summary>
        /// Given an Item ID and a language, look to see if we have a cached version of the item (Sitecore 
        /// item) in SQLite cache
        /// </summary>
        /// <param name="id">Item ID</param>
        /// <param name="language">Item language</param>
        /// <param name="overrideCache">Override cache?</param>
        /// <returns>Cached item</returns>
        public async Task<CachedItem> Get(string id, string language = "en", bool overrideCache = false)
        {
            // overrideCache skips the local lookup and fetches from the remote service,
            // overwriting any cached row.
            if (overrideCache)
            {
                return await Create(id, language);
            }

            try
            {
                return await GetCache(id, language);
            }
            catch (Exception)
            {
                // Any failure in the cache path is retried once with overrideCache set; if that
                // attempt also throws, the exception reaches the caller.
                return await Get(id, language, true);
            }
        }

        /// <summary>
        /// Returns null when no row matches; the CachedItem created first is always replaced by the
        /// query result.
        /// </summary>
        private async Task<CachedItem> Get(string id, string language)
        {
            var cachedDataItem = new CachedItem();
            Database.EnsureCreated();

            cachedDataItem = await CachedItems.FirstOrDefaultAsync(a => a.ItemId == id && a.Language == language);
            return cachedDataItem;
        }

        private async Task<CachedItem> GetCache(string id, string language)
        {
            var cachedDataItem = await Get(id, language);

            if (cachedDataItem == null)
            {
                // A miss refreshes all content for the language and then looks again; the result
                // stays null if the refresh did not include this id.
                await RefreshSitecoreContent(language);
                cachedDataItem = await Get(id, language);
            }

            return cachedDataItem;
        }


        #endregion Items


        #region Media

        private async Task<CachedMedia> Create(DRALEVIA.Services.Client.Models.ContentItem item, string mediaFieldName, string language)
        {
            // The image URL is read from the media field, with a fixed fallback URL passed as the
            // default.
            var url = item.GetImageUrlFromMediaField(mediaFieldName, null, "http://myhabitat.dev/-/media/Habitat/Images/Wide/Habitat-004-wide.jpg");
            var id = item.GetItemIdFromMediaField(mediaFieldName);
            // Revision metadata is always looked up in "en", while the stored row uses the
            // requested language.
            var sitecoreItem = await sitecoreItemService.GetItemById(StringExtensions.ParseGuid(id), "en");
            // Returns null without touching the database when the item service has no match.
            if (sitecoreItem == null || !sitecoreItem.Any())
                return null;

            var sitecoreItemResult = sitecoreItem.First();

            // MediaData holds the bytes downloaded from url; the download finishes before the
            // transaction begins, so the transaction never spans it.
            var cachedMedia = new CachedMedia
            {
                ItemId = id,
                MediaType = "image",
                Revision = sitecoreItemResult["__Revision"].RawValue,
                MediaData = await sitecoreItemService.GetMediaByUrl(url),
                Language = language
            };
            try
            {
                using (var transaction = Database.BeginTransaction())
                {

                    // Same upsert pattern as for items, keyed on the string ItemId and Language.
                    if (CachedMediaItems.Any(e => e.ItemId == id && e.Language == language))
                    {
                        var dbCachedMedia = CachedMediaItems.SingleOrDefault(e => e.ItemId == id && e.Language == language);
                        if (dbCachedMedia != null)
                        {
                            dbCachedMedia.MediaType = cachedMedia.MediaType;
                            dbCachedMedia.MediaData = cachedMedia.MediaData;
                            dbCachedMedia.Revision = cachedMedia.Revision;
                            dbCachedMedia.Language = cachedMedia.Language;
                        }
                        var resNum = await SaveChangesAsync();
                    }
                    else
                    {
                        Add(cachedMedia);
                        await SaveChangesAsync();
                    }
                    transaction.Commit();
                }
            }
            catch (SqliteException e)
            {
            }
            // Returned even if the SQLite write threw, so the caller still receives the downloaded
            // bytes.
            return cachedMedia;
        }

        /// <summary>
        /// Given a content item's media field and a language, looks for media data in the cache, if not found, it
        /// retrieves the raw bytes from sitecore and saves it to SQLite and returns the data
        /// </summary>
        /// <param name="item">Content item holding the media field</param>
        /// <param name="mediaFieldName">Media field name</param>
        /// <param name="language">Language</param>
        /// <param name="overrideCache">Override cache?</param>
        /// <returns>Returns the cached media. Null if no data found.</returns>
        public async Task<CachedMedia> Get(DRALEVIA.Services.Client.Models.ContentItem item, string mediaFieldName, string language = "en", bool overrideCache = false)
        {
            // overrideCache always downloads the media again and rewrites its row.
            if (overrideCache)
            {
                return await Create(item, mediaFieldName, language);
            }

            return await GetCache(item, mediaFieldName, language);
        }

        private async Task<CachedMedia> GetMedia(string id, string language)
        {
            // The placeholder is discarded; the query returns null when no row matches.
            var cachedMedia = new CachedMedia();

            cachedMedia = await CachedMediaItems.FirstOrDefaultAsync(a => a.ItemId == id && a.Language == language);
            return cachedMedia;
        }

        private async Task<CachedMedia> GetCache(DRALEVIA.Services.Client.Models.ContentItem item, string mediaFieldName, string language)
        {
            // The media id extracted from the field markup is the cache key. A miss downloads and
            // stores the media; a hit is returned without any revision check.
            var id = item.GetItemIdFromMediaField(mediaFieldName);
            var cachedMedia = await GetMedia(id, language);
            if (cachedMedia == null)
            {
                cachedMedia = await Create(item, mediaFieldName, language);
            }
            return cachedMedia;
        }

        /// <summary>
        /// Removes the media row for (id, language) and returns whether one existed.
        /// </summary>
        private async Task<bool> Delete(string id, string language)
        {
            var cachedMedia = await CachedMediaItems.FirstOrDefaultAsync(a => a.ItemId == id && a.Language == language);
            if (cachedMedia != null)
            {
                Remove(cachedMedia);
                await SaveChangesAsync();
                return true;
            }
            return false;
        }


        #endregion Media
    }
}
