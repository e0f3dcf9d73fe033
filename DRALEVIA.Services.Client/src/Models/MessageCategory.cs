namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// The kind of a result message; no value is named by the app.
    /// </summary>
    public enum MessageCategory
    {
    }
}
