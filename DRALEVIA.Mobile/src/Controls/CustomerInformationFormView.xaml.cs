/*
 * Chains the email, confirm-email and phone entries through their return keys, and when a
 * previously entered email is changed, reveals an emptied confirmation entry.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerInformationFormView : ContentView
    {
        private string text;

        public CustomerInformationFormView()
        {
            InitializeComponent();

            txtEmailAddress.ReturnType = ReturnType.Next;
            txtConfirmEmailAddress.ReturnType = ReturnType.Next;
            txtPrimaryPhoneNumber.ReturnType = ReturnType.Done;

            txtEmailAddress.NextView = txtConfirmEmailAddress;
            txtConfirmEmailAddress.NextView = txtPrimaryPhoneNumber;
        }

        public void EmailFocused(object obj, EventArgs args)
        {
            // On the first call text is null, so nothing happens; later, a changed non-empty email
            // shows the hidden confirmation entry empty so it must be retyped.
            if (!string.IsNullOrEmpty(txtEmailAddress.Text) &&
                !string.IsNullOrEmpty(text) &&
                txtEmailAddress.Text != text &&
                !txtConfirmEmailAddress.IsVisible)
            {
                txtConfirmEmailAddress.IsVisible = true;
                txtConfirmEmailAddress.Text = string.Empty;
            }

            // Stored on every call, even when empty, as the baseline for the next comparison.
            text = txtEmailAddress.Text;
        }
    }
}
