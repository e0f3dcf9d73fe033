using Xamarin.Forms;

namespace DRALEVIA.Mobile.Views
{
    // Stands in until Views/BillAndPaymentHistoryPage.xaml is written: InitializeComponent and the named elements that
    // the code uses, as the XAML build will generate them. Goes when the .xaml comes.
    public partial class BillAndPaymentHistoryPage : ContentPageBase
    {
        private BoxView billAndPaymentHistoryTabBoxView;
        private Label billAndPaymentHistoryTabLabel;
        private Syncfusion.XForms.TabView.SfTabView billAndPaymentTabView;
        private DRALEVIA.Mobile.Controls.BillAndPaymentView billAndPaymentView;
        private BoxView rewardsHistoryTabBoxView;
        private Label rewardsHistoryTabLabel;
        private DRALEVIA.Mobile.Controls.RewardsHistoryView rewardsHistoryView;

        private void InitializeComponent()
        {
        }
    }
}
