using System.Linq;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// HttpResult wrapper for returning a collection of entities from an API endpoint
    /// </summary>
    /// <typeparam name="TEntity">Type of the entity.</typeparam>
    /// <seealso cref="DRALEVIA.Services.Client.Models.HttpEntityResult{System.Collections.Generic.IEnumerable{TEntity}}" />
    /// <seealso cref="DRALEVIA.Services.Client.Models.IHttpEntityCollectionResult" />
    public class HttpEntityCollectionResult<TEntity> :
        HttpEntityResult<System.Collections.Generic.IEnumerable<TEntity>>,
        IHttpEntityCollectionResult
    {
        /// <summary>
        /// The collection is stored as the untyped base Result, so Count and Result both read back
        /// the same instance that was passed in.
        /// </summary>
        public HttpEntityCollectionResult(System.Collections.Generic.IEnumerable<TEntity> result, IResultContext context)
            : base(result, context)
        {
        }

        /// <summary>
        /// Gets the count of entities within the collection.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>
        public int Count
        {
            get
            {
                // A null collection counts as zero. Otherwise the sequence is enumerated on every
                // read, so a lazy query runs again each time Count is used.
                return (Result == null ? 0 : Result.Count());
            }
        }

    }
}
