/*
 * Code-behind for the reset password page that sets the keyboard return keys of its two password
 * entries and points the first entry's NextView at the confirmation entry.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResetPasswordPage : ContentPageBase
    {
        #region Constructors
        public ResetPasswordPage()
        {
            InitializeComponent();
        }
        #endregion

        protected override void OnBindingContextChanged()
        {
            TxtNewPassword.ReturnType = ReturnType.Next;
            TxtConfirmPassword.ReturnType = ReturnType.Done;
            TxtNewPassword.NextView = TxtConfirmPassword;
            // The base handler runs only after both entries are configured.
            base.OnBindingContextChanged();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
