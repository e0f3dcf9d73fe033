/*
 * Models a JSON reply for Newtonsoft: an envelope with an error flag and messages wraps a result
 * holding a default date, a message and a list of meter reads, each with a date and a fee string.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DRALEVIA.Services.Client.Models
{
    public class MeterDatesResponse
    {
        [JsonProperty(PropertyName = "result")]
        public MeterDatesResult Result
        {
            get;
            set;
        }
        [JsonProperty(PropertyName = "hasErrors")]
        public bool HasErrors
        {
            get;
            set;
        }
        [JsonProperty(PropertyName = "messages")]
        public List<string> Messages
        {
            get;
            set;
        }
        public MeterDatesResponse()
        {
        }
    }

    public class MeterDatesResult
    {
        /// <summary>
        /// Being a DateTime, this falls back to DateTime.MinValue when the JSON omits it.
        /// </summary>
        [JsonProperty(PropertyName = "DefaultDate")]
        public DateTime DefaultDate
        {
            get;
            set;
        }
        [JsonProperty(PropertyName = "Message")]
        public string Message
        {
            get;
            set;
        }
        [JsonProperty(PropertyName = "ListOfMeterRead")]
        public List<ListOfMeterRead> ListOfMeterRead
        {
            get;
            set;
        }
        public MeterDatesResult()
        {
        }
    }

    public class ListOfMeterRead
    {
        [JsonProperty(PropertyName = "MeterReadDate")]
        public DateTime MeterReadDate
        {
            get;
            set;
        }
        [JsonProperty(PropertyName = "ECFFee")]
        public string ECFFee
        {
            get;
            set;
        }
        /// <summary>
        /// Without a JsonProperty attribute this binds by its own name and stays false when the
        /// JSON lacks it.
        /// </summary>
        public bool IsSelected
        {
            get;
            set;
        }
    }
}
