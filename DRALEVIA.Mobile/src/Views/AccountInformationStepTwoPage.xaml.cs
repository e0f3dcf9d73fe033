/*
 * Builds the second account-information page. After the XAML loads, tapping the terms label opens
 * a modal view of the legal URL. Each time the page appears, every entry gets a ReturnType and a
 * NextView, linking user name, password and its confirmation, email and its confirmation, and the
 * security answer, which is marked Done.
 */
using System;
using DRALEVIA.Mobile.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountInformationStepTwoPage : ContentPageBase
    {
        public AccountInformationStepTwoPage()
        {
            // An exception from loading the XAML or adding the gesture is caught and dropped, so
            // the page is still created.
            try
            {
                InitializeComponent();
                var tapGesture = new TapGestureRecognizer()
                {
                    Command = new Command(() =>
                     {
                         // The push is not awaited, so the command returns before the modal
                         // appears.
                         Navigation.PushModalAsync(new TermsAndConditionsView(Constants.LegalUrl));
                     })
                };
                TermsAndConditionslbl.GestureRecognizers.Add(tapGesture);
            }
            catch (Exception)
            {
               
            }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            TxtUserName.ReturnType = ReturnType.Next;
            TxtPassword.ReturnType = ReturnType.Next;
            TxtConfirmPassword.ReturnType = ReturnType.Next;
            TxtEmailAddress.ReturnType = ReturnType.Next;
            TxtConfirmEmailAddress.ReturnType = ReturnType.Next;
            TxtSecurityAnswer.ReturnType = ReturnType.Done;
            TxtUserName.NextView = TxtPassword;
            TxtPassword.NextView = TxtConfirmPassword;
            TxtConfirmPassword.NextView = TxtEmailAddress;
            TxtEmailAddress.NextView = TxtConfirmEmailAddress;
            TxtConfirmEmailAddress.NextView = TxtSecurityAnswer;

        }

    }
}
