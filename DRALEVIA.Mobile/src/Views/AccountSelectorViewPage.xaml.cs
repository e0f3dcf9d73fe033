/*
 * Defines a XAML page whose selection handler reopens the app's flyout menu when the main page is
 * a flyout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DRALEVIA.Mobile.ViewModels;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountSelectorViewPage : ContentPageBase
    {
        private void ViewModelDidSelected()
        {
            // If the main page is any other kind of page, nothing happens.
            if (Application.Current.MainPage is FlyoutPage flyout)
            {
                // set flyout state to open again
                flyout.IsPresented = true;
            }
        }

        public AccountSelectorViewPage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
