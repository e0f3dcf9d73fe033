namespace DRALEVIA.Mobile.Views
{
    using Prism.Common;

    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Summary Page of the Bill Details for the Customer
    /// </summary>
    public partial class PayMyBillTotalPage : ContentPageBase
    {
         /// <summary>
         /// Initializes a new instance of the PayMyBillTotalPage.
         /// </summary>
        public PayMyBillTotalPage()
        {
            // Loads the XAML layout; must run before any element declared in it is used.
            this.InitializeComponent();
        }

        /// <summary>
        /// Called when the page is displayed at the screen.
        /// </summary>
        protected override void OnAppearing()
        {
            // Runs the base page's appearing logic, which fires every time the page is shown, not
            // only the first time.
            base.OnAppearing();
        }
    }
}
