using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Services.Client.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface ILoginApi : IApiAccessor
    {
        /// <summary>
        /// Login yields a SitecoreResponseEntity rather than an ApiResponse.
        /// </summary>
        Task<SitecoreResponseEntity> LoginAsync(LoginRequest request);
        /// <summary>
        /// Takes no arguments; the result reports only true or false.
        /// </summary>
        Task<bool> LogoutAsync();
    }
}
