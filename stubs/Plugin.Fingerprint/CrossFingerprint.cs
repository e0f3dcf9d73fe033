// Stand-in for Plugin.Fingerprint: this machine has no biometric sensor, so none is available unless a test sets AvailableType.
using System.Threading.Tasks;
using Plugin.Fingerprint.Abstractions;

namespace Plugin.Fingerprint
{
    public static class CrossFingerprint
    {
        /// <summary>
        /// The biometric type the device offers. None (the default) means no biometrics; a test may
        /// set another type, and then every authentication succeeds.
        /// </summary>
        public static AuthenticationType AvailableType { get; set; } = AuthenticationType.None;

        public static IFingerprint Current { get; } = new DeviceFingerprint();

        private class DeviceFingerprint : IFingerprint
        {
            public Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false)
            {
                return Task.FromResult(AvailableType != AuthenticationType.None);
            }

            public Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig)
            {
                var result = AvailableType != AuthenticationType.None
                    ? new FingerprintAuthenticationResult { Status = FingerprintAuthenticationResultStatus.Succeeded }
                    : new FingerprintAuthenticationResult { Status = FingerprintAuthenticationResultStatus.NotAvailable, ErrorMessage = "No biometric sensor is available." };
                return Task.FromResult(result);
            }

            public Task<AuthenticationType> GetAuthenticationTypeAsync()
            {
                return Task.FromResult(AvailableType);
            }
        }
    }
}
