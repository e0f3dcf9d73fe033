/*
 * Each time the admin login page appears, it sets the first field's return key to Next and the
 * second's to Done, and points the first field's NextView at the second.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AdminLoginPage : ContentPageBase
    {
		public AdminLoginPage()
		{
			InitializeComponent ();
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();

            txtRacfId.ReturnType = ReturnType.Next;
            txtPartnerNumber.ReturnType = ReturnType.Done;

            txtRacfId.NextView = txtPartnerNumber;
        }
    }
}
