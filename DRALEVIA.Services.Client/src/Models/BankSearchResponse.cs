/*
 * Deserializes a bank search JSON response, splitting it into the "status" object and the "hits"
 * object.
 */
using Newtonsoft.Json;

namespace DRALEVIA.Services.Client.Models
{
    public class BankSearchResponse
    {
        [JsonProperty("status")]
        public BankSearchStatus SearchStatus { get; set; }

        [JsonProperty("hits")]
        public BankSearchResults SearchResults { get; set; }
    }
}
