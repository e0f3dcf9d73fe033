using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Wrapper for outgoing usage for HTTP Status codes within the 400 and 500 range
    /// </summary>
    public class HttpErrorResponse : IHttpResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HttpErrorResponse"/> class.
        /// </summary>
        /// <param name="statusCode">The status code.</param>
        public HttpErrorResponse(HttpStatusCode statusCode = HttpStatusCode.BadRequest)
        {
            // Defaults to 400 when no code is given; callers needing another 4xx or 5xx code pass
            // it here.
            StatusCode = statusCode;
            // Starts with an empty list so Messages is never null and callers can add straight
            // away; the private setter keeps this one list for the object's life.
            Messages = Enumerable.Empty<string>().ToList();
        }

        /// <summary>
        /// Gets or sets the status code for the response.
        /// </summary>
        /// <value>
        /// The status code.
        /// </value>
        public HttpStatusCode StatusCode { get; set; }

        /// <summary>
        /// Gets or sets the validation messages.
        /// </summary>
        /// <value>
        /// The validation messages.
        /// </value>
        public virtual List<string> Messages { get; private set; }
    }
}
