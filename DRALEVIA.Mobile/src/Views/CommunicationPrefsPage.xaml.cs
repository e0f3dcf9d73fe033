/*
 * Code-behind for the communication preferences page: it builds the XAML view, blanks the
 * back-button title, and sets up header, amount entry and range picker from the view model once
 * the binding context changes.
 */
using System.Linq;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.Core.Interfaces;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommunicationPrefsPage : ContentPageBase
    {
        public CommunicationPrefsPage()
        {
            InitializeComponent();

            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }

        private bool IsViewLoaded { get; set; }

        #region ViewModel Getter 
        /// <summary>
        /// Null when the binding context is not a CommunicationPrefsViewModel.
        /// </summary>
        public CommunicationPrefsViewModel PreferencesViewModel => ViewModel as CommunicationPrefsViewModel;

        #endregion

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Setup reads view-model data, so it waits until a matching view model is bound.
            if (IsViewLoaded || PreferencesViewModel == null)
            {
                return;
            }

            if (accountServiceAddressHeaderView != null)
            {
                accountServiceAddressHeaderView.InitializeChild(this);
            }
            
            TxtEnterAmount.ReturnType = ReturnType.Done;
            // On an empty range list, FirstOrDefault yields null, leaving no selection.
            RangePicker.SelectedItem = PreferencesViewModel.PaymentDueRange.FirstOrDefault();
        }
    }
}
