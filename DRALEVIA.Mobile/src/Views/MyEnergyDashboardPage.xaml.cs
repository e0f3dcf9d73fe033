/*
 * Code-behind for a dashboard page that, each time a non-null binding context is set, passes the
 * page to its five XAML-declared child views through InitializeChild.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.Models.Responses;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class MyEnergyDashboardPage : ContentPageBase
    {
        public MyEnergyDashboardPage()
        {
            InitializeComponent();
        }
                
        /// <summary>
        /// Called on every non-null binding context change, so each child's InitializeChild may run
        /// more than once.
        /// </summary>
        void InitializeContentViewCollection()
        {
            this.usageGraphView.InitializeChild(this);
            this.compareYourBillsView.InitializeChild(this);
            this.accountServiceAddressHeaderView.InitializeChild(this);
            
            this.usageBreakdownView.InitializeChild(this);
            this.sunshineMedProductView.InitializeChild(this);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // A cleared (null) context skips the child calls.
            if (this.BindingContext != null)
            {
                InitializeContentViewCollection();                
            }
        }
        
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
        
    }
}
