/*
 * Compiled-XAML content view that, when set up as a child of a page, signals its view model's
 * appearance before the base initialization runs.
 */
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.Views;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SizzleWidgetView : ContentViewBase
    {
        public override void InitializeChild(ContentPageBase parent)
        {
            // Skipped when no view model is attached; any attached view model must be a
            // SizzleWidgetViewModel for the cast to succeed.
            if (this.ViewModel != null)
                ((SizzleWidgetViewModel)this.ViewModel).OnAppearing();

            base.InitializeChild(parent);
        }

        public SizzleWidgetView()
        {
            InitializeComponent();
        }
    }
}
