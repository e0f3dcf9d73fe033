/*
 * Bank-account payment-method page: the constructor makes the terms label open a modal terms view,
 * and the appearance handler sets the entry fields' return keys and NextView links.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DRALEVIA.Mobile.Common;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BankAccPaymentMethodPage : ContentPageBase
    {
        public BankAccPaymentMethodPage()
        {
            InitializeComponent();
            // An empty title here makes pages pushed from this one show a back button without
            // text.
            NavigationPage.SetBackButtonTitle(this, string.Empty);

            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Command = new Command(() =>
                                                        {
                                                            // Each tap pushes a new modal view loaded with the
                                                            // auto-pay terms URL.
                                                            Navigation.PushModalAsync(new TermsAndConditionsView(Constants.AutoPayTermAndConditionWebUrl));
                                                        });
            lblAcceptTermsAndConditions.GestureRecognizers.Add(tapGestureRecognizer);
        }

		protected override void OnAppearing()
        {
            base.OnAppearing();

            // This runs on every appearance, and only the confirm-account-number field gets Done.
            TxtNickName.ReturnType = ReturnType.Next;
            TxtAccountHolderName.ReturnType = ReturnType.Next;
            TxtBankAccountNumber.ReturnType = ReturnType.Next;
            TxtConfirmBankAccountNumber.ReturnType = ReturnType.Done;

            TxtNickName.NextView = TxtBankAccountType;
            TxtAccountHolderName.NextView = TxtRoutingNumberAutoComplete;
            TxtBankAccountNumber.NextView = TxtConfirmBankAccountNumber;
        }
    }
}
