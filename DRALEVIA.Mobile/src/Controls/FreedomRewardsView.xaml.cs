/*
 * Xamarin.Forms view that, when its parent page initializes it, subscribes once to its view
 * model's PropertyChanged, calls OnAppearing on it, then runs the base setup.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.Views;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FreedomRewardsView : ContentViewBase
    {
        #region Setup

        public override void InitializeChild(ContentPageBase parent)
        {
            // With no view model, subscription and OnAppearing are skipped; otherwise the view
            // model must be a FreedomRewardsViewModel, or the cast below throws.
            if (ViewModel != null)
            {
                // Removing before adding keeps one handler attached across repeated
                // InitializeChild calls.
                ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
                ViewModel.PropertyChanged += ViewModel_PropertyChanged;

                ((FreedomRewardsViewModel)ViewModel).OnAppearing();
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

        public FreedomRewardsView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
