/*
 * Builds the master menu page: once its XAML is loaded, it clears the back-navigation flag and
 * asks the bound view model to set up the menu, handing any exception to ThrowMobileException.
 */
using System;
using DRALEVIA.Mobile.Common.Errors;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MasterMenuPage : ContentPageBase
    {
        /// <summary>
        /// Null when BindingContext is unset or of another type, so SetupMenu is skipped in that
        /// case.
        /// </summary>
        private MasterMenuPageViewModel ViewModel => BindingContext as MasterMenuPageViewModel;

        public MasterMenuPage()
        {
            InitializeComponent();

            try
            {
                IsNavigatingBack = false;

                ViewModel?.SetupMenu();
            }
            catch (Exception ex)
            {
                ex.ThrowMobileException();
            }
        }
    }
}
