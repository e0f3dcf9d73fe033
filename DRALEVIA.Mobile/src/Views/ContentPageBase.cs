using System;
using DRALEVIA.Mobile.Views.Common;
using DRALEVIA.Mobile.ViewModels;

namespace DRALEVIA.Mobile.Views
{
    /// <summary>
    /// Primary base class for all content page views within the solution.
    /// </summary>
    public class ContentPageBase : CustomContentPage, IBusyStateAware
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContentPageBase" /> class.
        /// </summary>
        public ContentPageBase()
        {
        }

        /// <summary>
        /// Occurs when the current busy state changes.
        /// </summary>
        public event Action<bool> BusyStateChanged;

        /// <summary>
        /// Gets or sets a value indicating whether [lock UI when busy].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [lock UI when busy]; otherwise, <c>false</c>.
        /// </value>
        public bool LockUIWhenBusy { get; set; }

        /// <summary>
        /// When overridden, allows application developers to customize behavior as/when the <see cref="T:Xamarin.Forms.Page" /> is laid out.
        /// </summary>
        protected override void OnAppearing()
        {
            // The view model is told before the base class raises its Appearing event, so handlers
            // of that event see the view model already notified.
            if (ViewModel != null)
            {
                ViewModel.OnAppearing();
            }

            // The flag is set after the view model call, so during ViewModel.OnAppearing it still
            // reads false.
            this.IsAppearing = true;
            base.OnAppearing();
        }

        /// <summary>
        /// When overridden, allows application developers to customize behavior immediately prior to the <see cref="T:Xamarin.Forms.Page" /> becoming un-loaded.
        /// </summary>
        protected override void OnDisappearing()
        {
            if (this.ViewModel != null)
            {
                ViewModel.OnDisappearing();
            }

            // Cleared after ViewModel.OnDisappearing, so the view model still sees the page as
            // appearing while it handles the call.
            this.IsAppearing = false;
            base.OnDisappearing();
        }

        /// <summary>
        /// When overridden, allows handling for changes to the <see cref="P:Xamarin.Forms.BindableObject.BindingContext" /> property.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            // Base runs first so ViewModel reflects the new binding context; this fires on every
            // context change, so OnViewLoaded can run more than once per page.
            base.OnBindingContextChanged();

            if (ViewModel != null)
            {
                ViewModel.OnViewLoaded();
            }
        }

        /// <summary>
        /// Called when custom back button handling within a view is required.
        /// </summary>
        public override void OnBackButtonClicked()
        {
            // With no view model the back press is ignored here, not passed on to default
            // handling.
            if (ViewModel != null)
            {
                ViewModel.OnNavigateBack();
            }
        }

        /// <summary>
        /// Called when the busy state within the associated view model changes.
        /// </summary>
        /// <param name="busyStateEnabled">if set to <c>true</c> [busy state enabled].</param>
        private void ViewModel_BusyStateChanged(bool busyStateEnabled)
        {
            // Nothing in this class subscribes this handler to the view model, so the event only
            // fires if wiring elsewhere does.
            if (this.BusyStateChanged != null)
            {
                this.BusyStateChanged(busyStateEnabled);
            }
        }

        /// <summary>
        /// Toggles the busy state manually; typically this is invoked as the result of an action being called where locking the page UI is required.
        /// </summary>
        /// <param name="busyStateEnabled">if set to <c>true</c> [busy state enabled].</param>
        public void ToggleBusyState(bool busyStateEnabled)
        {
            // Without a view model the call does nothing and no busy state is raised.
            if (ViewModel != null)
            {
                ViewModel.IsBusy = busyStateEnabled;
            }
        }
    }
}
