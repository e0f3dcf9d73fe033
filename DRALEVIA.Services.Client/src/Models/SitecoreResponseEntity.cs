/*
 * Carries one Token string, bound by property name in Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace DRALEVIA.Services.Client.Models
{
    public class SitecoreResponseEntity
    {
        public string Token { get; set; }
    }
}
