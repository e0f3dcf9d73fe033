namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// HttpResult wrapper for returning a generic reference type from an API endpoint
    /// </summary>
    /// <typeparam name="TEntity">Type of the entity.</typeparam>
    /// <seealso cref="DRALEVIA.Services.Client.Models.HttpEntityResult" />
    /// <seealso cref="DRALEVIA.Services.Client.Models.IHttpEntityResult{TEntity}" />
    public class HttpEntityResult<TEntity>: HttpEntityResult, IHttpEntityResult<TEntity>
    {
        public HttpEntityResult()
            : base()
        { }

        public HttpEntityResult(TEntity result, IResultContext context)
            :base(result, context)
        {
        }

        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        /// <value>
        /// The result.
        /// </value>
        public new TEntity Result
        {
            get
            {
                // Reads the untyped base value, which may have been set through the non-generic
                // property with any type.
                var value = base.Result;
                // A null value or one of another type yields default(TEntity) rather than
                // throwing, so callers cannot tell a mismatch from an absent result.
                if (value is TEntity)
                    return (TEntity)value;
                return default(TEntity);
            }
            // Writes through to the base so both the typed and untyped views stay in step.
            set { base.Result = value; }
        }
    }
}
