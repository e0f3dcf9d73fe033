using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Asks for one page of usage records of a meter over a date range.
    /// </summary>
    [DataContract]
    public class GetUsageInfoRequest
    {
        /// <summary>
        /// Defines Granularity
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum GranularityEnum
        {
            // Month and Day stand before Monthly and Daily on purpose: Newtonsoft writes the name a
            // binary search over the value-sorted names hits, and this order makes it hit Monthly and Daily.
            /// <summary>
            /// Another name callers use for Monthly (the same value).
            /// </summary>
            Month = Monthly,

            /// <summary>
            /// Another name callers use for Daily (the same value).
            /// </summary>
            Day = Daily,

            /// <summary>
            /// Enum Monthly for value: Monthly
            /// </summary>
            [EnumMember(Value = "Monthly")]
            Monthly = 0,

            /// <summary>
            /// Enum Daily for value: Daily
            /// </summary>
            [EnumMember(Value = "Daily")]
            Daily = 1,

            /// <summary>
            /// Enum Hourly for value: Hourly
            /// </summary>
            [EnumMember(Value = "Hourly")]
            Hourly = 2,

            /// <summary>
            /// Enum Hour for value: Hour
            /// </summary>
            [EnumMember(Value = "Hour")]
            Hour = 3,

            /// <summary>
            /// Another name callers use for Daily (the same value).
            /// </summary>
            DAY = Daily,

            /// <summary>
            /// Another name callers use for Hourly (the same value).
            /// </summary>
            HOUR = Hourly
        }

        /// <summary>
        /// Defines SortDirection
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum SortDirectionEnum
        {
            /// <summary>
            /// Enum Ascending for value: ASC
            /// </summary>
            [EnumMember(Value = "ASC")]
            Ascending = 0,

            /// <summary>
            /// Enum DESC for value: DESC
            /// </summary>
            [EnumMember(Value = "DESC")]
            DESC = 1,

            /// <summary>
            /// Another name callers use for DESC (the same value).
            /// </summary>
            Descending = DESC
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetUsageInfoRequest" /> class.
        /// </summary>
        public GetUsageInfoRequest(string PartnerNumber, string AccountNumber, string EsiId, DateTime? From, DateTime? To, GranularityEnum? Granularity, bool? IsCost, int? PageSize, int? PageNumber, SortDirectionEnum? SortDirection)
        {
            this.PartnerNumber = PartnerNumber;
            this.AccountNumber = AccountNumber;
            this.EsiId = EsiId;
            this.From = From;
            this.To = To;
            this.Granularity = Granularity;
            this.IsCost = IsCost;
            this.PageSize = PageSize;
            this.PageNumber = PageNumber;
            this.SortDirection = SortDirection;
        }

        /// <summary>
        /// Gets or Sets PartnerNumber
        /// </summary>
        [DataMember(Name="PartnerNumber", EmitDefaultValue=false)]
        public string PartnerNumber { get; set; }

        /// <summary>
        /// Gets or Sets AccountNumber
        /// </summary>
        [DataMember(Name="AccountNumber", EmitDefaultValue=false)]
        public string AccountNumber { get; set; }

        /// <summary>
        /// Gets or Sets EsiId
        /// </summary>
        [DataMember(Name="EsiId", EmitDefaultValue=false)]
        public string EsiId { get; set; }

        /// <summary>
        /// Gets or Sets From
        /// </summary>
        [DataMember(Name="From", EmitDefaultValue=false)]
        public DateTime? From { get; set; }

        /// <summary>
        /// Gets or Sets To
        /// </summary>
        [DataMember(Name="To", EmitDefaultValue=false)]
        public DateTime? To { get; set; }

        /// <summary>
        /// Gets or Sets Granularity
        /// </summary>
        [DataMember(Name="Granularity", EmitDefaultValue=false)]
        public GranularityEnum? Granularity { get; set; }

        /// <summary>
        /// Gets or Sets IsCost
        /// </summary>
        [DataMember(Name="IsCost", EmitDefaultValue=false)]
        public bool? IsCost { get; set; }

        /// <summary>
        /// Gets or Sets PageSize
        /// </summary>
        [DataMember(Name="PageSize", EmitDefaultValue=false)]
        public int? PageSize { get; set; }

        /// <summary>
        /// Gets or Sets PageNumber
        /// </summary>
        [DataMember(Name="PageNumber", EmitDefaultValue=false)]
        public int? PageNumber { get; set; }

        /// <summary>
        /// Gets or Sets SortDirection
        /// </summary>
        [DataMember(Name="SortDirection", EmitDefaultValue=false)]
        public SortDirectionEnum? SortDirection { get; set; }
    }
}
