/*
 * Holds one rewards redemption record as plain settable fields, with no logic between them.
 */
using System;

namespace DRALEVIA.Mobile.Models
{
    public class RewardsItemModel
    {
        public RewardsItemModel()
        {

        }
        public string ContractAccount { get; set; }
        public string OrgInv { get; set; }
        public decimal RedeemAmount { get; set; }
        public string ClearingDocument { get; set; }
        /// <summary>
        /// Non-nullable, so an unassigned date reads as DateTime.MinValue rather than null; the
        /// same holds for RED_INV_DATE and RVR_DATE.
        /// </summary>
        public DateTime RedeemDate { get; set; }
        public long RedeemTime { get; set; }
        public string CreatedBy { get; set; }
        public string PaymentSource { get; set; }
        public string PaymentAgentName { get; set; }

        public string RED_INV { get; set; }
        public DateTime RED_INV_DATE { get; set; }
        public DateTime RVR_DATE { get; set; }
        public decimal RVR_AMNT { get; set; }
        public string StatusFlag { get; set; }
    }
}
