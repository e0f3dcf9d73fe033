/*
 * Code-behind for a two-tab page showing bill-and-payment history and rewards history. The
 * constructor reads three colors from application resources, builds the XAML and wires the view
 * model's tab delegate to SetActiveTab, so the view model can change the selected tab. User tab
 * changes arrive through SfTabView_SelectionChanged, which passes the new index to
 * SetActiveTabStyle to recolor the two tab labels and underline boxes.
 */
using System.Threading.Tasks;
using Prism;
using Syncfusion.XForms.TabView;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillAndPaymentHistoryPage
    {
        public BillAndPaymentHistoryPage()
        {
            // Colors are looked up before InitializeComponent, so a missing key or a non-Color
            // resource fails here.
            selectedFontColor = (Color)Prism.PrismApplicationBase.Current.Resources["PrimaryHeaderColorDark"];
            selectedLineColor = (Color)Prism.PrismApplicationBase.Current.Resources["BlueBonnetColor"];
            unselectedColor = (Xamarin.Forms.Color)Prism.PrismApplicationBase.Current.Resources["NeutralCharcoal75pColor"];
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            if (BindingContext != null)
            {
                rewardsHistoryView.InitializeChild(this);
            }

            ((BillAndPaymentHistoryViewModel)ViewModel).SetActiveTabDelegate -= SetActiveTab;
            ((BillAndPaymentHistoryViewModel)ViewModel).SetActiveTabDelegate += SetActiveTab;
            // The page starts with tab 0 (bill and payment) styled as selected.
            SetActiveTabStyle(0);
            OnPropertyChanged(nameof(billAndPaymentTabView));
        }

        private Color selectedFontColor;
        private Color selectedLineColor;
        private Color unselectedColor;
        
        protected override void OnAppearing()
        {
            // The bill view gets the page each time the page appears. The rewards view is set up
            // only once, in the constructor, and only if BindingContext was already set.
            billAndPaymentView.InitializeChild(this);
            base.OnAppearing();
        }
        
        private Task SetActiveTab(int tabIndex)
        {
            // Returns a completed task because nothing here is awaited.
            billAndPaymentTabView.SelectedIndex = tabIndex;
            return Task.CompletedTask;
        }

        private void SfTabView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is SfTabView tabViewSender)
            {
                SetActiveTabStyle(tabViewSender.SelectedIndex);

            }      
        }
        
        private void SetActiveTabStyle(int idx)
        {
            // Index 0 highlights bill and payment, and any other index, such as 1, highlights
            // rewards.
            if (idx.Equals(0))
            {
                billAndPaymentHistoryTabLabel.TextColor = selectedFontColor;
                rewardsHistoryTabLabel.TextColor = unselectedColor;

                // The selected tab's underline uses the line color, while the other tab's box uses
                // the unselected text color.
                billAndPaymentHistoryTabBoxView.BackgroundColor = selectedLineColor;
                rewardsHistoryTabBoxView.BackgroundColor = unselectedColor;
            }
            else
            {
                billAndPaymentHistoryTabLabel.TextColor = unselectedColor;
                rewardsHistoryTabLabel.TextColor = selectedFontColor;

                billAndPaymentHistoryTabBoxView.BackgroundColor = unselectedColor;
                rewardsHistoryTabBoxView.BackgroundColor = selectedLineColor;
            }
        }
    }
}
