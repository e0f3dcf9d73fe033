namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// A service result that tells whether the call succeeded.
    /// </summary>
    public interface IHttpStatusResult
    {
    }
}
