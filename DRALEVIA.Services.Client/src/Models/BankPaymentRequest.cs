using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// One payment from a bank account.
    /// </summary>
    [DataContract]
    public class BankPaymentRequest : PaymentRequest
    {
        /// <summary>
        /// Gets or Sets BankAccountInformation
        /// </summary>
        [DataMember(Name="BankAccountInformation", EmitDefaultValue=false)]
        public BankAccountInformation BankAccountInformation { get; set; }
    }
}
