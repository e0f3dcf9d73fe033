/*
 * Reads content and media from a Sitecore instance, using the Sitecore Mobile SDK for item and
 * media reads and an injected API client for revision lists, menus and content items. Each SDK
 * call builds a fresh authenticated session from app settings, sends one request and disposes the
 * session when done. Media paths are normalised to start with a tilde before download. Data-source
 * lookups split a field's pipe-separated ids and read each item in turn.
 */
using DRALEVIA.Services.Client.Api;

using DRALEVIA.Mobile.Models;
using DRALEVIA.Services.Client.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using Sitecore.MobileSDK.API;
using Sitecore.MobileSDK.PasswordProvider;
using Sitecore.MobileSDK.API.Request;
using Sitecore.MobileSDK.API.Session;
using Sitecore.MobileSDK.API.Items;
using System;
using Sitecore.MobileSDK.SSC.Extensions;
using Sitecore.MobileSDK.API.Exceptions;
using System.IO;
using System.Linq;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public class SitecoreItemService : ISitecoreItemService
    {
        /// <summary>
        /// Client for the server endpoints that return revision items, menu items and content
        /// items; the SDK-based methods here do not go through it.
        /// </summary>
        private ISitecoreApi sitecoreApi;

        public SitecoreItemService(ISitecoreApi sitecoreApi)
        {
            this.sitecoreApi = sitecoreApi;
        }

        public async Task<ScItemsResponse> GetItemByPath(string itemPath, string itemLanguage = "en")
        {
            try
            {
                // A new session is built for each call and is disposed by the using block once the
                // read completes.
                using (var session = GetSession())
                {
                    IReadItemsByPathRequest request_by_path = ItemSSCRequestBuilder
                        .ReadItemsRequestWithPath(itemPath)
                        .Language(itemLanguage)
                        .Build();

                    ScItemsResponse response_by_path = await session.ReadItemAsync(request_by_path);

                    return response_by_path;
                }
            }
            catch (SitecoreMobileSdkException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<ScItemsResponse> GetItemById(string itemId, string itemLanguage = "en")
        {
            using (var session = GetSession())
            {
                // The request reads from the web database and includes standard template fields in
                // each returned item.
                IReadItemsByIdRequest request_by_id = ItemSSCRequestBuilder
                .ReadItemsRequestWithId(itemId)
                .Language("en")
                .Database("web")
                .IncludeStandardTemplateFields(true)
                .Build();

                ScItemsResponse response_by_id = await session.ReadItemAsync(request_by_id);

                return response_by_id;
            }
        }


        public async Task<ScItemsResponse> GetAllItemsById(string itemId, string itemLanguage = "en")
        {
            using (var session = GetSession())
            {
                IReadItemsByIdRequest request_by_id = ItemSSCRequestBuilder
                .ReadItemsRequestWithId(itemId)
                .Language("en")
                .Database("web")
                .IncludeStandardTemplateFields(true)
                .Build();

                // Builds the same request as GetItemById, but ReadChildrenAsync returns the item's
                // children rather than the item itself.
                ScItemsResponse response_by_id = await session.ReadChildrenAsync(request_by_id);

                return response_by_id;
            }
        }

        public async Task<List<RevisionItem>> GetItemsRevision(string itemPath, string itemLanguage = "en")
        {
            GetChildrenRequest parms = new GetChildrenRequest()
            {
                ItemPath = itemPath,
                LanguagePreference =
                    itemLanguage == "en" ? GetChildrenRequest.LanguagePreferenceEnum._0 : GetChildrenRequest.LanguagePreferenceEnum._1
            };



            return await this.sitecoreApi.SitecoreGetRevisionItemsAsync(parms.ItemPath, itemLanguage);
        }


        public async Task<List<MenuItem>> GetNavigationMenu(string bpNumber,
                                                            string accountNumber,
                                                            Language language = Language.En)
        {
            // The language enum is sent as its numeric value in text form, and the last argument
            // is passed as null.
            return await sitecoreApi.SitecoreGetMenuItemsAsync(bpNumber,
                                                                             accountNumber,
                                                                             ((int)language).ToString(),
                                                                             null);
        }

        public async Task<byte[]> GetMediaByUrl(string mediaUrl)
        {
            try
            {
                // Normalises the path so it starts with a tilde before the SDK resolves it as a
                // media path.
                mediaUrl = CleanUpMediaUrlByReplacingWeirdTildeSignWithCorrect(mediaUrl);

                using (var session = GetSession())
                {
                    var download_request = ItemSSCRequestBuilder
                                           .DownloadResourceRequestWithMediaPath(mediaUrl)
                                           .Language("en")
                                           .Build();
                    byte[] downloadedImageInBytes = null;
                    // The SDK returns a stream, and copying it into memory lets both streams be
                    // disposed before the bytes are returned.
                    using (Stream response = await session.DownloadMediaResourceAsync(download_request))
                    {
                        using (MemoryStream responseInMemory = new MemoryStream())
                        {
                            await response.CopyToAsync(responseInMemory);
                            downloadedImageInBytes = responseInMemory.ToArray();
                            return downloadedImageInBytes;
                        }
                    }

                }
            }
            catch (SitecoreMobileSdkException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        private ISitecoreSSCSession SitecoreSession
        {
            get
            {
                return GetSession();
            }
        }

        private ISitecoreSSCSession GetSession()
        {
            // Credentials, host, database, language and media settings all come from Settings, so
            // every session points at the same configured instance.
            using (var credentials = new ScUnsecuredCredentialsProvider(Settings.SitecoreUserName, Settings.SitecorePassword, "sitecore"))
            {
                ISitecoreSSCSession session =
           SitecoreSSCSessionBuilder.AuthenticatedSessionWithHost(Settings.RestBaseUrl)
           .Credentials(credentials)
           .DefaultDatabase(Settings.SitecoreDefaultDatabase)
           .DefaultLanguage(Settings.SitecoreDefaultLanguage)
           .MediaLibraryRoot(Settings.SitecoreMediaLibraryRoot)
           .MediaPrefix(Settings.SitecoreMediaPrefix)
           .DefaultMediaResourceExtension(Settings.SitecoreDefaultMediaResourceExtension).BuildSession();


                return session;
            }
        }

        /// <summary>
        /// A path with a tilde after its first character is returned unchanged; otherwise the first
        /// character is replaced by a tilde. For example "-/media/a.png" becomes "~/media/a.png",
        /// and "~/x" stays "~/x". An empty string makes Substring throw, and null throws on
        /// IndexOf.
        /// </summary>
        private static string CleanUpMediaUrlByReplacingWeirdTildeSignWithCorrect(string mediaUrl)

        {
            if (mediaUrl.IndexOf('~') > 0)
            {
                return mediaUrl;
            }

            mediaUrl = mediaUrl.Substring(1);
            mediaUrl = "~" + mediaUrl;
            return mediaUrl;
        }

        private async Task<IList<ScItemsResponse>> GetDataSourceFromFieldName(ISitecoreItem sitecoreItem, string fieldName)
        {
            // Returns null when the item has no field with this name or when the field's value is
            // blank.
            if (sitecoreItem.Fields.All(f => f.Name != fieldName))
            {
                return null;
            }

            var rawDataSourceContent = sitecoreItem[fieldName].RawValue;
            if (string.IsNullOrWhiteSpace(rawDataSourceContent))
            {
                return null;
            }

            // The raw value holds ids separated by '|'. For example "{A}|{B}" yields two ids, and
            // each is read by GetItemById in order, one after the other.
            var dataSourceIds = rawDataSourceContent.Split('|');

            if (!dataSourceIds.Any())
            {
                return null;
            }

            IList<ScItemsResponse> sitecoreItems = new List<ScItemsResponse>();

            foreach (var dataSourceId in dataSourceIds)
            {
                var dataSourceSitecoreItem = await GetItemById(dataSourceId, sitecoreItem.Source.Language);
                // Only non-null responses are kept, so the list can be shorter than the number of
                // ids.
                if (dataSourceSitecoreItem != null)
                {
                    sitecoreItems.Add(dataSourceSitecoreItem);
                }
            }

            return sitecoreItems;
        }

        private async Task<ScItemsResponse> GetDatasourceFromChildren(ISitecoreItem sitecoreItem)
        {
            // Reads the item again by its own id and language.
            return await GetItemById(sitecoreItem.Id, sitecoreItem.Source.Language);
        }

        public async Task<ContentItem> GetContentItemById(string itemId, string itemLanguage = "en")
        {
            // Content items come from the API client, not from an SDK session.
            return await sitecoreApi.SitecoreGetContentByIdAsync(itemId, itemLanguage);
        }
    }
}
