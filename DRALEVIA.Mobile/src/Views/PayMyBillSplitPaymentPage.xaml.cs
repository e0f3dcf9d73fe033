/*
 * Sizes the split-payment collection to fit its rows: the view model's refresh delegate passes a
 * row count, while changes to the collection's renderer or items source reset it to a fixed
 * height.
 */
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PayMyBillSplitPaymentPage : ContentPageBase
	{
        private const double HeaderHeight = 85;
        private const double RowHeight = 60;

        public PayMyBillSplitPaymentPage()
		{
			InitializeComponent();
            // The delegate is hooked up only when a view model exists once the XAML has loaded.
            if (ViewModel != null)
                ViewModel.SimpleRefreshDelegate = new SimpleRefreshDelegate(RefreshUi);
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        private void RefreshUi(object obj)
        {
            // Payloads that are not an int are ignored.
            if (obj is int count)
            {
                ResizeContainer(count);
            }
        }

        private void splitPaymentMethodsCollection_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if ((e.PropertyName == "Renderer" || e.PropertyName == "ItemsSource"))
                ResizeContainer(0);
        }

        private void ResizeContainer(double count)
        {
            // An empty list gets 100 rather than the bare 85 header.
            if (count == 0)
            {
                splitPaymentMethodsCollection.HeightRequest = 100;
            }
            else
            {
                // For example, 3 rows give 60 × 3 + 85 = 265.
                splitPaymentMethodsCollection.HeightRequest = (RowHeight * count) + HeaderHeight;
            }
        }
    }
}
