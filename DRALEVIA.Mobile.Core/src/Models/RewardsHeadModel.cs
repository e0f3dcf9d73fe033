/*
 * Holds one invoice's rewards figures as independent settable fields. Nothing is computed between
 * them, so no relation among the amounts, the balance and Percent is enforced here.
 */
using System;

namespace DRALEVIA.Mobile.Models
{
    public class RewardsHeadModel
    {
        /// <summary>
        /// Behaves like the default constructor: every DateTime starts at DateTime.MinValue and
        /// every decimal at zero until assigned.
        /// </summary>
        public RewardsHeadModel()
        {

        }
        public string ContractAccount { get; set; }
        public string Contract { get; set; }
        public string Invoice { get; set; }
        public DateTime InvoiceDate { get; set; }
        public decimal InvoiceAmount { get; set; }
        public decimal EnergyCharges { get; set; }
        public decimal OrgReward { get; set; }
        public decimal CurrentReward { get; set; }
        public decimal RewardsBalance { get; set; }
        public decimal Percent { get; set; }

        public string StatusFlag { get; set; }

        public DateTime EarnDate { get; set; }
        public decimal ADJ_RWD { get; set; }
        public DateTime ADJ_DATE { get; set; }
        public decimal ADJ_SRC { get; set; }
        public DateTime MV_DATE { get; set; }
        public decimal URPREIS { get; set; }
        public decimal ABRMENGE { get; set; }

        public string CRM_Product { get; set; }

        public string Address { get; set; }
    }
}
