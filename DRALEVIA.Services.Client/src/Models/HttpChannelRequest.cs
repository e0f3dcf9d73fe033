namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Base data transport class for Http channel-based service entry points.
    /// </summary>
    public abstract class HttpChannelRequest:IHttpChannelRequest
    {
        /// <summary>
        /// Gets or sets the language preference.
        /// </summary>
        /// <value>
        /// The language preference.
        /// </value>
        public Language LanguagePreference { get; set; }

        /// <summary>
        /// Gets or sets the request source.
        /// </summary>
        /// <value>
        /// The request source.
        /// </value>
        public RequestChannel Channel { get; set; }
    }
}
