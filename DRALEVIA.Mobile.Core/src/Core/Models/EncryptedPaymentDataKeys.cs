/*
 * Holds payment data fields: primary account number, currency code, a decimal transaction amount,
 * cardholder name, device manufacturer identifier and payment data type.
 */
namespace DRALEVIA.Mobile.Core.Models
{
    public class EncryptedPaymentDataKeys
    {
        public string ApplicationPrimaryAccountNumber { get; set; }
        public string CurrencyCode { get; set; }
        public decimal TransactionAmount { get; set; }
        public string CardholderName { get; set; }
        public string DeviceManufacturerIdentifier { get; set; }
        public string PaymentDataType { get; set; }
    }

    

}
