/*
 * Holds one offer as plain settable properties: identifiers, a base rate and term, a list of Rate
 * entries, document links, incentive fields and green-energy flags. Several fields are typed
 * object, so values of any type can be assigned to them.
 */
using System.Collections.Generic;

namespace DRALEVIA.Mobile.Core.Models
{
    public class OffersModel
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public string CampaignId { get; set; }
        public object CancellationFee { get; set; }
        public double BaseRate { get; set; }
        public int Term { get; set; }
        /// <summary>
        /// Null unless assigned, because nothing in this class creates the list.
        /// </summary>
        public List<Rate> Rates { get; set; }
        public string TermsOfServiceLink { get; set; }
        public string YourRightsLink { get; set; }
        public string ElectricityFactsLink { get; set; }
        public object OneLineSummary { get; set; }
        public string DisclosureStatementLink { get; set; }
        public string IncentiveId { get; set; }
        public object IncentiveDisclaimer { get; set; }
        public object IncentiveSpecialOfferText { get; set; }
        public bool TotalGreenUp { get; set; }
        public string PercentGreen { get; set; }
    }
}
