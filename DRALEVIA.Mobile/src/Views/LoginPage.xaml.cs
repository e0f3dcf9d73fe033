/*
 * Code-behind for the login page: the constructor relays loading-indicator events to a view model,
 * and the hardware back button first leaves the fingerprint view, then closes the page unless a
 * dialog is showing.
 */
using Acr.UserDialogs;
using Prism.Mvvm;
using System;
using DRALEVIA.Mobile.Core.Common;
using DRALEVIA.Mobile.Core.EventBus;
using DRALEVIA.Mobile.Core.EventBus.Events;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPageBase
    {
        public LoginPage()
        {
            InitializeComponent();
            // The subscription is skipped when the event is null; each message builds a new
            // LoginViewModel rather than using the BindingContext.
            GlobalEventLocator.DialogueEvents.ShowLoadingIndiactor?.Subscribe(x =>
            {
                new LoginViewModel()?.ShowLoadingIndicator(x.Message);
            });
        }

        protected override bool OnBackButtonPressed()
        {
            if ((BindingContext as LoginViewModel).FingerPrintVisibility)
            {
                (BindingContext as LoginViewModel).OnGoToLoginPage();
                // Returning true consumes the press, so the page stays open.
                return true;
            }
            if (!UserDialogs.Instance.IsShowing)
            {
                IsVisible = false;
                // Returning false lets the default back navigation proceed.
                return false;
            }
            return base.OnBackButtonPressed();
        }
    }
}
