namespace DRALEVIA.Mobile.Views
{
    public partial class PayMyBillTotalPage
    {
        /// <summary>
        /// Loads the row of one selected payment method (the template that
        /// CreatePaymentMethodTemplate builds) for the page's list of selected methods.
        /// </summary>
        private sealed class SelectedPaymentMethodTemplate
        {
            internal object[] parentValues;
            internal PayMyBillTotalPage root;

            internal object LoadDataTemplate() => root.CreatePaymentMethodTemplate().CreateContent();
        }
    }
}
