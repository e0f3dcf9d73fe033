/*
 * Fetches rewards activity for an account through a task cache, so repeated calls for the same
 * account share one request unless a refresh is forced. The call goes from the cache to a service
 * manager that wraps the rewards API. The API's configuration and exception factory are read and
 * written straight through this class.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public class RewardsService : IRewardsService, IApiAccessor
    {
        public RewardsService(ITaskCacheService taskCacheService, IRewardsApi rewardsApi)
        {
            RewardsApi = rewardsApi;

            CacheService = taskCacheService;


            rewardsManager = new ServiceManager<IRewardsApi>(rewardsApi);
        }

        private ITaskCacheService CacheService { get; set; }

        private IRewardsApi RewardsApi { get; set; }


        private readonly IServiceManager<IRewardsApi> rewardsManager;

        public Configuration Configuration
        {
            get => RewardsApi.Configuration;
            set => RewardsApi.Configuration = value;
        }

        public ExceptionFactory ExceptionFactory
        {
            get => RewardsApi.ExceptionFactory;
            set => RewardsApi.ExceptionFactory = value;
        }

        public string GetBasePath()
        {
            return RewardsApi.GetBasePath();
        }

        public async Task<ServiceResult<List<RewardsActivityResponse>>> GetRewardsActivity(string accountNumber,
            bool forceRefresh = false)
        {
            // The key includes the account number, so each account gets its own cached task.
            // Passing forceRefresh as true starts a new request even when one is already cached.
            return await CacheService.ExecuteOrGetFromCache("GetRewardsActivity-" + accountNumber,
                async () => { return await rewardsManager.InvokeAsync(x => RewardsApi.GetRewardsActivity(accountNumber)); },
                forceRefresh);
        }
    }
}
