/*
 * Forwards enrollment requests for meter connect dates and for offers to the enrollment API client
 * and returns the ServiceResult that CallAsync produces.
 */
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using System;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using DRALEVIA.Services.Client.Api;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public class EnrollmentService : IEnrollmentService
    {
        public EnrollmentService(
            IUserProfileService profileService,
            ITaskCacheService cacheService,
            IEnrollmentApi enrollmentClient)
        {
            this.ProfileService = profileService;
            this.CacheService = cacheService;
            this.EnrollmentClient = enrollmentClient;
        }

        private IUserProfileService ProfileService { get; set; }

        private ITaskCacheService CacheService { get; set; }

        private IEnrollmentApi EnrollmentClient { get; set; }

        /// <summary>
        /// When no current profile exists, reading this property cancels the cache service's
        /// DefaultTokenSource before returning null.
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

        /// <summary>
        /// Maps to the API's GetConnectDate operation through CallAsync, passing the request
        /// unchanged.
        /// </summary>
        public async Task<ServiceResult<MeterDatesResponse>> GetMeterDates(MeterDatesRequest request, bool forceRefresh = false)
        {
            return await this.EnrollmentClient.CallAsync(api => api.GetConnectDate(request));
        }

        /// <summary>
        /// Maps to the API's GetOffers operation through CallAsync, passing the request unchanged.
        /// </summary>
        public async Task<ServiceResult<GetOffersResponse>> GetOffersAsync(GetOffersRequest request, bool forceRefresh = true)
        {
            return await this.EnrollmentClient.CallAsync(api => api.GetOffers(request));
        }
    }
}
