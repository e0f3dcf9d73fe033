/*
 * A Xamarin.Forms page whose only behaviour is setting the amount field's keyboard return key to
 * Done each time the page appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OneTimePaymentVerificationPage : ContentPageBase
    {
        public OneTimePaymentVerificationPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Without a view model the return-key setup is skipped.
            if (ViewModel == null)
            {
                return;
            }

            TxtAmountToPay.ReturnType = ReturnType.Done;
        }
    }
}
