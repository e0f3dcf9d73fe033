namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// HttpResult wrapper telling whether an API call succeeded, with its messages.
    /// </summary>
    /// <seealso cref="DRALEVIA.Services.Client.Models.HttpResult" />
    public class HttpStatusResult : HttpResult, IHttpStatusResult
    {
        /// <summary>
        /// Gets or sets whether the call succeeded; null when the service did not say.
        /// </summary>
        public bool? Success { get; set; }
    }
}
