namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// HttpResult wrapper for returning a generic reference type from an API endpoint
    /// </summary>
    /// <seealso cref="DRALEVIA.Services.Client.Models.HttpResult" />
    public class HttpEntityResult:HttpResult
    {
        /// <summary>
        /// Gets a fresh ResultContext through the HttpResult parameterless constructor.
        /// </summary>
        public HttpEntityResult()
            :base()
        { }

        /// <summary>
        /// The context goes to HttpResult, which serves Messages from it; the result is stored
        /// untyped so generic subclasses can share it.
        /// </summary>
        public HttpEntityResult(object result, IResultContext context)
            :base(context)
        {
            Result = result;
        }

        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        /// <value>
        /// The result.
        /// </value>
        public object Result{get;set;}
    }
}
