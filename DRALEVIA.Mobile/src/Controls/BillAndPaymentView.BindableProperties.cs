/*
 * Declares the bindable flags that control which parts of the bill and payment view show, and
 * supplies a selector that picks a row template for each history item.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DRALEVIA.Mobile.Models;

namespace DRALEVIA.Mobile.Controls
{
    public partial class BillAndPaymentView : ContentViewBase
    {
        public static readonly BindableProperty ShowButtonProperty = BindableProperty.Create(
            nameof(ShowButton),
            typeof(bool),
            typeof(BillAndPaymentView),
            true,
            BindingMode.TwoWay);

        public static readonly BindableProperty ShowAmountDueProperty = BindableProperty.Create(
            nameof(ShowAmountDue),
            typeof(bool),
            typeof(BillAndPaymentView),
            false,
            BindingMode.TwoWay);

        /// <summary>
        /// Defaults to showing the stack, and HandleShowAutoPay runs only when the stored value
        /// actually changes, whether it was set in code or pushed back through the TwoWay binding.
        /// </summary>
        public static readonly BindableProperty ShowAutoPayStackProperty = BindableProperty.Create(
            nameof(ShowAutoPayStack),
            typeof(bool),
            typeof(BillAndPaymentView),
            true,
            BindingMode.TwoWay,
            propertyChanged: HandleShowAutoPay);
    }

    public class BillPaymentTemplateSelector : DataTemplateSelector
    {
        public DataTemplate BillHistoryTemplate { get; set; }
        public DataTemplate PaymentHitoryTemplate { get; set; }
        /// <summary>
        /// Only BillHistoryModel items get BillHistoryTemplate; every other item, including null,
        /// falls through to PaymentHitoryTemplate.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is BillHistoryModel)
            {
                return BillHistoryTemplate;
            }
            else
            {
                return PaymentHitoryTemplate;
            }
        }
    }
}
