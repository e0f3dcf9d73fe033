namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// A request made through a channel-based service entry point.
    /// </summary>
    public interface IHttpChannelRequest
    {
    }
}
