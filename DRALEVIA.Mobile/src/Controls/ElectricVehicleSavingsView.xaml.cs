/*
 * A compiled XAML content view that, when initialized as a child, subscribes to its view model's
 * property changes and starts the view model's appearing logic before deferring to the base class.
 */
using Syncfusion.SfChart.XForms;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ElectricVehicleSavingsView : ContentViewBase
    {
        public override void InitializeChild(ContentPageBase parent)
        {
            if (ViewModel != null)
            {
                // Removing the handler before adding it keeps exactly one subscription if
                // InitializeChild runs repeatedly for the same view model.
                ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
                ViewModel.PropertyChanged += ViewModel_PropertyChanged;
                ViewModel.OnAppearing();
            }
            base.InitializeChild(parent);
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }

        public ElectricVehicleSavingsView()
        {
            InitializeComponent();
        }
    }

}
