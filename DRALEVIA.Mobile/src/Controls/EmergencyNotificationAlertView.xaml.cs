/*
 * Shows an emergency-notification popup over a dashboard page, unless a popup is already open; in
 * that case it tells the view model's sync service to show the expander instead. ShowAsync builds
 * the view, sets the view model as its binding context and returns a correlation id.
 */
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmergencyNotificationAlertView : PopupPage
    {
        public EmergencyNotificationAlertView()
        {
            InitializeComponent();
        }        
        public Page ParentPage { get; set; }
        private bool IsPopupDisplaying
        {
            get
            {
                // True when the popup stack exists and holds any page, not just this view.
                return PopupNavigation.Instance.PopupStack != null && PopupNavigation.Instance.PopupStack.Any();
            }
        }
        public static async Task<string> ShowAsync(AccountDashboardPage page, EmergencyNotificationOverlayViewModel viewModel, string CorrelationId)
        {            
            var view = new EmergencyNotificationAlertView { ParentPage = page, BindingContext = viewModel };
            // With a null page nothing is pushed and the caller's id is returned unchanged.
            if (page != null)
            {
                if (view.IsPopupDisplaying)
                {
                    // The popup is busy, so the expander is shown and the popup flag cleared,
                    // keeping the caller's id.
                    viewModel.EmergencyNotificationSyncService.SetShowEmergencyNotificationExpander(true);
                    viewModel.EmergencyNotificationSyncService.SetShowEmergencyNotificationPopup(false);
                    return CorrelationId;
                }
                else
                {
                    // The returned id becomes the view model's only on this branch.
                    CorrelationId = viewModel.CorrelationId;
                    viewModel.EmergencyNotificationSyncService.SetShowEmergencyNotificationExpander(false);
                    await page.Navigation.PushPopupAsync(view);
                }
            }
            return CorrelationId;
        }
    }
}
