/*
 * Declares a paged bank search in which the query defaults to null and the page size to 10; the
 * service also exposes IApiAccessor.
 */
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.DataServices
{

    public interface IBankSearchService : IApiAccessor
    {
        Task<BankSearchResponse> PaymentMethodsSearchBank(string query = null, int pageSize = 10);
    }
}
