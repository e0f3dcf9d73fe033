/*
 * Holds one rewards activity entry as plain settable fields.
 */
using System;

namespace DRALEVIA.Mobile.Models
{
    public class RewardsActivityModel
    {
        public RewardsActivityModel()
        {

        }
        public DateTime ActivityDate { get; set; }
        /// <summary>
        /// The time is a separate long next to ActivityDate, so combining the two is up to readers;
        /// an unassigned ActivityDate reads as DateTime.MinValue.
        /// </summary>
        public long ActivityTime { get; set; }
        public decimal ActivityAmount { get; set; }
        public decimal RewardBalance { get; set; }
        public string EngDesc { get; set; }
        public string SpnDesc { get; set; }
        public string ContractAccount { get; set; }
    }
}
