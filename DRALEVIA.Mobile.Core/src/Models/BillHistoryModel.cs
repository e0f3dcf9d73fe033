/*
 * Describes one bill entry and exposes BillDate and TotalBalanceDue again as OperationDate and
 * OperationAmount for IHistoryDataItem.
 */
using System;
using Xamarin.Auth;
using DRALEVIA.Mobile.Core.DataServices;

namespace DRALEVIA.Mobile.Models
{
    public class BillHistoryModel : IHistoryDataItem
    {
        public DateTime? BillDate { get; set; }
        public double? TotalBalanceDue { get; set; }
        public double? KwhConsumptiion { get; set; }
        public DateTime? BillingPeriod { get; set; }
        public int? NumberOfDaysInReading { get; set; }
        public string ServicePeriod { get; set; }
        public string documentId { get; set; }
        /// <summary>
        /// True when documentId is null or empty; any non-empty id, even whitespace, counts as
        /// available.
        /// </summary>
        public bool IsPDFNotAvailable
        {
            get
            {
                return string.IsNullOrEmpty(documentId);
            }
        }
        public DateTime? OperationDate { get => BillDate; }
        public bool IsExpanded { get; set; }
        public double? OperationAmount { get => TotalBalanceDue; }
        public int ItemPosition { get;  set; }
    }
}
