using Xamarin.Forms;

namespace DRALEVIA.Mobile.Views
{
    // Stands in until Views/OrderConfirmationPage.xaml is written: InitializeComponent and the named elements that
    // the code uses, as the XAML build will generate them. Goes when the .xaml comes.
    public partial class OrderConfirmationPage
    {
        private void InitializeComponent()
        {
        }
    }
}
