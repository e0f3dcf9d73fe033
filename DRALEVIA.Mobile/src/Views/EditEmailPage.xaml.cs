/*
 * Code-behind for an email-editing page that, each time it appears, gives the email entry a Next
 * return key linked to the confirmation entry, which gets Done.
 */
using DRALEVIA.Mobile.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditEmailPage : ContentPageBase
    {
        public EditEmailPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // Runs ContentPageBase's own appearing logic before the entries are configured.
            base.OnAppearing();

            txtEmail.ReturnType = ReturnType.Next;
            txtConfirmEmail.ReturnType = ReturnType.Done;

            txtEmail.NextView = txtConfirmEmail;
        }
    }
}
