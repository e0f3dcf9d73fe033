using Xamarin.Forms;

namespace DRALEVIA.Mobile.Views
{
    // Stands in until Views/EditPaymentMethodPage.xaml is written: InitializeComponent and the named elements that
    // the code uses, as the XAML build will generate them. Goes when the .xaml comes.
    public partial class EditPaymentMethodPage
    {
        private DRALEVIA.Mobile.Controls.GlobalEntryControl txtNickName;
        private View expirationDate;

        private void InitializeComponent()
        {
        }
    }
}
