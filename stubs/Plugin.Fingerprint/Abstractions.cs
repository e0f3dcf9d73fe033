// Stand-in for Plugin.Fingerprint.Abstractions: the biometric request, result and type the app uses.
using System.Threading.Tasks;

namespace Plugin.Fingerprint.Abstractions
{
    public enum AuthenticationType
    {
        None,
        Fingerprint,
        Face
    }

    /// <summary>
    /// Only two statuses exist here; the real enum also has outcomes such as Failed, Canceled and
    /// Denied.
    /// </summary>
    public enum FingerprintAuthenticationResultStatus
    {
        Succeeded,
        NotAvailable
    }

    public class AuthenticationRequestConfiguration
    {
        public AuthenticationRequestConfiguration(string title, string reason)
        {
            Title = title;
            Reason = reason;
        }

        public string Title { get; }

        public string Reason { get; }
    }

    public class FingerprintAuthenticationResult
    {
        public bool Authenticated => Status == FingerprintAuthenticationResultStatus.Succeeded;

        public FingerprintAuthenticationResultStatus Status { get; set; }

        public string ErrorMessage { get; set; }
    }

    public interface IFingerprint
    {
        Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false);

        Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig);

        Task<AuthenticationType> GetAuthenticationTypeAsync();
    }
}
