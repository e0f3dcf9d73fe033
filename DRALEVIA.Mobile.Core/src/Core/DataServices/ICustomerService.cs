/*
 * Declares fetching account data as a list wrapped in a ServiceResult.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface ICustomerService
    {
        Task<ServiceResult<List<AccountData>>> GetAccounts();
    }
}
