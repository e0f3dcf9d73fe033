/*
 * Declares fetching plans and products, either with no arguments or for a partner, account and
 * esiId; in the second form forceRefresh defaults to true.
 */
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface IPlanService
    {
        Task<ServiceResult<PlansAndProducts>> GetPlansAndProducts();

        Task<ServiceResult<PlansAndProducts>> GetPlansAndProducts(string partnerNumber, string accountNumber, string esiId, bool forceRefresh = true);
    }
}
