/*
 * Page code-behind that gives the SwitchContractAccount element a tap animation and runs the view
 * model's switch-account command when the view model allows it.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DRALEVIA.Mobile.ViewModels;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountSettingsPage : ContentPageBase
    {
        public AccountSettingsPage()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because SwitchContractAccount is only created
            // by the XAML load.
            SetupNavigationEvents();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        void SetupNavigationEvents()
        {
            // Switch Contract Account
            var switchContractAccountGesture = new TapGestureRecognizer();
            switchContractAccountGesture.Tapped += async (s, e) =>
            {
                var viewModel = BindingContext as AccountSettingsViewModel;
                // Taps are ignored entirely while switching is not allowed, so no feedback is
                // shown.
                if (viewModel.CanSwitchContractAccount)
                {
                    var view = s as StackLayout;
                    // The tapped layout dims to half opacity for 200 ms as press feedback, and the
                    // command runs only after that delay.
                    view.Opacity = 0.5;
                    await Task.Delay(200);
                    view.Opacity = 1;
                    viewModel.SwitchAccountCommand.Execute();
                }
            };
            SwitchContractAccount.GestureRecognizers.Add(switchContractAccountGesture);
        }
    }
}
