/*
 * Holds the body of a reward payment call as five JSON fields; each JsonProperty attribute fixes
 * the wire key, so renaming a C# property leaves the JSON unchanged.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace DRALEVIA.Services.Client.Models
{ 
    public class RewardPaymentRequest
    {
        public RewardPaymentRequest() { }

        /// <summary>
        /// Amount is a non-nullable decimal, so it stays 0 when the key is absent, and a JSON null
        /// makes Json.NET throw.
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
    }
        
}
