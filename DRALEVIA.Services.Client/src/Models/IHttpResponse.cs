namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// An outgoing HTTP result or error response.
    /// </summary>
    public interface IHttpResponse
    {
    }
}
