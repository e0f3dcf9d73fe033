/*
 * Code-behind for a page whose constructor loads its layout, compiled from XAML at build time.
 */
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RedeemRewardsPage : ContentPageBase
    {
        public RedeemRewardsPage()
        {
            // Builds the markup-defined controls, so named elements are null before this call.
            InitializeComponent();
        }
    }
}
