/*
 * Holds the reply to a reward payment: the same five fields as RewardPaymentRequest under
 * identical JSON keys, plus the Conf and Code strings.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace DRALEVIA.Services.Client.Models
{ 
    public class RewardPaymentResult
    {
        public RewardPaymentResult() { }

        /// <summary>
        /// As a non-nullable decimal, Amount reads 0 when the key is missing, and a JSON null fails
        /// deserialization rather than yielding null.
        /// </summary>
        [JsonProperty("Amount")]
        public decimal Amount { get; set; }

        [JsonProperty("Contract")]
        public string Contract { get; set; }

        [JsonProperty("ContractAccount")]
        public string ContractAccount { get; set; }

        [JsonProperty("PayAgent")]
        public string PayAgent { get; set; }

        [JsonProperty("Source")]
        public string Source { get; set; }

        /// <summary>
        /// Conf and Code are plain strings, so their values reach the caller unparsed.
        /// </summary>
        [JsonProperty("Conf")]
        public string Conf { get; set; }

        [JsonProperty("Code")]
        public string Code { get; set; }
    }

}
