/*
 * Code-behind for a XAML page that, each time the page appears, sets the account-number entry's
 * keyboard return key to Done.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountInformationPage : ContentPageBase
    {
        public AccountInformationPage()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception)
            {

            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Reapplied on every appearance, after ContentPageBase's own appearing logic has run.
            this.TxtAccountNumber.ReturnType = ReturnType.Done;
        }
    }
}
