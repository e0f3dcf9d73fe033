using DRALEVIA.Mobile.Controls;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Views
{
    // The named elements that the page's code uses and PayMyBillPage.2.xaml does not hold yet
    // (it holds only a payment-method row). Goes when the page's .xaml gets them.
    public partial class PayMyBillPage
    {
        private GlobalEntryWithImageControl TxtDefaultAmount;
        private BillAndPaymentView billAndPaymentView;
        private Button btnContinue;
        private StackLayout collectionFooterContainer;
        private CollectionView paymentMethodsCollection;
        private Image tooltipImage;
    }
}
