/*
 * Models a JSON response with a result, an error flag and a message list, where the result holds
 * two lists of per-invoice rows. Each JsonProperty attribute ties a C# property to its JSON key,
 * so renaming a property leaves the wire format unchanged. Every row value, including
 * temperatures, dates and amounts, stays a string, so callers must parse it themselves.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DRALEVIA.Services.Client.Models
{
    public class SizzleSavingsBreakdownResponse
    {
        [JsonProperty("Result")]
        public SizzleResult SizzleResult { get; set; }

        [JsonProperty("HasErrors")]
        public bool HasErrors { get; set; }

        [JsonProperty("Messages")]
        public List<object> Messages { get; set; }
    }

    public class SizzleResult
    {
        [JsonProperty("Intervals")]
        public object Intervals { get; set; }

        [JsonProperty("EtSizzleSavings")]
        public List<EtSizzleSaving> EtSizzleSavings { get; set; }

        [JsonProperty("EtHottestDays")]
        public List<EtHottestDay> EtHottestDays { get; set; }
    }

    public class EtSizzleSaving
    {
        [JsonProperty("InvoiceNumb")]
        public string InvoiceNumb { get; set; }

        [JsonProperty("FreeElectricty")]
        public string FreeElectricty { get; set; }

        /// <summary>
        /// The short JSON key SavFromLastBCy would not match the C# name without this attribute.
        /// </summary>
        [JsonProperty("SavFromLastBCy")]
        public string SavingFromLastBillingCycle { get; set; }

        [JsonProperty("TotalSeasonalSav")]
        public string TotalSeasonalSavings { get; set; }
    }

    public class EtHottestDay
    {
        /// <summary>
        /// Reads the same InvoiceNumb key as EtSizzleSaving but exposes it under a fuller name.
        /// </summary>
        [JsonProperty("InvoiceNumb")]
        public string InvoiceNumber { get; set; }

        [JsonProperty("Temp")]
        public string Temperature { get; set; }

        [JsonProperty("Date")]
        public string Date { get; set; }

        [JsonProperty("Usage")]
        public string Usage { get; set; }
    }
}
