using System.Runtime.Serialization;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// The payment method an account pays with automatically.
    /// </summary>
    [DataContract]
    public class StoredPaymentMethodInformation : PaymentMethodInformation
    {
        /// <summary>
        /// Gets or Sets HasRecurringPayments
        /// </summary>
        [DataMember(Name="HasRecurringPayments", EmitDefaultValue=false)]
        public bool? HasRecurringPayments { get; set; }

        /// <summary>
        /// Gets or Sets IsCardExpiring
        /// </summary>
        [DataMember(Name="IsCardExpiring", EmitDefaultValue=false)]
        public bool? IsCardExpiring { get; set; }
    }
}
