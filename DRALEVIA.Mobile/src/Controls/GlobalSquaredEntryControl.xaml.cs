/*
 * Wraps an inner entry (TxtEntry) in a styled frame and exposes its settings as bindable
 * properties, copied onto the inner entry, frame and labels by static change callbacks and by the
 * OnPropertyChanged override. The frame's look is chosen by swapping the "FrameEntryStyle"
 * resource among the normal, focused and error styles. Tapping the control or calling Focus first
 * sets IsEntryModeVisible, then waits 100 ms before focusing the entry. In amount mode, a text
 * edit that does not parse as a float, or that has more than two decimals, is reverted to the
 * previous text. The IFocusableEntry interface lets callers focus the control and learn when it
 * loses focus.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using DRALEVIA.Mobile.Common;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GlobalSquaredEntryControl : ContentView, IFocusableEntry
    {
        #region Declared Properties

        public ReturnType ReturnType
        {
            get => (ReturnType)GetValue(ReturnTypeProperty);
            set => SetValue(ReturnTypeProperty, value);
        }

        public View NextView
        {
            get
            {
                // Returns null when the stored value is not a View, so callers never get a wrongly
                // typed value.
                View nextView = GetValue(NextViewProperty) as View;
                if (nextView != null) return nextView;
                return null;
            }
            set => SetValue(NextViewProperty, value);
        }

        public ICommand OptionCommand
        {
            get => GetValue(OptionCommandProperty) as ICommand;
            set => SetValue(OptionCommandProperty, value);
        }
        public string OptionCommandImageSource
        {
            // Convert.ToString turns an unset (null) value into an empty string, and
            // Convert.ToBoolean in the bool getters turns it into false, so these getters do not
            // throw before a value is set.
            get => Convert.ToString(GetValue(OptionCommandImageSourceProperty));
            set => SetValue(OptionCommandImageSourceProperty, value);
        }
        public bool IsAmount
        {
            get => Convert.ToBoolean(GetValue(IsAmountProperty));
            set => SetValue(IsAmountProperty, value);
        }
        public bool IsTextEntered
        {
            get => Convert.ToBoolean(GetValue(IsTextEnteredProperty));
            set => SetValue(IsTextEnteredProperty, value);
        }
        public KeyboardFlags KeyboardFlags
        {
            get => (KeyboardFlags)GetValue(KeyboardFlagsProperty);
            set => SetValue(KeyboardFlagsProperty, value);
        }
        public Keyboard KeyboardType
        {
            get => (Keyboard)GetValue(KeyboardTypeProperty);
            set => SetValue(KeyboardTypeProperty, value);
        }
        public string PlaceHolderText
        {
            get => Convert.ToString(GetValue(PlaceHolderTextProperty));
            set => SetValue(PlaceHolderTextProperty, value);
        }
        public string Text
        {
            get => Convert.ToString(GetValue(TextProperty));
            set => SetValue(TextProperty, value);
        }
        public string ErrorText
        {
            get => Convert.ToString(GetValue(ErrorTextProperty));
            set => SetValue(ErrorTextProperty, value);
        }
        public bool ErrorFrameIsVisible
        {
            get => Convert.ToBoolean(GetValue(ErrorFrameIsVisibleProperty));
            set => SetValue(ErrorFrameIsVisibleProperty, value);
        }
        public bool ErrorContentIsVisible
        {
            get => Convert.ToBoolean(GetValue(ErrorContentIsVisibleProperty));
            set => SetValue(ErrorContentIsVisibleProperty, value);
        }
        public bool IsPassword
        {
            get => Convert.ToBoolean(GetValue(IsPasswordProperty));
            set => SetValue(IsPasswordProperty, value);
        }
        public bool IsOptionCommandAvailable
        {
            // Reports true only when IsPassword is also true, whatever value was stored.
            get => IsPassword && Convert.ToBoolean(GetValue(IsOptionCommandAvailableProperty));
            set => SetValue(IsOptionCommandAvailableProperty, value);
        }
        /// <summary>
        /// Hides the base IsEnabled; OnPropertyChanged passes changes on to the inner entry through
        /// SetEnabledState.
        /// </summary>
        public new bool IsEnabled
        {
            get => Convert.ToBoolean(GetValue(IsEnabledProperty));
            set => SetValue(IsEnabledProperty, value);
        }
        public bool HideLabelWhenEmpty
        {
            get => Convert.ToBoolean(GetValue(HideLabelWhenEmptyProperty));
            set => SetValue(HideLabelWhenEmptyProperty, value);
        }
        public bool IsEntryModeVisible
        {
            get => Convert.ToBoolean(GetValue(IsEntryModeVisibleProperty));
            set => SetValue(IsEntryModeVisibleProperty, value);
        }
        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }
        public Color PlaceHolderTextColor
        {
            get => (Color)GetValue(PlaceHolderTextColorProperty);
            set => SetValue(PlaceHolderTextColorProperty, value);
        }
        public bool HasShadow
        {
            get => (bool)GetValue(HasShadowProperty);
            set => SetValue(HasShadowProperty, value);
        }

        public Color TopTextColor
        {
            get => (Color)GetValue(TopTextColorProperty);
            set => SetValue(TopTextColorProperty, value);
        }

        #endregion

        /// <summary>
        /// Ignores values that are not bool. Setting true switches the frame to the error style,
        /// but setting false leaves the current style in place; the normal style only returns
        /// through UnFocus or the constructor.
        /// </summary>
        private static void OnErrorContentIsVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var contentView = bindable as GlobalSquaredEntryControl;

            if (contentView != null)
            {
                if(!(newValue is bool))
                    return;
                
                bool isVisible = (bool) newValue;
                if (isVisible == true)
                {
                    contentView.Resources["FrameEntryStyle"] = contentView.Resources["ErrorFrameEntryStyle"];
                }
            }
        }

        /// <summary>
        /// Shared callback that acts on the runtime type of the new value: a ReturnType goes
        /// straight to the entry, and a KeyboardFlags value is turned into a keyboard with
        /// Keyboard.Create. Null and other types are ignored.
        /// </summary>
        private static void OnEntryOptionsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var contentView = bindable as GlobalSquaredEntryControl;
            if (contentView != null && newValue != null)
            {
                switch (newValue)
                {
                    case ReturnType returnType:
                        contentView.TxtEntry.ReturnType = returnType;
                        break;
                    case KeyboardFlags keyboardFlags:
                        contentView.TxtEntry.Keyboard = Keyboard.Create(keyboardFlags);
                        break;
                }
            }
        }

        /// <summary>
        /// InitializeComponent must run first so that TxtEntry and the named style resources exist;
        /// the frame then starts in the normal style and the entry's enabled state and opacity are
        /// synced once.
        /// </summary>
        public GlobalSquaredEntryControl()
        {
            InitializeComponent();
            Resources["FrameEntryStyle"] = Resources["NormalFrameEntryStyle"];
            SetIsEnabled();
        }

        /// <summary>
        /// Runs the same visibility-then-delay sequence that Focus does, so a tap waits about 200
        /// ms in total before the entry is focused.
        /// </summary>
        private void GlobalSquaredEntryControl_Tapped(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                IsEntryModeVisible = true;
                await Task.Delay(100);
                Focus();
            });
        }

        /// <summary>
        /// EventArgs.Empty is not a TextChangedEventArgs, so this call skips the amount check and
        /// only reapplies the placeholder colour rule.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            OnEntryTextChanged(TxtEntry, EventArgs.Empty);
            base.OnBindingContextChanged();
        }

        public event EventHandler EntryUnFocus;

        /// <summary>
        /// Amount check: "12.34" is kept, "12.345" parses but has 3 decimals and is reverted, and
        /// "abc" fails to parse and is reverted. Setting TxtEntry.Text raises this event again for
        /// the restored text.
        /// </summary>
        private void OnEntryTextChanged(object sender, EventArgs e)
        {
            if (e is TextChangedEventArgs eventArgs)
            {
                // The check runs only when IsAmount is set and HasValue holds for the entry's
                // current text.
                if (TxtEntry.Text.HasValue() && IsAmount == true)
                {
                    try
                    {
                        if (float.TryParse(eventArgs.NewTextValue, out float newValue))
                        {
                            if (eventArgs.NewTextValue.HasValue() && eventArgs.NewTextValue.Contains("."))
                            {
                                string[] decimals = eventArgs.NewTextValue.Split('.');
                                int numDecimals = decimals[1].Length;

                                if (numDecimals > 2)
                                    TxtEntry.Text = eventArgs.OldTextValue;
                            }
                        }
                        else
                        {
                            TxtEntry.Text = eventArgs.OldTextValue;
                        }
                    }
                    catch
                    {
                        // Any exception during the check also reverts to the old text rather than
                        // letting it propagate.
                        TxtEntry.Text = eventArgs.OldTextValue;
                    }
                }
            }

            // When HideLabelWhenEmpty is false the placeholder is made transparent; when it is
            // true the current colour is left unchanged.
            TxtEntry.PlaceholderColor = (HideLabelWhenEmpty == true) ? TxtEntry.PlaceholderColor : Color.Transparent;
        }

        private static void OnTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var entryControl = bindable as GlobalSquaredEntryControl;
            if (entryControl != null)
            {
                entryControl.TxtEntry.TextColor = (Color)newValue;
            }
        }

        private static void OnPlaceHolderTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var entryControl = bindable as GlobalSquaredEntryControl;
            if (entryControl != null)
            {
                entryControl.TxtEntry.PlaceholderColor = (Color)newValue;
            }
        }

        /// <summary>
        /// Maps the flag onto the frame shadow's opacity, 0 when false and 1 when true; non-bool
        /// values are ignored.
        /// </summary>
        private static void OnHasShadowPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var entryControl = bindable as GlobalSquaredEntryControl;
            
            if (entryControl != null 
                && newValue is bool)
            {
                var hasShadow = (bool) newValue;

                if (!hasShadow)
                    entryControl.EntryFrame.Shadow.Opacity = 0;
                else
                    entryControl.EntryFrame.Shadow.Opacity = 1;

            }
        }

        /// <summary>
        /// Both placeholder labels always receive the same colour.
        /// </summary>
        private static void OnTopTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var entryControl = bindable as GlobalSquaredEntryControl;
            if (entryControl != null)
            {
                entryControl.TxtEntryPlaceHolderLabel.TextColor = (Color)newValue;
                entryControl.TxtEntryPlaceHolderLabel2.TextColor = (Color)newValue;
            }
        }

        /// <summary>
        /// The base call runs first, so PropertyChanged subscribers are notified before these
        /// values are copied to the inner entry.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            switch (propertyName)
            {
                case nameof(IsEnabled):
                    SetEnabledState(IsEnabled);
                    break;
                case nameof(Text):
                    // Entry mode stays visible only while HasValue holds for Text, so clearing the
                    // text also hides it.
                    IsEntryModeVisible = Text.HasValue();
                    break;
                case nameof(ReturnType):
                    TxtEntry.ReturnType = ReturnType;
                    break;
                case nameof(NextView):
                    TxtEntry.NextView = NextView;
                    break;

            }
        }

        /// <summary>
        /// Used for later IsEnabled changes; a disabled control is dimmed to 0.55 here, while
        /// SetIsEnabled, used only at construction, dims it to 0.5.
        /// </summary>
        private void SetEnabledState(bool enabled)
        {
            TxtEntry.IsEnabled = enabled;
            this.Opacity = TxtEntry.IsEnabled ? 1 : 0.55;
        }

        private void SetIsEnabled()
        {
            TxtEntry.IsEnabled = IsEnabled;
            this.Opacity = TxtEntry.IsEnabled ? 1 : 0.5;
        }

        /// <summary>
        /// The focus attempt is queued on the main thread, so the returned IsFocused is read before
        /// that attempt runs and shows the state from before this call. The focused style is
        /// applied only if TxtEntry.Focus reports success.
        /// </summary>
        public new bool Focus()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                IsEntryModeVisible = true;
                await Task.Delay(100);
                var result = TxtEntry.Focus();
                if (result)
                {
                    Resources["FrameEntryStyle"] = Resources["FocusedFrameEntryStyle"];
                }
            });
            return TxtEntry.IsFocused;
        }

        /// <summary>
        /// Subscribers of EntryUnFocus are notified first, with the caller's sender and arguments.
        /// The frame then goes back to the normal style, which also replaces an error style, and
        /// entry mode stays visible only if Text has a value.
        /// </summary>
        public void UnFocus(object sender, EventArgs e)
        {
            EntryUnFocus?.Invoke(sender, e);

            Resources["FrameEntryStyle"] = Resources["NormalFrameEntryStyle"];
            IsEntryModeVisible = Text.HasValue();
        }
    }

    /// <summary>
    /// Contract for controls that can be focused from code and report when they lose focus;
    /// GlobalSquaredEntryControl is the implementer shown.
    /// </summary>
    public interface IFocusableEntry
    {
        bool Focus();

        event EventHandler EntryUnFocus;

        void UnFocus(object sender, EventArgs e);
    }
}
