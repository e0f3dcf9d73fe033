namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// An HTTP result holding a collection of entities.
    /// </summary>
    public interface IHttpEntityCollectionResult
    {
    }
}
