/*
 * Declares fetching offers and meter dates from request objects; forceRefresh defaults to false in
 * both calls.
 */
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface IEnrollmentService
    {
        Task<ServiceResult<GetOffersResponse>> GetOffersAsync(GetOffersRequest request, bool forceRefresh = false);

        Task<ServiceResult<MeterDatesResponse>> GetMeterDates(MeterDatesRequest request, bool forceRefresh = false);
    }
}
