using Plugin.Fingerprint.Abstractions;
namespace DRALEVIA.Mobile.Core.Models
{
    public class FingerprintRequestConfiguration : AuthenticationRequestConfiguration
    {
        /// <summary>
        /// The base constructor takes the arguments in the order (Title, reason).
        /// </summary>
        public FingerprintRequestConfiguration(string reason, string Title) : base(Title, reason)
        {
        }

        /// <summary>
        /// Title
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the description of the FP task.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }
    }
}
