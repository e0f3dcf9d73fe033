/*
 * Code-behind for the bill payment page. It plugs the Google Pay row built by LoadDataTemplate
 * into the payment method template selector and sizes the payment list from the view model's
 * PaymentMethods count. It also refreshes the tooltip effect on tooltipImage when the page appears
 * and while it scrolls, and removes it when the page disappears.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Effects;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PayMyBillPage : ContentPageBase
    {
        private const double HeaderHeight = 85;
        private const double RowHeight = 60;
        /// <summary>
        /// Counts Scrolled events and is never reset, so the every-third cadence carries on across
        /// appearances.
        /// </summary>
        private int counter = 0;

        public PayMyBillPage()
        {
            InitializeComponent();
            // The method group is the load function, so each Google Pay row gets its own grid and
            // name scope.
            paymentMethodsTemplateSelector.GooglePayTemplate = new DataTemplate(LoadDataTemplate);
            btnContinue.Clicked += async (sender, e) =>
            {
                // The button stays disabled for one second after a tap, so a quick second tap does
                // nothing.
                btnContinue.IsEnabled = false;
                await Task.Delay(1000);
                btnContinue.IsEnabled = true;
            };
        }

        protected override void OnBindingContextChanged()
        {
            billAndPaymentView.InitializeChild(this);
            base.OnBindingContextChanged();
        }

        private void paymentMethodsCollection_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // "Renderer" changes once the platform control is attached, so the height is also set
            // at first render, not only when the items change.
            if (e.PropertyName == "Renderer" || e.PropertyName == "ItemsSource")
            {
                if (ViewModel is PayMyBillViewModel vm)
                {
                    // A null PaymentMethods list counts as zero rows.
                    double rowsCount = vm.PaymentMethods?.Count ?? 0;

                    // With no saved methods, the list keeps a fixed 100 height so the empty area
                    // still shows.
                    if (rowsCount == 0)
                    {
                        paymentMethodsCollection.HeightRequest = 100;
                        // Footer padding differs by platform; the negative top on other platforms
                        // pulls the footer up against the list.
                        collectionFooterContainer.Padding = Device.RuntimePlatform == Device.iOS ? new Thickness(0, 10, 0, 0) : new Thickness(0, -4, 0, 0);
                    }
                    else
                    {
                        // Each row gets a fixed height plus the header, so three methods give 60 *
                        // 3 + 85 = 265.
                        paymentMethodsCollection.HeightRequest = (RowHeight * rowsCount) + HeaderHeight;
                        collectionFooterContainer.Padding = Device.RuntimePlatform == Device.iOS ? new Thickness(0, 0, 0, 0) : new Thickness(0, -8, 0, 0);
                    }
                }
            }
        }

        protected override void OnAppearing()
        {
            SetTooltip();
            base.OnAppearing();
            TxtDefaultAmount.OptionEditTapped(this, null);
        }

        protected override void OnDisappearing()
        {
            ClearTooltip();
            base.OnDisappearing();
        }

        private void ScrollView_Scrolled(object sender, ScrolledEventArgs e)
        {
            // Only every third Scrolled event re-applies the tooltip, which limits how often it is
            // rebuilt while scrolling.
            counter++;

            if (counter % 3 == 0)
            {
                SetTooltip();
            }
        }

        private void ClearTooltip()
        {
            // The flag is set true and then false, so any existing effect is removed whatever the
            // earlier value.
            TooltipEffect.SetHasTooltip(tooltipImage, true);
            TooltipEffect.SetHasTooltip(tooltipImage, false);
        }

        private void SetTooltip()
        {
            // The flag is set false and then true, so a fresh effect is always attached, even when
            // the flag was already true.
            TooltipEffect.SetHasTooltip(tooltipImage, false);
            TooltipEffect.SetHasTooltip(tooltipImage, true);
        }
    }
}
