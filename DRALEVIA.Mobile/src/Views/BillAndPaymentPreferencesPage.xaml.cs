/*
 * Code-behind for the bill and payment preferences page: a tap on the terms label opens the
 * autopay terms in a modal view, and the payment methods list is resized to fit its rows whenever
 * its renderer or items source changes.
 */
using System.ComponentModel;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillAndPaymentPreferencesPage : ContentPageBase
    {
        private const double HeaderHeight = 85;
        private const double RowHeight = 60;

        public BillAndPaymentPreferencesPage()
        {
            InitializeComponent();
            var tap = new TapGestureRecognizer
            {
                Command = new Command(() =>  Navigation.PushModalAsync(new TermsAndConditionsView(Constants.AutoPayTermAndConditionWebUrl)))
            };
            lblAcceptTermsAndConditions.GestureRecognizers.Add(tap);
        }

        private void paymentMethodsCollection_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two property changes cause a resize; all others are ignored.
            if (e.PropertyName == "Renderer" || e.PropertyName == "ItemsSource")
            {
                if (ViewModel is BillAndPaymentPreferencesViewModel viewModel)
                {
                    // This was determined visually. It should look like all actual payment method rows are displaying
                    var rowCount = viewModel.PaymentDataSource?.Count ?? 1;
                    // With three payment methods the height is 60 * 3 + 85 = 265; a null data
                    // source counts as one row, giving 145.
                    paymentMethodsCollection.HeightRequest = (RowHeight * rowCount) + HeaderHeight;
                }
            }
        }
    }
}
