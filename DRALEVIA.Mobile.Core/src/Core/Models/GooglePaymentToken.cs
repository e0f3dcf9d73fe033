/*
 * Maps the JSON of a Google payment token and its signed message through camel-case JsonProperty
 * names.
 */
using Newtonsoft.Json;

namespace DRALEVIA.Mobile.Core.Models
{
    public class GooglePaymentToken
    {
        [JsonProperty("signature")]
        public string Signature { get; set; }

        [JsonProperty("protocolVersion")]
        public string ProtocolVersion { get; set; }

        /// <summary>
        /// signedMessage binds to a plain string, so GoogleSignedMessage fields come only from
        /// deserializing that string on its own.
        /// </summary>
        [JsonProperty("signedMessage")]
        public string GoogleSignedMessage { get; set; }
    }

    public class GoogleSignedMessage
    {
        [JsonProperty("encryptedMessage")]
        public string EncryptedMessage { get; set; }

        [JsonProperty("ephemeralPublicKey")]
        public string EphemeralPublicKey { get; set; }

        [JsonProperty("tag")]
        public string Tag { get; set; }
    }
}
