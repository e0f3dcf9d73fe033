/*
 * Code-behind that watches its view model and restyles the biometric switch whenever biometric
 * availability changes, using a disabled-looking style from the page resources.
 */
using System.ComponentModel;
using Xamarin.Forms;
using DRALEVIA.Mobile.ViewModels;

namespace DRALEVIA.Mobile.Views
{
    public partial class EditLoginPreferencesPage : ContentPageBase
    {
        public EditLoginPreferencesPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }


        #region Properties

        public EditLoginPreferencesViewModel ViewModel => BindingContext as EditLoginPreferencesViewModel;

        #endregion

        #region Methods

        protected override void OnBindingContextChanged()
        {
            // Only a context of the expected view model type is subscribed to; any other context
            // leaves the switch style alone.
            if (ViewModel != null) ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            base.OnBindingContextChanged();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.BiometricAuthenticationAvailable):
                    // Available clears the style so the switch uses its default look; otherwise
                    // the resource style applies.
                    swtBiometricEnabled.Style = ViewModel.BiometricAuthenticationAvailable
                        ? null
                        : Resources["DisabledSwitchEffectStyle"] as Style;
                    break;
            }
        }

        #endregion
    }
}
