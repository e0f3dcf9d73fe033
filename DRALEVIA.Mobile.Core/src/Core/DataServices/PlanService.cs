/*
 * Gets plans and products for a customer from the plan API, stored in the task cache under a key
 * built from the partner number, account number and ESI ID. The parameterless overload reads the
 * current profile, the profile overload takes its partner number, selected account and selected
 * ESI ID, and both funnel into the string overload, which makes the cached call.
 */
using DRALEVIA.Mobile.Common;
using System;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using DRALEVIA.Services.Client.Api;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public class PlanService : IPlanService
    {
        public PlanService(
            IUserProfileService profileService,
            ITaskCacheService cacheService,
            IPlanApi planClient)
        {
            this.ProfileService = profileService;
            this.CacheService = cacheService;
            this.PlanClient = planClient;
        }

        private IUserProfileService ProfileService { get; set; }

        private ITaskCacheService CacheService { get; set; }

        private IPlanApi PlanClient { get; set; }

        /// <summary>
        /// A missing profile cancels the shared default token and returns null; the parameterless
        /// overload below then reports the call as cancelled.
        /// </summary>
        private UserProfile Profile
        {
            get
            {
                var result = this.ProfileService.GetCurrentProfile();
                if (result == null)
                {
                    CacheService.DefaultTokenSource.Cancel();
                }

                return result;
            }
        }

        public async Task<ServiceResult<PlansAndProducts>> GetPlansAndProducts()
        {
            // Read once into a local because each access of Profile asks the profile service again
            // and, on a missing profile, cancels the token again.
            var profile = this.Profile;
            if (profile == null)
            {
                // By this point Profile has already cancelled the default token, so callers see a
                // cancellation instead of a null profile.
                throw new OperationCanceledException();
            }

            return await this.GetPlansAndProducts(profile);
        }

        public async Task<ServiceResult<PlansAndProducts>> GetPlansAndProducts(UserProfile profile)
        {
            // The profile must not be null, since this overload reads its members without
            // checking.
            return await this.GetPlansAndProducts(profile.PartnerNumber, profile.SelectedAccountNumber, profile.SelectedEsiId);
        }

        public async Task<ServiceResult<PlansAndProducts>> GetPlansAndProducts(string partnerNumber, string accountNumber, string esiId, bool forceRefresh = true)
        {
            // Caches per partner, account and ESI ID; forceRefresh defaults to true, so the
            // default call always refetches.
            return await this.CacheService.ExecuteOrGetFromCache($"GetPlansAndProducts-{partnerNumber}-{accountNumber}-{esiId}",
                async () => await this.PlanClient.CallAsync(api => api.PlanGetPlansAndProductsAsync(partnerNumber, accountNumber, esiId, null, null)),
                forceRefresh);
        }
    }
}
