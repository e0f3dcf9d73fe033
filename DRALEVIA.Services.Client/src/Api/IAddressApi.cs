using DRALEVIA.Services.Client.Client;

namespace DRALEVIA.Services.Client.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IAddressApi : IApiAccessor
    {
    }
}
