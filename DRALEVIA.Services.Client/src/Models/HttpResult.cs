using System.Collections.Generic;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Wrapper for outgoing result usage.
    /// </summary>
    public class HttpResult : IHttpResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HttpResult"/> class.
        /// </summary>
        public HttpResult()
            : this(new ResultContext())
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpResult"/> class.
        /// </summary>
        /// <param name="resultContext">The result context.</param>
        public HttpResult(IResultContext resultContext)
        {
            // Stored as given. Messages reads through this context, so a null context fails only
            // when Messages is first read.
            Context = resultContext;
        }

        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        /// <value>
        /// The context.
        /// </value>
        IResultContext Context{get;set;}

        /// <summary>
        /// Gets the validation messages.
        /// </summary>
        /// <value>
        /// The validation messages.
        /// </value>
        public virtual List<string> Messages { get {
            // Returns the context's own list, not a copy, so additions made here or through the
            // context are visible on both sides.
            return Context.ValidationMessages;
        } }
    }
}
