using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    // Stands in until Controls/SunshineMedProductView.xaml is written: InitializeComponent and the named elements that
    // the code uses, as the XAML build will generate them. Goes when the .xaml comes.
    public partial class SunshineMedProductView
    {
        private void InitializeComponent()
        {
        }
    }
}
