/*
 * Defines two wallet instruments: one holds an EncryptedPaymentBundle, and the Google one holds a
 * GooglePaymentToken under the same property name.
 */
namespace DRALEVIA.Mobile.Core.Models
{
    public class PaymentInstrument
    {
        public string WalletType { get; set; }

        public EncryptedPaymentBundle EncryptedPaymentBundle { get; set; }
    }

    public class GooglePaymentInstrument
    {
        public string WalletType { get; set; }

        public GooglePaymentToken EncryptedPaymentBundle { get; set; }
    }
}
