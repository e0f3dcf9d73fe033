/*
 * Maps the JSON reply to a plan change through Newtonsoft.Json, using camel-case keys, with the
 * nested PlanResponse carrying the result fields.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DRALEVIA.Services.Client.Models
{
    public class ChangePlanResponse
    {
        [JsonProperty("result")]
        public PlanResponse Result { get; set; }
        [JsonProperty("hasErrors")]
        public bool HasErrors { get; set; }
        /// <summary>
        /// Typed as object, so the message entries have no fixed shape here.
        /// </summary>
        [JsonProperty("messages")]
        public List<object> Messages { get; set; }
    }

    public class PlanResponse
    {
        [JsonProperty("indicator")]
        public string Indicator { get; set; }
        [JsonProperty("serviceContractNumber")]
        public string ServiceContractNumber { get; set; }
    }
}
