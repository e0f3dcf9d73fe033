using Xamarin.Forms;

namespace DRALEVIA.Mobile.Views
{
    // Stands in until Views/BillAndPaymentPreferencesPage.xaml is written: InitializeComponent and the named elements that
    // the code uses, as the XAML build will generate them. Goes when the .xaml comes.
    public partial class BillAndPaymentPreferencesPage
    {
        private Label lblAcceptTermsAndConditions;
        private CollectionView paymentMethodsCollection;

        private void InitializeComponent()
        {
        }
    }
}
