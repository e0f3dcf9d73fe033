/*
 * Maps the "status" object; the hyphenated "time-ms" key binds only through its explicit
 * attribute.
 */
using Newtonsoft.Json;

namespace DRALEVIA.Services.Client.Models
{
    public class BankSearchStatus
    {
        [JsonProperty("rid")]
        public string Rid { get; set; }

        [JsonProperty("time-ms")]
        public int TimeMs { get; set; }
    }
}
