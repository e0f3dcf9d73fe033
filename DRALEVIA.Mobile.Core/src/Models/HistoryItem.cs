/*
 * Holds one history entry: an optional date and amount, a scheduled-payment flag and its
 * HistoryItemType.
 */
using System;

namespace DRALEVIA.Mobile.Models
{
    public class HistoryItem
    {
        public DateTime? Date { get; set; }
        public double? Amount { get; set; }
        public bool HasPaymentScheduled { get; set; }
        public HistoryItemType HistoryItemType { get; set; }
    }
}
