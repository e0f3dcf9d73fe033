using Xamarin.Forms;

namespace DRALEVIA.Mobile.Views
{
    // Stands in until Views/ShopPlanPage.xaml is written: InitializeComponent and the named elements that
    // the code uses, as the XAML build will generate them. Goes when the .xaml comes.
    public partial class ShopPlanPage
    {
        private CollectionView OffersCollection;

        private void InitializeComponent()
        {
        }
    }
}
