/*
 * Deserializes the "hits" section into two integers and a list of Hit entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DRALEVIA.Services.Client.Models
{
    public class BankSearchResults
    {
        [JsonProperty("found")]
        public int Found { get; set; }

        [JsonProperty("start")]
        public int Start { get; set; }

        /// <summary>
        /// Bound to the singular JSON key "hit".
        /// </summary>
        [JsonProperty("hit")]
        public List<Hit> Hits { get; set; }
    }
}
