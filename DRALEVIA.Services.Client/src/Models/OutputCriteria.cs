using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// The shape of one result a split payment request asks back.
    /// </summary>
    [DataContract]
    public class OutputCriteria
    {
        /// <summary>
        /// Gets or Sets ContractAccountNumber
        /// </summary>
        [DataMember(Name="ContractAccountNumber", EmitDefaultValue=false)]
        public string ContractAccountNumber { get; set; }

        /// <summary>
        /// Gets or Sets ConfirmationNumber
        /// </summary>
        [DataMember(Name="ConfirmationNumber", EmitDefaultValue=false)]
        public string ConfirmationNumber { get; set; }

        /// <summary>
        /// Gets or Sets Amount
        /// </summary>
        [DataMember(Name="Amount", EmitDefaultValue=false)]
        public double? Amount { get; set; }

        /// <summary>
        /// Gets or Sets ErrorMessage
        /// </summary>
        [DataMember(Name="ErrorMessage", EmitDefaultValue=false)]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or Sets Token
        /// </summary>
        [DataMember(Name="Token", EmitDefaultValue=false)]
        public string Token { get; set; }
    }
}
