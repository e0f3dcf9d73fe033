/*
 * Ties this view's view model to the owning page's view model once, then relays the view model's
 * busy-state changes both to event subscribers and to an overridable hook. InitializeChild must
 * run after the binding context is set, because reading ViewModel throws while BindingContext is
 * null.
 */
using System;
using Xamarin.Forms;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.Views;

namespace DRALEVIA.Mobile.Controls
{
    public class ContentViewBase : ContentView, IBusyStateAware
    {
        public event Action<bool> BusyStateChanged;

        public bool IsChildInitialized { get; private set; }

        public BaseViewModel ViewModel
        {
            get
            {
                if (BindingContext == null)
                {
                    throw new InvalidOperationException($"This property cannot be accessed before {nameof(OnBindingContextChanged)} is called");
                }

                // A context that is not a BaseViewModel yields null, so InitializeChild skips all
                // wiring.
                return BindingContext as BaseViewModel;
            }
        }

        public virtual ContentPageBase ParentContentPage { get; private set; }

        public virtual void InitializeChild(ContentPageBase parent)
        {
            // Later calls return early, so the first parent stays.
            if (IsChildInitialized)
            {
                return;
            }

            ParentContentPage = parent ?? throw new ArgumentNullException($"{nameof(Parent)} is required to initialize this view", nameof(parent));

            if (ViewModel != null)
            {
                ViewModel.Parent = ParentContentPage.ViewModel;
                // Removing before adding keeps exactly one handler attached.
                ViewModel.BusyStateChanged -= ViewModel_BusyStateChanged;
                ViewModel.BusyStateChanged += ViewModel_BusyStateChanged;
                ViewModel.OnViewLoaded();
            }

            IsChildInitialized = true;
        }

        private void ViewModel_BusyStateChanged(bool busyStateEnabled)
        {
            BusyStateChanged?.Invoke(busyStateEnabled);
            // Subscribers are notified before the virtual hook runs.
            OnBusyStateChanged(busyStateEnabled);
        }

        public virtual void OnBusyStateChanged(bool busyStateEnabled) { }
    }
}
