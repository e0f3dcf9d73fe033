using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// The customer and total of a split payment.
    /// </summary>
    [DataContract]
    public class HeaderCriteria
    {
        /// <summary>
        /// Gets or Sets BusinessPartnerIdentity
        /// </summary>
        [DataMember(Name="BusinessPartnerIdentity", EmitDefaultValue=false)]
        public BusinessPartnerIdentity BusinessPartnerIdentity { get; set; }

        /// <summary>
        /// Gets or Sets OutputFlag
        /// </summary>
        [DataMember(Name="OutputFlag", EmitDefaultValue=false)]
        public bool? OutputFlag { get; set; }

        /// <summary>
        /// Gets or Sets Token
        /// </summary>
        [DataMember(Name="Token", EmitDefaultValue=false)]
        public string Token { get; set; }

        /// <summary>
        /// Gets or Sets TotalAmount
        /// </summary>
        [DataMember(Name="TotalAmount", EmitDefaultValue=false)]
        public double? TotalAmount { get; set; }
    }
}
