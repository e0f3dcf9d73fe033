/*
 * Sets up the card payment entry page. The constructor builds the XAML view and makes the terms
 * label open the autopay terms view as a modal page. Each time the page appears, the entry fields
 * get a Next return key and are linked to the field that follows, from nickname through zip code.
 */
using DRALEVIA.Mobile.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardPaymentMethodPage : ContentPageBase
    {
        public CardPaymentMethodPage()
        {
            InitializeComponent();
            // An empty title means pages pushed from here show a back button without text.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            var termsAndConditionsAcceptedtap = new TapGestureRecognizer { Command = new Command(() => { Navigation.PushModalAsync(new TermsAndConditionsView(Constants.AutoPayTermAndConditionWebUrl)); }) };
            lblAcceptTermsAndConditions.GestureRecognizers.Add(termsAndConditionsAcceptedtap);
        }

        /// <summary>
        /// The on appearing.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so the links are set again each time the page is shown.
            TxtNickName.ReturnType = ReturnType.Next;
            TxtNickName.NextView = TxtName;

            TxtName.ReturnType = ReturnType.Next;
            TxtName.NextView = TxtCreditCardNumber;

            TxtCreditCardNumber.ReturnType = ReturnType.Next;
            TxtCreditCardNumber.NextView = expirationDate;

            TxtCvvNumber.ReturnType = ReturnType.Next;
            TxtCvvNumber.NextView = TxtZipCode;

            TxtZipCode.ReturnType = ReturnType.Next;
        }
    }
}
