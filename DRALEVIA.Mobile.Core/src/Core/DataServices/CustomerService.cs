/*
 * Fetches the current user's customer accounts from the remote customer-account API, using the
 * partner number of whichever profile IUserProfileService reports at call time.
 */
using System.Threading.Tasks;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using DRALEVIA.Services.Client.Api;
namespace DRALEVIA.Mobile.Core.DataServices
{
    using System.Collections.Generic;

    public class CustomerService : ICustomerService
    {
        /// <summary>
        /// Re-read on every access, so a profile change between calls is picked up; nothing is
        /// cached here.
        /// </summary>
        private UserProfile UserProfile
        {
            get { return this.userProfileService.GetCurrentProfile(); }
        }
        ITaskCacheService taskCacheService;
        IUserProfileService userProfileService;
        private readonly IServiceManager<ICustomerAccountApi> customerAccountManager;

        public CustomerService(IUserProfileService userProfileService, ITaskCacheService taskCacheService, ICustomerAccountApi customerAccountApi)
        {
            this.userProfileService = userProfileService;
            this.taskCacheService = taskCacheService;
            // The API client is wrapped in a ServiceManager, and GetAccounts reaches the API only
            // through its InvokeAsync.
            this.customerAccountManager = new ServiceManager<ICustomerAccountApi>(customerAccountApi);
        }

        public async Task<ServiceResult<List<AccountData>>> GetAccounts()
        {
            // The two trailing arguments of the API call are passed as null.
            return await customerAccountManager.InvokeAsync(
                   ca => ca.CustomerAccountGetAccountsAsync(UserProfile.PartnerNumber, null, null));
        }
    }
}
