/*
 * Holds a contract account's rewards totals by state plus its enroll date, with no computed
 * members.
 */
using System;

namespace DRALEVIA.Mobile.Models
{
    public class RewardsSummaryModel
    {
        public RewardsSummaryModel()
        {

        }
        public string ContractAccount { get; set; }
        public string TrulyIndicator { get; set; }
        public decimal PendingAmount { get; set; }
        public decimal ActiveAmount { get; set; }
        public decimal RedeemAmount { get; set; }
        public decimal WriteOffAmount { get; set; }
        /// <summary>
        /// Non-nullable, so a missing date reads as DateTime.MinValue.
        /// </summary>
        public DateTime EnrollDate { get; set; }
    }
}
