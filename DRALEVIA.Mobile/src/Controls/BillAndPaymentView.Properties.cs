/*
 * Wraps the view's three display flags as bindable properties and adds the change handler that
 * copies a new auto-pay flag onto btnTurnOnAutoPay.
 */
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    public partial class BillAndPaymentView
    {
        public bool ShowButton
        {
            get => (bool)GetValue(ShowButtonProperty);
            set => SetValue(ShowButtonProperty, value);
        }

        public bool ShowAmountDue
        {
            get => (bool)GetValue(ShowAmountDueProperty);
            set => SetValue(ShowAmountDueProperty, value);
        }

        public bool ShowAutoPayStack
        {
            get => (bool)GetValue(ShowAutoPayStackProperty);
            set => SetValue(ShowAutoPayStackProperty, value);
        }

        /// <summary>
        /// Shows or hides the auto-pay button with the flag (once the view has been built).
        /// </summary>
        private static void HandleShowAutoPay(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (BillAndPaymentView)bindable;
            // The button is null until the view's elements are built, so a flag change that
            // arrives earlier is not applied to it by this handler.
            if (view.btnTurnOnAutoPay != null)
            {
                view.btnTurnOnAutoPay.IsVisible = (bool)newValue;
            }
        }
    }
}
