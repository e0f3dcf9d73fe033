/*
 * Shows a page whose layout comes from compiled XAML and lets the hardware back button navigate as
 * usual.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MaintenancePage : ContentPageBase
    {
        public MaintenancePage()
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning false leaves the press unhandled, so the default back navigation still
            // runs.
            return false;
        }
    }
}
