/*
 * Holds the fields of a plan change request for JSON through Newtonsoft.Json, with each property
 * written under a key spelled exactly like the property name.
 */
using Newtonsoft.Json;

namespace DRALEVIA.Services.Client.Models
{
    public class ChangePlanRequest
    {
        [JsonProperty("BusinessPartnerNumber")]
        public string BusinessPartnerNumber { get; set; }
        [JsonProperty("ContractAccountNumber")]
        public string ContractAccountNumber { get; set; }
        /// <summary>
        /// Kept as a string, so whatever date format the caller sets is written without parsing or
        /// checking.
        /// </summary>
        [JsonProperty("StartDate")]
        public string StartDate { get; set; }
        [JsonProperty("Esiid")]
        public string Esiid { get; set; }
        [JsonProperty("ExtId")]
        public string ExtId { get; set; }
        [JsonProperty("DwellingType")]
        public string DwellingType { get; set; }
        [JsonProperty("ProductId")]
        public string ProductId { get; set; }
        /// <summary>
        /// The only numeric field, written as a JSON number rather than a string.
        /// </summary>
        [JsonProperty("ProductTerm")]
        public int ProductTerm { get; set; }
    }
}
