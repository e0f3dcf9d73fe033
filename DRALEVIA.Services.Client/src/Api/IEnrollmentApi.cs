using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Services.Client.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IEnrollmentApi : IApiAccessor
    {
        /// <summary>
        /// Get the offers for an unenrolled customer &amp; service address combination
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of GetOffersResponse</returns>
        Task<GetOffersResponse> GetOffers(GetOffersRequest request);

        /// <summary>
        /// Takes no request and returns a plain Task, so a caller gets no result to inspect; any
        /// failure can surface only as an exception when the task is awaited.
        /// </summary>
        Task RenewPlan();

        /// <summary>
        /// Returns a ChangePlanResponse, unlike RenewPlan.
        /// </summary>
        Task<ChangePlanResponse> ChangePlan(ChangePlanRequest request);

        /// <summary>
        /// Connect dates come from a MeterDatesRequest.
        /// </summary>
        Task<MeterDatesResponse> GetConnectDate(MeterDatesRequest request);
     }
}
