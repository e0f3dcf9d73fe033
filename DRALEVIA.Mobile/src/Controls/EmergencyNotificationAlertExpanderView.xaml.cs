using Prism.Mvvm;
using Syncfusion.XForms.Expander;
using System;
using System.Linq;
using DRALEVIA.Mobile.Core.Constants;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmergencyNotificationAlertExpanderView : ContentViewBase
    {
        /// <summary>
        /// Captured once, so later BindingContext changes do not reach it.
        /// </summary>
        private readonly EmergencyNotificationAlertExpanderViewModel alertViewModel;

        public EmergencyNotificationAlertExpanderView()
        {
            InitializeComponent();
            // Read only after InitializeComponent, because the autowired view model becomes the
            // BindingContext there. Null if it is another type.
            alertViewModel = BindingContext as EmergencyNotificationAlertExpanderViewModel;
        }

        /// <summary>
        /// Initializes the child.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public override async void InitializeChild(ContentPageBase parent)
        {
            base.InitializeChild(parent);

            //refresh the alert notification incase another consumer has used the alert notification 
            //store - do not use the cached data from the previous time this page was opened.
            await ((EmergencyNotificationOverlayViewModel)alertViewModel).RefreshEmergencyNotification();
        }

        private void BtnRemindMeLater_Clicked(object sender, EventArgs e)
        {
            // The header's corner radius and icon are bound to IsExpanded, so collapsing here also
            // reshapes the header.
            emergencyNotificationExpander.IsExpanded = false;
            alertViewModel.RemindMeLater();
        }

        private void BtnDismiss_Clicked(object sender, EventArgs e)
        {
            emergencyNotificationExpander.IsExpanded = false;
            alertViewModel.Dismiss();
        }
    }
}
