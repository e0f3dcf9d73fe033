/*
 * Attaches to the view model's property changes and starts it through its OnAppearing when a
 * parent page initializes this view, then runs the base initialization.
 */
using System.ComponentModel;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.Views;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    public partial class SunshineMedProductView : ContentViewBase
    {
        public override void InitializeChild(ContentPageBase parent)
        {
            if (ViewModel != null)
            {
                // Removing before adding leaves one handler attached even if InitializeChild runs
                // again.
                ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
                // The view model must be a SunshineMedProductViewModel, or the cast below throws.
                ViewModel.PropertyChanged += ViewModel_PropertyChanged;
                ((SunshineMedProductViewModel)ViewModel).OnAppearing();
            }
            base.InitializeChild(parent);
        }

        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }

        public SunshineMedProductView()
        {
            InitializeComponent();
        }
    }
}
