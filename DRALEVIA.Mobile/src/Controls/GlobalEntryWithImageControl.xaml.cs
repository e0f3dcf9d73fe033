/*
 * Wraps a text entry in a framed view with placeholder labels, an error state and an optional
 * edit/done option area, exposing the entry's settings as bindable properties. Changes to those
 * properties reach the inner TxtEntry either in OnPropertyChanged or in static change callbacks.
 * The frame's look is switched by replacing the "FrameEntryStyle" resource with the normal,
 * focused or error style, chosen from the focus flag and error visibility. Focus and UnFocus queue
 * their work on the main thread, keep the private focus flag in step and, in option mode, flip the
 * entry between editable and read-only. When IsAmount is set, each text change is rewritten as a
 * currency value built from the typed digits.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GlobalEntryWithImageControl : ContentView, IFocusableEntry
    {
        /// <summary>
        /// The control's own record of focus: set only from the result of TxtEntry.Focus() and
        /// cleared by UnFocus. It picks the frame style after an error clears and decides whether a
        /// tap focuses or unfocuses.
        /// </summary>
        private bool EntryIsFocused;

        public GlobalEntryWithImageControl()
        {
            // Must run first, because the resource dictionary and TxtEntry used below come from
            // the XAML.
            InitializeComponent();
            // Starts in the normal frame style; later code swaps this same key rather than setting
            // a style on the frame.
            Resources["FrameEntryStyle"] = Resources["NormalFrameEntryStyle"];

            // Subscribed here so amount formatting applies to every edit; the handler detaches and
            // reattaches itself around its own writes.
            TxtEntry.TextChanged += TxtEntry_TextChanged;
            // Applies the initial enabled state, dimming the control to 0.5 opacity when disabled.
            SetIsEnabled();
        }

        public ReturnType ReturnType
        {
            get => (ReturnType)GetValue(ReturnTypeProperty);
            set => SetValue(ReturnTypeProperty, value);
        }

        public View NextView
        {
            get => GetValue(NextViewProperty) as View;
            set => SetValue(NextViewProperty, value);
        }

        public ICommand OptionCommand
        {
            get => GetValue(OptionCommandProperty) as ICommand;
            set => SetValue(OptionCommandProperty, value);
        }

        public string OptionCommandImageSource
        {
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
            get => Convert.ToBoolean(GetValue(IsOptionCommandAvailableProperty));
            set => SetValue(IsOptionCommandAvailableProperty, value);
        }

        public bool IsEditCommandAvailable
        {
            get => Convert.ToBoolean(GetValue(IsEditCommandAvailableProperty));
            set => SetValue(IsEditCommandAvailableProperty, value);
        }

        /// <summary>
        /// Hides the inherited IsEnabled, so the property read here is the one OnPropertyChanged
        /// forwards to TxtEntry.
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

        /// <summary>
        /// Raised at the end of UnFocus on the main thread, with the sender and args passed to
        /// UnFocus.
        /// </summary>
        public event EventHandler EntryUnFocus;

        public Color TopTextColor
        {
            get => (Color)GetValue(TopTextColorProperty);
            set => SetValue(TopTextColorProperty, value);
        }

        /// <summary>
        /// Picks the frame style when error visibility changes. An error always wins; once it
        /// clears, the style falls back to focused or normal according to EntryIsFocused.
        /// </summary>
        private static void OnErrorContentIsVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as GlobalEntryWithImageControl;

            if (control != null && newValue is bool)
            {
                var state = (bool)newValue;

                if (state)
                {
                    control.Resources["FrameEntryStyle"] = control.Resources["ErrorFrameEntryStyle"];
                }
                else
                {
                    if (control.EntryIsFocused)
                    {
                        control.Resources["FrameEntryStyle"] = control.Resources["FocusedFrameEntryStyle"];
                    }
                    else
                    {
                        control.Resources["FrameEntryStyle"] = control.Resources["NormalFrameEntryStyle"];
                    }
                }
            }
        }

        /// <summary>
        /// Edit tap in option mode: Focus makes the entry editable before the command runs.
        /// </summary>
        public void OptionEditTapped(object sender, EventArgs e)
        {
            Focus();
            OptionCommand?.Execute(null);
        }

        /// <summary>
        /// Done tap in option mode: UnFocus makes the entry read-only again before the command
        /// runs.
        /// </summary>
        public void OptionDoneTapped(object sender, EventArgs e)
        {
            UnFocus(this, null);
            OptionCommand?.Execute(null);
        }

        /// <summary>
        /// Tapping the control toggles focus, but only when there is no option area; in option mode
        /// the edit and done taps own focus.
        /// </summary>
        public void MainControlEntryTapped(object sender, EventArgs e)
        {
            if (IsOptionCommandAvailable)
            {
                return;
            }

            // The flag is read on the main thread, where Focus and UnFocus also update it.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (!EntryIsFocused)
                {
                    Focus();
                }
                else
                {
                    UnFocus(this, null);
                }
            });
        }

        #region Amount format

        /// <summary>
        /// Reformats the entry as currency from its digits only, treating the last two digits as
        /// cents. Example with "." as separator and "$" as symbol: typing "4" after "$1.23" gives
        /// "$1.234", digits "1234", then "12.34", shown as "$12.34".
        /// </summary>
        public void TxtEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e != null)
            {
                var currentText = e;

                // Writing TxtEntry.Text below would raise TextChanged again; detaching first stops
                // the handler from reformatting its own output.
                TxtEntry.TextChanged -= TxtEntry_TextChanged;

                try
                {
                    if (IsAmount == true)
                    {
                      
                        // Empty text becomes zero formatted as currency, so the steps below still
                        // produce a zero amount such as "$0.00".
                        var amountToday = string.IsNullOrEmpty(currentText.NewTextValue) ? 0.ToString("C") : currentText.NewTextValue;

                        // Drops symbols, group and decimal separators, so the number is rebuilt
                        // from digits alone.
                        amountToday = new string(amountToday.Where(char.IsDigit).ToArray());
                        // Padding to three digits guarantees at least one digit before the
                        // separator: "5" becomes "005", then "0.05".
                        if (amountToday.Length <= 3)
                        {
                            amountToday = amountToday.PadLeft(3, '0');
                        }

                        var currencySeparator = CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
                        // The separator goes before the last two digits, fixing two decimal
                        // places.
                        amountToday = amountToday.Insert(amountToday.Length - 2, currencySeparator);

                        // Parses with the current culture; if parsing fails, the total falls back
                        // to zero.
                        var parsed = decimal.TryParse(amountToday, out var finalValue);

                        var total = parsed ? finalValue : decimal.Zero;
                        TxtEntry.Text = total.ToString("C", CultureInfo.CurrentCulture);
                    }
                }
                catch
                {
                    // Any exception restores the text as it was before this change.
                    TxtEntry.Text = currentText.OldTextValue;
                }

                // Reattached after both the normal and failure paths, so later edits are formatted
                // again.
                TxtEntry.TextChanged += TxtEntry_TextChanged;
            }
        }
        #endregion

        #region OnPropertyChanged
        static void OnTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as GlobalEntryWithImageControl;

            if (control != null)
            {
                control.TxtEntry.TextColor = (Color)newValue;
            }
        }

        static void OnPlaceHolderTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as GlobalEntryWithImageControl;

            if (control != null)
            {
                control.TxtEntry.PlaceholderColor = (Color)newValue;
            }
        }

        static void OnHasShadowPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as GlobalEntryWithImageControl;

            if (control != null && newValue is bool)
            {
                var state = (bool)newValue;
                if (!state)
                {
                    control.EntryFrame.Shadow.Opacity = 0;
                }
                else
                {
                    control.EntryFrame.Shadow.Opacity = 1;
                }
            }
        }

        /// <summary>
        /// Both placeholder labels share the top text colour.
        /// </summary>
        static void OnTopTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as GlobalEntryWithImageControl;

            if (control != null)
            {
                control.TxtEntryPlaceHolderLabel.TextColor = (Color)newValue;
                control.TxtEntryPlaceHolderLabel2.TextColor = (Color)newValue;
            }
        }


        /// <summary>
        /// Copies each changed setting onto the inner entry or option area after the base class
        /// raises the change.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            switch (propertyName)
            {
                case nameof(IsEnabled):
                    SetEnabledState(IsEnabled);
                    break;

                case nameof(IsEditCommandAvailable):
                    // In option mode this is what locks the entry: Focus clears the property and
                    // UnFocus sets it.
                    TxtEntry.IsReadOnly = IsEditCommandAvailable == true;
                    break;

                case nameof(ReturnType):
                    TxtEntry.ReturnType = this.ReturnType;
                    break;

                case nameof(NextView):
                    TxtEntry.NextView = NextView;
                    break;

                case nameof(IsOptionCommandAvailable):
                    OptionSection.IsVisible = IsOptionCommandAvailable;
                    break;

                // KeyboardType and KeyboardFlags both write TxtEntry.Keyboard, so whichever
                // changed last decides the keyboard.
                case nameof(KeyboardType):
                    TxtEntry.Keyboard = KeyboardType;
                    break;

                case nameof(KeyboardFlags):
                    TxtEntry.Keyboard = Keyboard.Create(KeyboardFlags);
                    break;
            }
        }

        /// <summary>
        /// Used on later IsEnabled changes and dims the control to 0.55 opacity when disabled.
        /// </summary>
        private void SetEnabledState(bool enabled)
        {
            TxtEntry.IsEnabled = enabled;
            Opacity = TxtEntry.IsEnabled ? 1d : 0.55d;
        }

        private void SetIsEnabled()
        {

            TxtEntry.IsEnabled = this.IsEnabled;
            this.Opacity = TxtEntry.IsEnabled ? 1d : 0.5d;
        }
        #endregion

        #region Method
        /// <summary>
        /// The focusing work is queued on the main thread, so the value returned is
        /// TxtEntry.IsFocused as read at the call, not after that work has run.
        /// </summary>
        public bool Focus()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // Entering focus in option mode makes the entry editable.
                if (IsOptionCommandAvailable)
                {
                    IsEditCommandAvailable = false;
                }
                if (!EntryIsFocused)
                {
                    if (!IsEntryModeVisible)
                    {
                        IsEntryModeVisible = true;
                    }

                    // The focused style is applied only when the platform reports that focus
                    // succeeded.
                    EntryIsFocused = TxtEntry.Focus();

                    if (EntryIsFocused)
                    {
                        Resources["FrameEntryStyle"] = Resources["FocusedFrameEntryStyle"];
                    }
                }

                // Puts the cursor after the last character, or at 0 when the text is null.
                TxtEntry.CursorPosition = TxtEntry.Text?.Length ?? 0;
            });

            return TxtEntry.IsFocused;
        }

        /// <summary>
        /// Queues on the main thread: clears the focus flag, makes the entry read-only in option
        /// mode, restores the normal style, then raises EntryUnFocus.
        /// </summary>
        public void UnFocus(object sender, EventArgs e)
        {
            Device.InvokeOnMainThreadAsync(() =>
            {
                if (IsOptionCommandAvailable)
                {
                    IsEditCommandAvailable = true;
                }

                // Cleared before unfocusing, so a nested call from the Unfocused event finds the
                // flag already false.
                EntryIsFocused = false;
                // Checking IsFocused means a nested call from TxtEntry_Unfocused does not unfocus
                // the entry a second time.
                if (TxtEntry.IsFocused)
                {
                    TxtEntry.Unfocus();
                }
                Resources["FrameEntryStyle"] = Resources["NormalFrameEntryStyle"];
              
                EntryUnFocus?.Invoke(sender, e);
            });
        }
        #endregion


        /// <summary>
        /// When the platform focuses the entry directly, Focus brings the flag and style in line;
        /// skipped in option mode, where the option taps manage focus.
        /// </summary>
        void TxtEntry_Focused(object sender, FocusEventArgs e)
        {
            if (!IsOptionCommandAvailable)
            {
                Focus();
            }
        }

        /// <summary>
        /// Mirrors TxtEntry_Focused: a platform unfocus runs UnFocus unless the option area is in
        /// use.
        /// </summary>
        void TxtEntry_Unfocused(object sender, FocusEventArgs e)
        {
            if (!IsOptionCommandAvailable)
            {
                UnFocus(this, null);
            }
        }
    }
}
