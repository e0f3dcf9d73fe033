/*
 * Hides a stack of content while the bound view model is busy and fades it in when the busy state
 * ends. The layout starts fully transparent. When its binding context becomes a BaseViewModel it
 * subscribes to that model's BusyStateChanged event. Each notification updates IsLoading and runs
 * a fade on the main thread: an instant fade to 0 when busy, and a 1500 ms fade to full opacity
 * when not. The fades pass their own easing values rather than reading EasingEffect.
 * IsLoadingComplete is only stored as a bindable value.
 */
using System;
using DRALEVIA.Mobile.Views;
using Xamarin.Forms;
using DRALEVIA.Mobile.ViewModels;

namespace DRALEVIA.Mobile.Controls
{
    public class LoadingTileLayout : StackLayout
    {

        #region Constructor

        public LoadingTileLayout()
        {
            // Opacity 0 keeps the content invisible until the first not-busy notification fades it
            // in.
            this.Opacity = 0;
        }

        #endregion

        // Easing Effect
        public static readonly BindableProperty EasingEffectProperty =
            BindableProperty.Create(nameof(EasingEffect), typeof(Easing), typeof(LoadingTileLayout), defaultValue: Easing.Linear, defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Gets/Sets the EasingEffect
        /// </summary>
        public Easing EasingEffect
        {
            // The cast with as yields null instead of throwing if the stored value is not an
            // Easing; the default is Easing.Linear.
            get { return this.GetValue(EasingEffectProperty) as Easing; }
            set { this.SetValue(EasingEffectProperty, value); }
        }

        #region Loading Indicator Property
        /// <summary>
        /// Identifies the IsLoading bindable property
        /// </summary>
        public static readonly BindableProperty IsLoadingProperty =
            BindableProperty.Create(nameof(IsLoading), typeof(bool), typeof(LoadingTileLayout), defaultValue: false, defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Gets or sets whether loading is in progress
        /// </summary>
        public bool IsLoading
        {
            get
            {
                // Defaults to false; set by the busy handler before each fade.
                return (bool)GetValue(IsLoadingProperty);
            }
            set
            {
                SetValue(IsLoadingProperty, value);

            }
        }
        #endregion

        #region Loading Indicator Property
        /// <summary>
        /// Identifies the IsLoadingComplete bindable property
        /// </summary>
        public static readonly BindableProperty IsLoadingCompleteProperty =
            BindableProperty.Create(nameof(IsLoadingComplete), typeof(bool), typeof(LoadingTileLayout), defaultValue: false, defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Gets or sets whether loading is complete
        /// </summary>
        public bool IsLoadingComplete
        {
            get
            {
                return (bool)GetValue(IsLoadingCompleteProperty);
            }
            set
            {
                SetValue(IsLoadingCompleteProperty, value);

            }
        }
        #endregion

        protected override void OnParentSet()
        {
            base.OnParentSet();
        }


        /// <summary>
        /// Subscribes to the busy state of the binding context.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            // Only a BaseViewModel context is subscribed; a null or other context type gets no
            // busy notifications, so the layout keeps opacity 0.
            var baseVM = BindingContext as BaseViewModel;
            if (baseVM != null)
            {
                baseVM.BusyStateChanged += ParentPage_BusyStateChanged;
            }

            // Queued to the main thread, so the reset runs after this method returns and hides the
            // layout again for each new context.
            Device.BeginInvokeOnMainThread(() => { this.Opacity = 0; });
            base.OnBindingContextChanged();
        }
        /// <summary>
        /// Handles busy state changes
        /// </summary>
        /// <param name="busyStateEnabled"></param>
        private void ParentPage_BusyStateChanged(bool busyStateEnabled)
        {
            // Marshals the property change and the animation onto the UI thread, whatever thread
            // raised the event.
            Device.BeginInvokeOnMainThread(async () =>
            {
                this.IsLoading = busyStateEnabled;

                // Example: busy true sets opacity to 0 at once with zero length; busy false
                // animates opacity from its current value to 1 over 1.5 seconds using SinInOut.
                if (this.IsLoading) await this.FadeTo(0, 0, Easing.SinOut);
                else await this.FadeTo(1, 1500, Easing.SinInOut);
            }
        );



        }

        private void ToggleLoadingIndicator(bool busyStateEnabled)
        {
                this.IsLoading = busyStateEnabled;
        }
        /// <param name="element"></param>
        /// <returns></returns>
        private IBusyStateAware GetBusyStateAwareParent(VisualElement element)
        {
            if (element != null)
            {
                // The search starts at the element's parent, not the element itself, and returns
                // the nearest ancestor implementing IBusyStateAware, or null if the element is
                // null or no ancestor matches.
                for (var parent = element.Parent; parent != null; parent = parent.Parent)
                {
                    if (parent is IBusyStateAware)
                    {
                        return parent as IBusyStateAware;
                    }
                }
            }
            return null;

        }
    }
}
