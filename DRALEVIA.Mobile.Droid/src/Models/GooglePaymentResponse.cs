/*
 * Plain Newtonsoft.Json data classes that mirror a Google Pay payment response. The top-level
 * object holds the API version pair and the payment method data, which nests card info, assurance
 * flags and tokenization data. Each property is bound to its camelCase JSON key through
 * JsonProperty, so the C# names can differ from the names in the JSON.
 */
using System;
using Newtonsoft.Json;

namespace DRALEVIA.Mobile.Droid.Models
{
    public class GooglePaymentResponse
    {
        [JsonProperty("apiVersion")]
        public int ApiVersion { get; set; }

        [JsonProperty("apiVersionMinor")]
        public int ApiVersionMinor { get; set; }

        [JsonProperty("paymentMethodData")]
        public PaymentMethodData PaymentMethodData { get; set; }
    }

    public class PaymentMethodData
    {
        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("info")]
        public Info Info { get; set; }

        [JsonProperty("tokenizationData")]
        public TokenizationData TokenizationData { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }
    }

    public class Info
    {
        [JsonProperty("assuranceDetails")]
        public AssuranceDetails AssuranceDetails { get; set; }

        /// <summary>
        /// Kept as a plain string, so any card detail text in the JSON is taken over as it stands.
        /// </summary>
        [JsonProperty("cardDetails")]
        public string CardDetails { get; set; }

        [JsonProperty("cardNetwork")]
        public string CardNetwork { get; set; }
    }

    public class AssuranceDetails
    {
        [JsonProperty("accountVerified")]
        public bool AccountVerified { get; set; }

        [JsonProperty("cardHolderAuthenticated")]
        public bool CardHolderAuthenticated { get; set; }
    }

    public class TokenizationData
    {
        /// <summary>
        /// The payment token is carried as one string; these classes do not parse its contents.
        /// </summary>
        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }
    }
}
