using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// One bill of a contract account, with the meter readings it covers.
    /// </summary>
    [DataContract]
    public class Invoice
    {
        /// <summary>
        /// Gets or Sets DocumentId
        /// </summary>
        [DataMember(Name="DocumentId", EmitDefaultValue=false)]
        public string DocumentId { get; set; }

        /// <summary>
        /// Gets or Sets BillDate
        /// </summary>
        [DataMember(Name="BillDate", EmitDefaultValue=false)]
        public DateTime? BillDate { get; set; }

        /// <summary>
        /// Gets or Sets BillDueDate
        /// </summary>
        [DataMember(Name="BillDueDate", EmitDefaultValue=false)]
        public DateTime? BillDueDate { get; set; }

        /// <summary>
        /// Gets or Sets BillingPeriod
        /// </summary>
        [DataMember(Name="BillingPeriod", EmitDefaultValue=false)]
        public DateTime? BillingPeriod { get; set; }

        /// <summary>
        /// Gets or Sets TotalBalanceDue
        /// </summary>
        [DataMember(Name="TotalBalanceDue", EmitDefaultValue=false)]
        public double? TotalBalanceDue { get; set; }

        /// <summary>
        /// Gets or Sets KwhConsumptiion
        /// </summary>
        [DataMember(Name="KwhConsumptiion", EmitDefaultValue=false)]
        public double? KwhConsumptiion { get; set; }

        /// <summary>
        /// Gets or Sets NumberOfDaysInReading
        /// </summary>
        [DataMember(Name="NumberOfDaysInReading", EmitDefaultValue=false)]
        public int? NumberOfDaysInReading { get; set; }

        /// <summary>
        /// Gets or Sets Meters
        /// </summary>
        [DataMember(Name="Meters", EmitDefaultValue=false)]
        public List<InvoiceMeter> Meters { get; set; }
    }
}
