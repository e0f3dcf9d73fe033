/*
 * Defines an encrypted payment bundle (data, header, signature, version), its header of ephemeral
 * public key, key hash and transaction id, and a profile with two string settings.
 */
using System;
namespace DRALEVIA.Mobile.Core.Models
{
    public class EncryptedPaymentBundle
    {
        public string Data { get; set; }
        public Header Header { get; set; }
        public string Signature { get; set; }
        public string Version { get; set; }
    }

    public class Header
    {
        public string EphemeralPublicKey { get; set; }

        public string PublicKeyHash { get; set; }

        public string TransactionId { get; set; }
    }

    public class Profile
    {
        public string AddProfileFromOrder { get; set; }

        public string ProfileOrderOverideInd { get; set; }
    }
}
