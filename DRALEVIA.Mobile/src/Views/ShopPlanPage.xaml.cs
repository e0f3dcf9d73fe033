/*
 * A Xamarin.Forms page whose lifecycle overrides only defer to the base page. Its property-changed
 * handler sets the OffersCollection HeightRequest to one header height plus one row height per
 * offer in the view model.
 */
using System.ComponentModel;
using FFImageLoading.Forms;
using Rg.Plugins.Popup.Pages;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.Buttons;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    
    public partial class ShopPlanPage : ContentPageBase
    {
        int counter;

        /// <summary>
        /// Both heights are in Xamarin.Forms device-independent units.
        /// </summary>
        const double HeaderHeight = 320;
        const double RowHeight = 320;

        public ShopPlanPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }


        protected override void OnAppearing()
        {
            base.OnAppearing();

        }


        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }


        /// <summary>
        /// This minic an adaptive layout, by resizing (setting the HeightRequest) for containers with more items
        /// on them (nested ListViews). It's a bit hacky, but works.
        /// </summary>
        void PricesCollection_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Height is recalculated only when the renderer or the item source changes.
            if (e.PropertyName == "Renderer" || e.PropertyName == "ItemsSource")
            {
                if (ViewModel is ShopPlanViewModel shopPlanViewModel)
                {
                    // A null Offers list counts as zero offers.
                    var offers = shopPlanViewModel.Offers?.Count ?? 0;

                    if (offers == 0) { OffersCollection.HeightRequest = HeaderHeight; return; }
                    
                    // For example, 3 offers give 320 + 320 × 3 = 1280.
                    OffersCollection.HeightRequest = HeaderHeight + (RowHeight * offers);
                }
            }
        }

    }     
}
