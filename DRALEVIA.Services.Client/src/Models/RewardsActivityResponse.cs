/*
 * Maps a rewards activity reply into typed objects with Json.NET. The top-level object carries
 * summary amounts plus three sections, NAVITOACTIVITY, NAVITOITEM and NAVITOHEAD. Each section is
 * an object whose rows sit in a lowercase "results" array, so the JSON nests as {"NAVITOHEAD":
 * {"results": [ ... ]}}. Every number and date here is nullable, so a missing or null value leaves
 * null instead of failing the parse.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace DRALEVIA.Services.Client.Models
{
    public class RewardsActivityResponse
    {
        public RewardsActivityResponse() {}

        /// <summary>
        /// A section absent from the JSON leaves its property null, so reading Results needs a null
        /// check on both the section and its list.
        /// </summary>
        [JsonProperty("NAVITOACTIVITY")]
        public Navitoactivity Navitoactivity { get; set; }

        [JsonProperty("NAVITOITEM")]
        public Navitoitem Navitoitem { get; set; }

        [JsonProperty("NAVITOHEAD")]
        public Navitohead Navitohead { get; set; }

        [JsonProperty("ContractAccount")]
        public string ContractAccount { get; set; }

        [JsonProperty("TrulyIndicator")]
        public string TrulyIndicator { get; set; }

        [JsonProperty("PendingAmount")]
        public decimal? PendingAmount { get; set; }

        [JsonProperty("ActiveAmount")]
        public decimal? ActiveAmount { get; set; }

        [JsonProperty("RedeemAmount")]
        public decimal? RedeemAmount { get; set; }

        [JsonProperty("WriteOffAmount")]
        public decimal? WriteOffAmount { get; set; }

        /// <summary>
        /// DateTime? fields are parsed from date strings; a value Json.NET cannot read as a date
        /// fails deserialization rather than yielding null.
        /// </summary>
        [JsonProperty("EnrollDate")]
        public DateTime? EnrollDate { get; set; }
    }

    /// <summary>
    /// Exists only to match the nested "results" key; {"results": []} yields an empty list, while a
    /// missing key yields null.
    /// </summary>
    public class Navitoactivity
    {
        [JsonProperty("results")]
        public List<NavitoactivityResult> Results { get; set; }
    }

    public class NavitoactivityResult
    {
        [JsonProperty("ActivityDate")]
        public DateTime? ActivityDate { get; set; }

        /// <summary>
        /// ActivityTime is a number kept apart from ActivityDate, so the two must be combined by
        /// the caller if a single moment is needed.
        /// </summary>
        [JsonProperty("ActivityTime")]
        public long? ActivityTime { get; set; }

        [JsonProperty("ActivityAmount")]
        public decimal? ActivityAmount { get; set; }

        [JsonProperty("RewardBalance")]
        public decimal? RewardBalance { get; set; }

        [JsonProperty("EngDesc")]
        public string EngDesc { get; set; }

        [JsonProperty("SpnDesc")]
        public string SpnDesc { get; set; }

        [JsonProperty("ContractAccount")]
        public string ContractAccount { get; set; }
    }

    public class Navitohead
    {
        [JsonProperty("results")]
        public List<NavitoheadResult> Results { get; set; }
    }

    /// <summary>
    /// ContractAccount appears on the top-level object and on rows of all three sections; nothing
    /// here links them, so any matching happens in the caller.
    /// </summary>
    public class NavitoheadResult
    {
        [JsonProperty("ContractAccount")]
        public string ContractAccount { get; set; }

        [JsonProperty("Contract")]
        public string Contract { get; set; }

        [JsonProperty("Invoice")]
        public string Invoice { get; set; }

        [JsonProperty("InvoiceDate")]
        public DateTime? InvoiceDate { get; set; }

        [JsonProperty("InvoiceAmount")]
        public decimal? InvoiceAmount { get; set; }

        [JsonProperty("EnergyCharges")]
        public decimal? EnergyCharges { get; set; }

        [JsonProperty("OrgReward")]
        public decimal? OrgReward { get; set; }

        [JsonProperty("CurrentReward")]
        public decimal? CurrentReward { get; set; }

        [JsonProperty("RewardsBalance")]
        public decimal? RewardsBalance { get; set; }

        [JsonProperty("Percent")]
        public decimal? Percent { get; set; }

        [JsonProperty("StatusFlag")]
        public string StatusFlag { get; set; }

        /// <summary>
        /// EarnDate is a string, unlike the DateTime? dates beside it, so its text passes through
        /// as received with no date format enforced.
        /// </summary>
        [JsonProperty("EarnDate")]
        public string EarnDate { get; set; }

        /// <summary>
        /// The JsonProperty text, not the C# name, is matched against the JSON, so trace fields
        /// such as ADJ_RWD or URPREIS by the attribute string.
        /// </summary>
        [JsonProperty("ADJ_RWD")]
        public decimal? AdjRwd { get; set; }

        [JsonProperty("ADJ_DATE")]
        public DateTime? AdjDate { get; set; }

        /// <summary>
        /// AdjSrc is typed decimal?, so a non-numeric value under ADJ_SRC makes deserialization
        /// fail.
        /// </summary>
        [JsonProperty("ADJ_SRC")]
        public decimal? AdjSrc { get; set; }

        [JsonProperty("MV_DATE")]
        public DateTime? MvDate { get; set; }

        [JsonProperty("URPREIS")]
        public decimal? Urpreis { get; set; }

        [JsonProperty("ABRMENGE")]
        public decimal? Abrmenge { get; set; }

        [JsonProperty("CRM_Product")]
        public string CrmProduct { get; set; }

        [JsonProperty("Address")]
        public string Address { get; set; }

    }

    public class Navitoitem
    {
        [JsonProperty("results")]
        public List<NavitoitemResult> Results { get; set; }
    }

    public class NavitoitemResult
    {
        [JsonProperty("ContractAccount")]
        public string ContractAccount { get; set; }

        [JsonProperty("OrgInv")]
        public string OrgInv { get; set; }

        [JsonProperty("RedeemAmount")]
        public decimal? RedeemAmount { get; set; }

        [JsonProperty("ClearingDocument")]
        public string ClearingDocument { get; set; }

        [JsonProperty("RedeemDate")]
        public DateTime? RedeemDate { get; set; }

        /// <summary>
        /// RedeemTime stays a string while RedeemDate is a DateTime?, so no time format is checked
        /// here.
        /// </summary>
        [JsonProperty("RedeemTime")]
        public string RedeemTime { get; set; }

        [JsonProperty("CreatedBy")]
        public string CreatedBy { get; set; }

        [JsonProperty("PaymentSource")]
        public string PaymentSource { get; set; }

        [JsonProperty("PaymentAgentName")]
        public string PaymentAgentName { get; set; }

        [JsonProperty("RED_INV")]
        public string RedInv { get; set; }

        [JsonProperty("RED_INV_DATE")]
        public DateTime? RedInvDate { get; set; }

        [JsonProperty("RVR_DATE")]
        public DateTime? RvrDate { get; set; }

        [JsonProperty("RVR_AMNT")]
        public decimal? RvrAmnt { get; set; }

        [JsonProperty("StatusFlag")]
        public string StatusFlag { get; set; }
    }
}
