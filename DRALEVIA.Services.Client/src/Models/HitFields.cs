/*
 * Maps a JSON object's lowercase routing and bankname keys onto two string properties through
 * JsonProperty names.
 */
using DRALEVIA.Services.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{ 
    public class HitFields
    {
        [JsonProperty("routing")]
        public string Routing { get; set; }
        [JsonProperty("bankname")]
        public string Bankname { get; set; }
    }
}
