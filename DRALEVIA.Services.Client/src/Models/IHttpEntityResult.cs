namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// An HTTP result holding one entity.
    /// </summary>
    /// <typeparam name="TEntity">Type of the entity.</typeparam>
    public interface IHttpEntityResult<TEntity>
    {
    }
}
