/*
 * Shows a dunning-level alert dialog when the view is initialized with its parent page, at most
 * once per correlation id. A static CorrelationId, shared by every instance, holds the last id
 * handled, so views bound to the same alert skip the dialog.
 */
using System;
using Prism.Mvvm;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DunningLevelAlertManagerView : ContentViewBase
    {
        public DunningLevelAlertManagerView() { InitializeComponent(); }

        public static string CorrelationId { get; set; }

        public override async void InitializeChild(ContentPageBase parent)
        {
            base.InitializeChild(parent);

            var dataContext = BindingContext;
            // Views bound to any other view model type do nothing.
            if (!(dataContext is DunningLevelOverlayViewModel alertViewModel)) { return; }
            
            bool isAlreadyDisplayed = CorrelationId.HasValue() && CorrelationId.Equals(alertViewModel.CorrelationId, StringComparison.OrdinalIgnoreCase);
            if (isAlreadyDisplayed) { return; }

            if (alertViewModel.CanDisplayAlertDialog) { await DunningLevelAlertView.ShowAsync(parent, alertViewModel); }
            // Recorded even when the dialog was not allowed, so that alert is not reconsidered,
            // and only after the shown dialog's task completes.
            CorrelationId = alertViewModel.CorrelationId;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }
    }
}
