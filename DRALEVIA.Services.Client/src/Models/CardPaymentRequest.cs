using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// One payment by card.
    /// </summary>
    [DataContract]
    public class CardPaymentRequest : PaymentRequest
    {
        /// <summary>
        /// Gets or Sets CardInformation
        /// </summary>
        [DataMember(Name="CardInformation", EmitDefaultValue=false)]
        public CardInformation CardInformation { get; set; }
    }
}
