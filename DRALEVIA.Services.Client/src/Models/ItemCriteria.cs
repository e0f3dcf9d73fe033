using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// One part of a split payment: the account, the amount and the payment method token.
    /// </summary>
    [DataContract]
    public class ItemCriteria
    {
        /// <summary>
        /// Gets or Sets ContractAccountNumber
        /// </summary>
        [DataMember(Name="ContractAccountNumber", EmitDefaultValue=false)]
        public string ContractAccountNumber { get; set; }

        /// <summary>
        /// Gets or Sets BusinessPartnerIdentity
        /// </summary>
        [DataMember(Name="BusinessPartnerIdentity", EmitDefaultValue=false)]
        public BusinessPartnerIdentity BusinessPartnerIdentity { get; set; }

        /// <summary>
        /// Gets or Sets PayAmount
        /// </summary>
        [DataMember(Name="PayAmount", EmitDefaultValue=false)]
        public double? PayAmount { get; set; }

        /// <summary>
        /// Gets or Sets AmountDue
        /// </summary>
        [DataMember(Name="AmountDue", EmitDefaultValue=false)]
        public double? AmountDue { get; set; }

        /// <summary>
        /// Gets or Sets Token
        /// </summary>
        [DataMember(Name="Token", EmitDefaultValue=false)]
        public string Token { get; set; }
    }
}
