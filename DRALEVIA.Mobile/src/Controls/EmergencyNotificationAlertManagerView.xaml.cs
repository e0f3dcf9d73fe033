using Prism.Ioc;
using Syncfusion.Licensing;
using System;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
#pragma warning disable
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmergencyNotificationAlertManagerView : ContentViewBase
    {               
        /// <summary>
        /// Correlation Id of the alert view. We will keep track of the latest and if a hit
        /// occurs with an existing view it will skips to show the same EmergencyNotificationAlertView.
        /// </summary>
        private static string CorrelationId;

        readonly EmergencyNotificationOverlayViewModel alertViewModel;
                
        public EmergencyNotificationAlertManagerView()
        {
            // InitializeComponent must run first, because the view model is taken from the
            // BindingContext that the XAML sets.
            InitializeComponent();

            // Allows us to resolve the view model from XAML
            if (this.alertViewModel == null)
            {
                // The field is readonly, so a later change of BindingContext does not replace this
                // view model.
                alertViewModel = BindingContext as EmergencyNotificationOverlayViewModel;
            }
        }

        /// <summary>
        /// Refreshes the emergency notification and shows the alert view when it is eligible.
        /// </summary>
        /// <param name="parent">parent instance.</param>
        public async override void InitializeChild(ContentPageBase parent)
        {
            base.InitializeChild(parent);

            alertViewModel.ParentPage = (ContentPage)parent;
            // Refresh before the checks below, since they read the refreshed notification state.
            await alertViewModel.RefreshEmergencyNotification();
            var alertParentPage = parent as AccountDashboardPage;

            if(!alertViewModel.ShowEmergencyNotification) return;

            // CorrelationId is static and shared by every instance, so an alert already shown is
            // skipped on any page. The match ignores case. An unset id never counts as a
            // duplicate.
            var isDuplicateCorrelationId = StringExtensions.HasValue(CorrelationId) && CorrelationId.Equals(alertViewModel.CorrelationId, StringComparison.OrdinalIgnoreCase);
            
            if(isDuplicateCorrelationId) return;

            if (alertViewModel.CanDisplayAlertDialog && alertViewModel.EmergencyNotificationSyncService.ShowEmergencyNotificationPopup)
            {                
                // Shows the view only if it has eligible to be displayed on the device                
                var displayId = await EmergencyNotificationAlertView.ShowAsync(alertParentPage, alertViewModel, CorrelationId);
                // The id returned by ShowAsync becomes the one that later calls compare against.
                CorrelationId = displayId;
            }            
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }
    }
}
