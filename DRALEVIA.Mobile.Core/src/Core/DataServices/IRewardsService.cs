/*
 * Declares fetching rewards activity for an account number, with forceRefresh defaulting to false;
 * the service also exposes IApiAccessor.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface IRewardsService : IApiAccessor
    {
        Task<ServiceResult<List<RewardsActivityResponse>>> GetRewardsActivity(string accountNumber,
            bool forceRefresh = false);
    }
}
