/*
 * Holds the fields of an offers query; Newtonsoft.Json writes each property under the camel-case
 * key in its JsonProperty attribute, so renaming a C# property leaves the JSON key unchanged.
 */
using Newtonsoft.Json;

namespace DRALEVIA.Services.Client.Models
{
    public class GetOffersRequest
    {
        [JsonProperty("customerIntent")]
        public string CustomerIntent { get; set; }
        
        /// <summary>
        /// Written as the all-lowercase key "esiid"; the attribute string is the name the JSON
        /// carries.
        /// </summary>
        [JsonProperty("esiid")]
        public string Esiid { get; set; }
        
        [JsonProperty("promoCode")]
        public string PromoCode { get; set; }
        
        [JsonProperty("dwellingType")]
        public string DwellingType { get; set; }
        
        [JsonProperty("postalCode")]
        public string PostalCode { get; set; }
        
        [JsonProperty("language")]
        public string Language { get; set; }
        
        [JsonProperty("channel")]
        public string Channel { get; set; }
    }
}
