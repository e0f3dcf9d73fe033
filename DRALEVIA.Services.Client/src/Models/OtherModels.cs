/*
 * Plain data classes that Newtonsoft.Json maps to and from JSON. Each JsonProperty attribute fixes
 * the key used in the JSON, so a C# property can be renamed freely, but changing an attribute
 * string changes the payload. ProductSavingsResponse wraps one ProductSavings under the key
 * "Result", together with an error flag and a message list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Every member except Store is a string, so values such as Paymentamt and Paymentdate are
    /// passed through as given, with no parsing or format check here.
    /// </summary>
    public class EnrollmentRequest
    {
        [JsonProperty("Accnumb")]
        public string Accnumb { get; set; }

        [JsonProperty("Authcode")]
        public string Authcode { get; set; }

        [JsonProperty("Ccaccname")]
        public string Ccaccname { get; set; }

        [JsonProperty("Ccname")]
        public string Ccname { get; set; }

        [JsonProperty("Ctype")]
        public string Ctype { get; set; }

        [JsonProperty("Expdate")]
        public string Expdate { get; set; }

        [JsonProperty("Last4")]
        public string Last4 { get; set; }

        [JsonProperty("Paymentamt")]
        public string Paymentamt { get; set; }

        [JsonProperty("Paymentdate")]
        public string Paymentdate { get; set; }

        [JsonProperty("PayAgent")]
        public string PayAgent { get; set; }

        [JsonProperty("PayChannel")]
        public string PayChannel { get; set; }

        [JsonProperty("PayType")]
        public string PayType { get; set; }

        [JsonProperty("Profileid")]
        public string Profileid { get; set; }

        [JsonProperty("Respcode")]
        public string Respcode { get; set; }

        [JsonProperty("Respmsg")]
        public string Respmsg { get; set; }

        /// <summary>
        /// As a bool, Store is written as JSON true or false, and it reads as false when the key is
        /// absent.
        /// </summary>
        [JsonProperty("Store")]
        public bool Store { get; set; }

        [JsonProperty("Txref")]
        public string Txref { get; set; }

        [JsonProperty("Merchantid")]
        public string MerchantId { get; set; }

        [JsonProperty("AuthRef")]
        public string AuthRef { get; set; }
    }

    public class ProductSavingsResponse
    {
        /// <summary>
        /// The JSON key "Result" fills a property named ProductSavings, which stays null when the
        /// key is missing.
        /// </summary>
        [JsonProperty("Result")]
        public ProductSavings ProductSavings { get; set; }

        [JsonProperty("HasErrors")]
        public bool HasErrors { get; set; }

        /// <summary>
        /// The element type is object, so Newtonsoft fills this list with JSON token objects rather
        /// than typed messages.
        /// </summary>
        [JsonProperty("Messages")]
        public List<object> Messages { get; set; }
    }

    public class ProductSavings
    {
        [JsonProperty("SavingsFromLastCycle")]
        public decimal SavingsFromLastCycle { get; set; }

        [JsonProperty("TotalSeasonalSavings")]
        public decimal TotalSeasonalSavings { get; set; }

        /// <summary>
        /// A missing date key leaves DateTime.MinValue, and missing decimal keys leave 0, so these
        /// defaults look the same as real values.
        /// </summary>
        [JsonProperty("StartDate")]
        public DateTime StartDate { get; set; }

        [JsonProperty("EndDate")]
        public DateTime EndDate { get; set; }

        [JsonProperty("EVSavingsMonth")]
        public string EvSavingsMonth { get; set; }

        [JsonProperty("FreeEVMiles")]
        public string FreeEvMiles { get; set; }

        [JsonProperty("FreeEVUsage")]
        public string FreeEvUsage { get; set; }

        [JsonProperty("ProductType")]
        public string ProductType { get; set; }

        [JsonProperty("TimeSavedMost")]
        public string TimeSavedMost { get; set; }

        /// <summary>
        /// The JSON key starts in lowercase while the property does not, so the mapping rests on
        /// this attribute.
        /// </summary>
        [JsonProperty("kWhDiscounted")]
        public string KWhDiscounted { get; set; }

        [JsonProperty("DayTimeUsage")]
        public decimal DayTimeUsage { get; set; }

        [JsonProperty("NightTimeUsage")]
        public decimal NightTimeUsage { get; set; }

        [JsonProperty("WeekendUsage")]
        public decimal WeekendUsage { get; set; }

        [JsonProperty("DayTimeAmount")]
        public decimal DayTimeAmount { get; set; }

        [JsonProperty("NightTimeAmount")]
        public decimal NightTimeAmount { get; set; }

        [JsonProperty("WeekendAmount")]
        public decimal WeekendAmount { get; set; }
    }
}
