/*
 * Carries a single latitude-longitude string for the EMV info.
 */
namespace DRALEVIA.Mobile.Core.Models
{
    public class EmvInfo
    {
        public string LatitudeLongitude { get; set; }
    }
}
