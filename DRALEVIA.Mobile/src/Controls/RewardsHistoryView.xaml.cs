/*
 * Code-behind for a view whose layout is declared in XAML and compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RewardsHistoryView : ContentViewBase
    {
        public RewardsHistoryView()
        {
            // Creates the elements declared in the markup; without it the view stays empty.
            InitializeComponent();
        }
    }
}
