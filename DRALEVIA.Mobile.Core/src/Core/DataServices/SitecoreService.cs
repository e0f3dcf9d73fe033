/*
 * Loads page content from a cached repository, deserialising the stored JSON into a content item
 * wrapped as page data. Pages can be looked up by id or by name. Name lookups need the item
 * configuration, which is loaded on first use from the dependency container or else from the
 * repository, and is then registered in the container for the application's lifetime. Refreshing
 * content and reading media also go through the repository.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Core.Unity;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public class SitecoreService : ISitecoreService
    {
        private ICachedRepository cachedRepository;

        /// <summary>
        /// Set by GetSitecoreConfig and stays null until a page-name lookup or a refresh loads it.
        /// </summary>
        private SitecoreItemsConfiguration sitecoreConfig;

        private readonly IContainerAdapter containerAdapter;

        public SitecoreService(ICachedRepository cachedRepository, IContainerAdapter containerAdapter)
        {
            this.cachedRepository = cachedRepository;
            this.containerAdapter = containerAdapter;
        }

        public async Task<PageData> GeneratePageData(string itemid, string datasourceFieldName, string itemLanguage = "en")
        {
            // A missing item, a null deserialisation result or any exception all end in null, so
            // callers only need to check for null.
            try
            {
                var item = await this.cachedRepository.Get(itemid, itemLanguage, false);

                if (item == null)
                {
                    return null;
                }

                // The item's Content is JSON; TypeNameHandling.None means type names inside the
                // JSON do not choose the type created.
                var currentContentItem = JsonConvert.DeserializeObject<ContentItem>(item.Content, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });

                if (currentContentItem == null)
                {
                    return null;
                }

                return new PageData { CurrentItem = currentContentItem };
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<PageData> LoadPageByItemId(string id)
        {
            return await GeneratePageData(id, string.Empty, Settings.SitecoreDefaultLanguage);
        }

        public async Task<PageData> LoadPageByPageName(string pageName)
        {
            // The configuration is loaded once per instance and later calls reuse the field; if
            // loading yields null, the next call tries again.
            if (this.sitecoreConfig == null)
            {
                await GetSitecoreConfig(Settings.SitecoreDefaultLanguage);
            }

            if (sitecoreConfig != null && sitecoreConfig.Contains(pageName))
            {
                // The configuration maps page names to item ids, and the matching item is then
                // loaded in the default language.
                return await LoadPageByItemId(sitecoreConfig.SitecoreItems[pageName]);
            }

            return null;
        }

        public async Task GetSitecoreConfig(string language)
        {
            this.sitecoreConfig = GetSitecoreConfiguration();

            if (this.sitecoreConfig == null)
            {
                // Reached only when the container holds no configuration. A non-null result is
                // registered per application, so other instances resolve it instead of reading the
                // repository.
                this.sitecoreConfig = await this.cachedRepository.GetSitecoreConfigForItems(language);
                if (this.sitecoreConfig != null)
                {
                    this.containerAdapter.RegisterInstance<SitecoreItemsConfiguration>(sitecoreConfig, LifetimeManagerType.PerApplication);
                }
            }
        }

        private SitecoreItemsConfiguration GetSitecoreConfiguration()
        {
            var isRegistered = this.containerAdapter.IsRegistered<SitecoreItemsConfiguration>();

            if (isRegistered)
            {
                return this.containerAdapter.Resolve<SitecoreItemsConfiguration>();
            }

            return null;
        }

        public async Task RefreshSitecoreContent(string language)
        {
            // Loads the configuration first if this instance has none, then refreshes the
            // repository's content for the language.
            if (this.sitecoreConfig == null)
            {
                await GetSitecoreConfig(language);
            }

            await cachedRepository.RefreshSitecoreContent(language);
        }

        private SitecoreItemsConfiguration GetSitecoreItemsConfiguration()
        {
            var isRegistered = this.containerAdapter.IsRegistered<SitecoreItemsConfiguration>();

            if (isRegistered)
            {
                return this.containerAdapter.Resolve<SitecoreItemsConfiguration>();
            }

            return null;
        }

        public async Task<byte[]> GetMedia(ContentItem item, string mediaFieldName,
                                           string language = "en")
        {
            var media = await this.cachedRepository.Get(item, mediaFieldName, language, false);

            // Returns null when the repository has no media for this item and field.
            if (media != null)
            {
                return media.MediaData;
            }

            return null;
        }       
    }
}
