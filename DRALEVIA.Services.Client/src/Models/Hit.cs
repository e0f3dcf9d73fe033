/*
 * One search hit: a string id plus the nested "fields" object.
 */
using Newtonsoft.Json;

namespace DRALEVIA.Services.Client.Models
{
    public class Hit
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("fields")]
        public HitFields Fields { get; set; }
    }
}
