/*
 * Code-behind for a Xamarin.Forms view whose content comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillDashboardView : ContentView
    {
        public BillDashboardView()
        {
            // Builds the children declared in XAML; without this call the view is empty.
            InitializeComponent();
        }
    }
}
