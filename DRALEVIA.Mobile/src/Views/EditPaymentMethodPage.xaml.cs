/*
 * Code-behind for a payment method editing page that loads its XAML when built and, whenever the
 * page disappears, sets the nickname entry's return key to Next, aimed at the expiration date
 * view.
 */
using DRALEVIA.Mobile.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditPaymentMethodPage : ContentPageBase
    {
        public EditPaymentMethodPage()
        {
            // Must run before OnDisappearing, because it creates txtNickName and expirationDate
            // from the XAML.
            InitializeComponent();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            txtNickName.ReturnType = ReturnType.Next;
            txtNickName.NextView = expirationDate;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
