/*
 * Carries two settable strings; with no JSON attributes, serializers use the property names as
 * written.
 */
namespace DRALEVIA.Services.Client.Models
{
    public class MeterDatesRequest
    {
        public string Esiid
        {
            get;
            set;
        }
        public string PartnerNumber
        {
            get;
            set;
        }
        public MeterDatesRequest()
        {
        }
    }
}
