using System;
using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// A meter read period billed on an invoice.
    /// </summary>
    [DataContract]
    public class InvoiceMeter
    {
        /// <summary>
        /// Gets or Sets BillFrom
        /// </summary>
        [DataMember(Name="BillFrom", EmitDefaultValue=false)]
        public DateTime? BillFrom { get; set; }

        /// <summary>
        /// Gets or Sets BillTo
        /// </summary>
        [DataMember(Name="BillTo", EmitDefaultValue=false)]
        public DateTime? BillTo { get; set; }
    }
}
