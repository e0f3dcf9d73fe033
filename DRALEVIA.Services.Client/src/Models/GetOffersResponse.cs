/*
 * Describes the JSON reply to an offers query for Newtonsoft.Json to fill: an envelope with an
 * error flag and messages wraps a Result whose Offers list holds each Offer and its Rate entries.
 * The JsonProperty names fix the JSON keys, so C# property names can change without affecting
 * deserialization.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DRALEVIA.Services.Client.Models
{
    public class GetOffersResponse
    {
        [JsonProperty("result")]
        public Result Result { get; set; }
        
        [JsonProperty("hasErrors")]
        public bool HasErrors { get; set; }
        
        /// <summary>
        /// Kept as untyped objects, so each message deserializes from whatever JSON shape arrives,
        /// as a JToken for objects and arrays or a primitive for plain values.
        /// </summary>
        [JsonProperty("messages")]
        public List<object> Messages { get; set; }
    }

    public class Result
    {
        [JsonProperty("offers")]
        public List<Offer> Offers { get; set; }
    }

    public class Offer
    {
        [JsonProperty("name")]
        public string Name { get; set; }
        
        [JsonProperty("id")]
        public string Id { get; set; }
        
        [JsonProperty("campaignId")]
        public string CampaignId { get; set; }
        
        /// <summary>
        /// Declared as object, so a number, string or nested object here all deserialize without a
        /// conversion error.
        /// </summary>
        [JsonProperty("cancellationFee")]
        public object CancellationFee { get; set; }
        
        [JsonProperty("baseRate")]
        public double BaseRate { get; set; }
        
        [JsonProperty("term")]
        public int Term { get; set; }
        
        [JsonProperty("rates")]
        public List<Rate> Rates { get; set; }
        
        [JsonProperty("termsOfServiceLink")]
        public string TermsOfServiceLink { get; set; }
        
        [JsonProperty("yourRightsLink")]
        public string YourRightsLink { get; set; }
        
        [JsonProperty("electricityFactsLink")]
        public string ElectricityFactsLink { get; set; }
        
        [JsonProperty("oneLineSummary")]
        public object OneLineSummary { get; set; }
        
        [JsonProperty("disclosureStatementLink")]
        public string DisclosureStatementLink { get; set; }
        
        [JsonProperty("incentiveId")]
        public string IncentiveId { get; set; }
        
        [JsonProperty("incentiveDisclaimer")]
        public object IncentiveDisclaimer { get; set; }
        
        [JsonProperty("incentiveSpecialOfferText")]
        public object IncentiveSpecialOfferText { get; set; }
        
        [JsonProperty("totalGreenUp")]
        public bool TotalGreenUp { get; set; }
        
        /// <summary>
        /// A string, not a number, so the value stays in the text form the reply sends.
        /// </summary>
        [JsonProperty("percentGreen")]
        public string PercentGreen { get; set; }
    }

    public class Rate
    {
        /// <summary>
        /// Keys in this class are PascalCase, unlike the others; Newtonsoft.Json matches names
        /// case-insensitively when reading, so either casing fills these properties.
        /// </summary>
        [JsonProperty("AverageMonthlyUse")]
        public int AverageMonthlyUse { get; set; }
        
        [JsonProperty("AveragePriceperkWh")]
        public double AveragePriceperkWh { get; set; }
    }
}
