/*
 * Sizes the payment methods list to fit its rows plus a header, recalculating whenever the list's
 * renderer or items source changes.
 */
using System.ComponentModel;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Views
{
    public partial class ManagePaymentMethodPage : ContentPageBase
    {
        //Layout
        const double HeaderHeight = 45;
        const double RowHeight = 60;

        public ManagePaymentMethodPage()
        {
            InitializeComponent();
        }

        void paymentMethodsCollection_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Renderer" || e.PropertyName == "ItemsSource")
            {
                if (ViewModel is ManagePaymentMethodViewModel vm)
                {
                    // A null data source counts as one row.
                    double count = vm.PaymentDataSource?.Count ?? 1;
                    // An empty list keeps half a row of space, so two items give 165 and none
                    // gives 75.
                    count = count == 0 ? 0.5 : count;

                    paymentMethodsCollection.HeightRequest = (RowHeight * count) + HeaderHeight;
                }
            }
        }
    }
}
