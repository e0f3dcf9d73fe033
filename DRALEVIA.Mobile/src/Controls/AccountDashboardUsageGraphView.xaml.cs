/*
 * Sets the track thickness of the UsageSlider control for each platform when the view is built,
 * and subscribes to the view model's property changes when a parent page initializes it.
 */
using System.ComponentModel;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountDashboardUsageGraphView : ContentViewBase
    {
        public override void InitializeChild(ContentPageBase parent)
        {
            // With no view model at this point, no handler is attached, but the base
            // initialization still runs.
            if (ViewModel != null)
            {
                // Removing the handler before adding it stops repeated initialization from
                // attaching it twice.
                ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
                ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            }

            base.InitializeChild(parent);
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }

        public AccountDashboardUsageGraphView()
        {
            InitializeComponent();

            // Android gets a 3-unit track, while iOS and every other platform get 5, and the
            // selected part of the track always matches.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    UsageSlider.TrackThickness = 5;
                    UsageSlider.TrackSelectionThickness = 5;
                    break;

                case Device.Android:
                    UsageSlider.TrackThickness = 3;
                    UsageSlider.TrackSelectionThickness = 3;
                    break;

                default:
                    UsageSlider.TrackThickness = 5;
                    UsageSlider.TrackSelectionThickness = 5;
                    break;
            }
        }
    }
}
