namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// The source of a channel-based request; no value is named by the app.
    /// </summary>
    public enum RequestChannel
    {
    }
}
