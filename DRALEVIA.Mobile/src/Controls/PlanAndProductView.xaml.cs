/*
 * Xamarin.Forms view whose XAML is compiled and loaded on construction; when attached to a parent
 * page it also triggers its view model's OnAppearing.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlanAndProductView : ContentViewBase
    {
        public override void InitializeChild(Views.ContentPageBase parent)
        {
            base.InitializeChild(parent);

            // Skipped when no view model is set.
            if (ViewModel != null)
            {
                ViewModel.OnAppearing();
            }
        }
        public PlanAndProductView()
        {
            InitializeComponent();
        }
    }
}
