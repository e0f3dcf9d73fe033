/*
 * Extends PaymentMethodModel with a list position and a nullable integer selection value.
 */
namespace DRALEVIA.Mobile.Core.Models
{
    public class MultiSelectPaymentMethodModel : PaymentMethodModel
    {
        public int ItemPosition { get; set; }

        public int? IsSelected { get; set; }
    }
}
