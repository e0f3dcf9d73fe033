/*
 * Chooses the template for each entry in a payment-methods list by its ProfileId. Two sentinel
 * profile ids select the Apple Pay and Google Pay templates. Every other item gets the regular
 * template, including one that is not a PaymentMethodModel.
 */
using DRALEVIA.Mobile.Core.Models;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    public class PaymentMethodsTemplateSelector : DataTemplateSelector
    {
        public DataTemplate RegularPaymentMethodsTemplate { get; set; }
        public DataTemplate ApplePayTemplate { get; set; }
        public DataTemplate GooglePayTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is PaymentMethodModel vm) 
            {
                // The match is exact and case-sensitive. A null ProfileId matches no case and
                // falls through to the regular template.
                switch (vm.ProfileId) 
                {
                    case "___ApplePay___":
                        return ApplePayTemplate;
                    case "___GooglePay___":
                        return GooglePayTemplate;
                    default:
                        break;
                }
            }

            return RegularPaymentMethodsTemplate;
        }
    }
}
