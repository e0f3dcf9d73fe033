using System;
using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Amount, date and handling of a one-time payment.
    /// </summary>
    [DataContract]
    public class PaymentCriteria
    {
        /// <summary>
        /// Gets or Sets Amount
        /// </summary>
        [DataMember(Name="Amount", EmitDefaultValue=false)]
        public double? Amount { get; set; }

        /// <summary>
        /// Gets or Sets PaymentDate
        /// </summary>
        [DataMember(Name="PaymentDate", EmitDefaultValue=false)]
        public DateTime? PaymentDate { get; set; }

        /// <summary>
        /// Gets or Sets Store
        /// </summary>
        [DataMember(Name="Store", EmitDefaultValue=false)]
        public bool? Store { get; set; }

        /// <summary>
        /// Gets or Sets IsOnDeferralPath
        /// </summary>
        [DataMember(Name="IsOnDeferralPath", EmitDefaultValue=false)]
        public bool? IsOnDeferralPath { get; set; }

        /// <summary>
        /// Gets or Sets DeferralDate
        /// </summary>
        [DataMember(Name="DeferralDate", EmitDefaultValue=false)]
        public DateTime? DeferralDate { get; set; }

        /// <summary>
        /// Gets or Sets PriorityReconnectCode
        /// </summary>
        [DataMember(Name="PriorityReconnectCode", EmitDefaultValue=false)]
        public int? PriorityReconnectCode { get; set; }

        /// <summary>
        /// Gets or Sets PayChannel
        /// </summary>
        [DataMember(Name="PayChannel", EmitDefaultValue=false)]
        public string PayChannel { get; set; }
    }
}
