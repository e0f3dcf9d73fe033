/*
 * Picks the template for each entry in a payment-method list from the item's IsSelected value.
 * Both templates are set through properties.
 */
using DRALEVIA.Mobile.Core.Models;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    public class PaymentMethodSelectionTemplateSelector: DataTemplateSelector
    {
        public DataTemplate NormalPaymentTemplate { get; set; }
        public DataTemplate SelectedPaymentTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The null-conditional gives null for a null item or an item of another type, which
            // selects the normal template. For a MultiSelectPaymentMethodModel, the choice depends
            // only on IsSelected not being null, not on whether it is true.
            return (item as MultiSelectPaymentMethodModel)?.IsSelected != null ? this.SelectedPaymentTemplate : this.NormalPaymentTemplate;
        }
    }
}
