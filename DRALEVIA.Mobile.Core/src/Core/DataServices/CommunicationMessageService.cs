/*
 * Requests a user's communication messages from the profile-and-settings API through
 * ITaskCacheService.ExecuteOrGetFromCache. The key joins the method name and four identifying
 * arguments with hyphens, so any change in them yields a separate key. forceRefresh is passed
 * through unchanged.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.DataServices
{
    /// <summary>
    /// Communication Message Service API Client
    /// </summary>
    public class CommunicationMessageService : ICommunicationMessageService
    {
        #region Constructor

        /// <summary>
        /// Constructs a new Communication Message Service
        /// </summary>
        public CommunicationMessageService(ITaskCacheService cacheService, IProfileAndSettingsApi profileAndSettingsClient)
        {
            CacheService = cacheService;
            ProfileAndSettingsClient = profileAndSettingsClient;
        }
        #endregion

        #region Private Members
        private ITaskCacheService CacheService { get; set; }
        private IProfileAndSettingsApi ProfileAndSettingsClient { get; set; }
        #endregion

        public async Task<ServiceResult<List<UserCommunicationMessages>>> GetCommunicationMessages(string businessPartnerNumber, string userBusinessPartnerNumber, string contractAccountNumber, string userLevel, bool forceRefresh)
        {
            // The API call is wrapped in a lambda, so it runs only if ExecuteOrGetFromCache
            // invokes it. The last two API arguments are always passed as null.
            return await CacheService.ExecuteOrGetFromCache<ServiceResult<List<UserCommunicationMessages>>>($"GetCommunicationMessages-{businessPartnerNumber}-{userBusinessPartnerNumber}-{contractAccountNumber}-{userLevel}",
                () => ProfileAndSettingsClient.CallWaitableAsync((api) => api.ProfileAndSettingsGetCommunicationMessagesAsync(businessPartnerNumber, userBusinessPartnerNumber, contractAccountNumber, userLevel, null, null)), forceRefresh);
        }
    }
}
