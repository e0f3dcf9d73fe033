/*
 * Hosts a set of child views that each receive a reference to the page when it appears, and
 * exposes a bindable flag for the emergency-notification expander. On appearing it reads the flag
 * from the view model's sync service and subscribes to its changes. It releases that subscription
 * on disappearing.
 */
using System;
using System.Reactive.Linq;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountDashboardPage: ContentPageBase
    {
        /// <summary>
        /// Defaults to false, so the expander stays hidden until the sync service supplies a value.
        /// </summary>
        public static readonly BindableProperty ShouldShowExpanderViewProperty =
            BindableProperty.Create(
                nameof(ShouldShowExpanderView),
                typeof(bool),
                typeof(AccountDashboardPage),
                defaultValue: false,
                defaultBindingMode: BindingMode.OneWay);

        public bool ShouldShowExpanderView
        {
            get { return (bool)GetValue(ShouldShowExpanderViewProperty); }
            set { SetValue(ShouldShowExpanderViewProperty, value); }
        }

        /// <summary>
        /// Holds the expander subscription, which is created in OnAppearing and disposed in
        /// OnDisappearing.
        /// </summary>
        IDisposable disposable;

        public AccountDashboardPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if(BindingContext != null)
            {
                accountServiceAddressHeaderView.InitializeChild(this);
            }
        }

        protected override void OnAppearing()
        {
            emergencyNotificationAlertExpanderView.InitializeChild(this);

            if (BindingContext is AccountDashboardViewModel vm)
            {
                // Seeds the flag with the current value before subscribing, so the page is correct
                // before any change arrives.
                ShouldShowExpanderView = vm.EmergencyNotificationSyncService.ShowEmergencyNotificationExpander;

                // Each emitted value is posted to the main thread before it sets the bindable
                // property.
                disposable = vm.EmergencyNotificationSyncService.ShowEmergencyNotificationExpanderObservable.Subscribe(
                    x => Device.BeginInvokeOnMainThread(() =>
                    {
                        ShouldShowExpanderView = x;
                    }));
            }

            billAndPaymentView.InitializeChild(this);
            productReinforcementWidgetView.InitializeChild(this);
            freedomRewardsView.InitializeChild(this);
            electricVehicleSavingsView.InitializeChild(this);
            accountDashboardUsageGraphView.InitializeChild(this);
            sizzleWidgetView.InitializeChild(this);
            planAndProductView.InitializeChild(this);
            sunshineMedProductView.InitializeChild(this);
            messageCenterView.InitializeChild(this);

            base.OnAppearing();

            // These two views are initialized after base.OnAppearing, unlike the views above.
            dunningLevelAlertManager.InitializeChild(this);
            emergencyNotificationAlertManagerView.InitializeChild(this);
        }

        protected override void OnDisappearing()
        {
            // This is null-conditional because no subscription exists when the binding context is
            // not an AccountDashboardViewModel.
            disposable?.Dispose();
            base.OnDisappearing();
        }
    }
}
