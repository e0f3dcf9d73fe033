/*
 * Wraps an inner entry, TxtEntry, in a frame, EntryFrame, and exposes bindable properties that the
 * property-changed callbacks and OnPropertyChanged push down to that entry or frame. The frame's
 * look changes by replacing the "FrameEntryStyle" resource with the normal, focused or error style
 * from the same dictionary. When IsAmount is true, edits are filtered to numbers with at most two
 * digits after a dot, and UnFocus pads the value to two decimals. Focus requests are deferred 100
 * ms on the main thread, so TxtEntry only gets focus after the call has returned.
 */
using System;
using System.Windows.Input;
using DRALEVIA.Mobile.Common;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoPlaceholderSquaredEntryControl : ContentView, IFocusableEntry
    {
        /// <summary>
        /// Raised first in UnFocus, before the style reset and amount formatting, with UnFocus's
        /// own sender and args passed through unchanged.
        /// </summary>
        public event EventHandler EntryUnFocus;
        #region Public Properties
        /// <summary>
        /// ReturnType and NextView have no callbacks; OnPropertyChanged copies them onto TxtEntry
        /// whenever they change.
        /// </summary>
        public static readonly BindableProperty ReturnTypeProperty =
            BindableProperty.Create(nameof(ReturnType), typeof(ReturnType), typeof(NoPlaceholderSquaredEntryControl), ReturnType.Default, BindingMode.TwoWay);

        public static readonly BindableProperty NextViewProperty =
            BindableProperty.Create(nameof(NextView), typeof(View), typeof(NoPlaceholderSquaredEntryControl), null, BindingMode.TwoWay);

        public static readonly BindableProperty OptionCommandProperty =
            BindableProperty.Create(nameof(OptionCommand), typeof(ICommand), typeof(NoPlaceholderSquaredEntryControl), null);

        public static readonly BindableProperty OptionCommandImageSourceProperty =
          BindableProperty.Create(nameof(OptionCommandImageSource), typeof(string), typeof(NoPlaceholderSquaredEntryControl), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty IsAmountProperty =
            BindableProperty.Create(nameof(IsAmount), typeof(bool), typeof(NoPlaceholderSquaredEntryControl), false);

        public static readonly BindableProperty IsTextEnteredProperty =
            BindableProperty.Create(nameof(IsTextEntered), typeof(bool), typeof(NoPlaceholderSquaredEntryControl), false);

        public static readonly BindableProperty KeyboardFlagsProperty =
            BindableProperty.Create(nameof(KeyboardFlags), typeof(KeyboardFlags), typeof(NoPlaceholderSquaredEntryControl), KeyboardFlags.All);

        public static readonly BindableProperty KeyboardTypeProperty =
            BindableProperty.Create(nameof(KeyboardType), typeof(Keyboard), typeof(NoPlaceholderSquaredEntryControl), Keyboard.Default);

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(NoPlaceholderSquaredEntryControl), string.Empty);

        public static readonly BindableProperty ErrorTextProperty =
            BindableProperty.Create(nameof(ErrorText), typeof(string), typeof(NoPlaceholderSquaredEntryControl), string.Empty);

        public static readonly BindableProperty ErrorFrameIsVisibleProperty =
            BindableProperty.Create(nameof(ErrorFrameIsVisible), typeof(bool), typeof(NoPlaceholderSquaredEntryControl), false, BindingMode.TwoWay);

        /// <summary>
        /// Only a change to true has an effect: the callback copies ErrorFrameEntryStyle into
        /// FrameEntryStyle. Setting it back to false leaves whatever style is current, so the frame
        /// keeps the error look until Focus or UnFocus replaces the style.
        /// </summary>
        public static readonly BindableProperty ErrorContentIsVisibleProperty =
            BindableProperty.Create(nameof(ErrorContentIsVisible), typeof(bool), typeof(NoPlaceholderSquaredEntryControl), false, BindingMode.TwoWay,
                propertyChanged: OnErrorContentIsVisibleChanged);

        public static readonly BindableProperty IsPasswordProperty =
            BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(NoPlaceholderSquaredEntryControl), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsOptionCommandAvailableProperty =
            BindableProperty.Create(nameof(IsOptionCommandAvailable), typeof(bool), typeof(NoPlaceholderSquaredEntryControl), false, BindingMode.TwoWay);

        /// <summary>
        /// The callback copies each new colour onto TxtEntry.TextColor; it runs on changes, so the
        /// default colour here is not pushed by it at construction.
        /// </summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(NoPlaceholderSquaredEntryControl), Color.FromHex("#1C464E"), BindingMode.TwoWay, propertyChanged: OnTextColorPropertyChanged);

        /// <summary>
        /// The callback maps false to a shadow opacity of 0 and true to 1 on EntryFrame; the shadow
        /// object itself is never removed.
        /// </summary>
        public static readonly BindableProperty HasShadowProperty =
            BindableProperty.Create(nameof(HasShadow), typeof(bool), typeof(NoPlaceholderSquaredEntryControl), true, BindingMode.TwoWay, propertyChanged: OnHasShadowPropertyChanged);

        public ReturnType ReturnType
        {
            get => (ReturnType)GetValue(ReturnTypeProperty);
            set => SetValue(ReturnTypeProperty, value);
        }

        public View NextView
        {
            // Yields null when the stored value is absent or not a View.
            get => GetValue(NextViewProperty) as View ?? null;
            set => SetValue(NextViewProperty, value);
        }

        public ICommand OptionCommand
        {
            get => GetValue(OptionCommandProperty) as ICommand;
            set => SetValue(OptionCommandProperty, value);
        }

        public string OptionCommandImageSource
        {
            // Convert.ToString turns a null stored value into an empty string, so callers never
            // see null here.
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
            // Reports true only when IsPassword is also true; a stored true on its own is not
            // enough.
            get => IsPassword && Convert.ToBoolean(GetValue(IsOptionCommandAvailableProperty));
            set => SetValue(IsOptionCommandAvailableProperty, value);
        }

        /// <summary>
        /// Hides the inherited property but reads and writes the same IsEnabledProperty, so a
        /// change still reaches OnPropertyChanged under the name "IsEnabled" and is forwarded to
        /// TxtEntry.
        /// </summary>
        public new bool IsEnabled
        {
            get => Convert.ToBoolean(GetValue(IsEnabledProperty));
            set => SetValue(IsEnabledProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public bool HasShadow
        {
            get => (bool)GetValue(HasShadowProperty);
            set => SetValue(HasShadowProperty, value);
        }

        static void OnErrorContentIsVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Both pattern checks must pass; a non-bool new value is ignored.
            if (bindable is NoPlaceholderSquaredEntryControl control &&
                newValue is bool isValid)
                if (isValid)
                    control.Resources["FrameEntryStyle"] = control.Resources["ErrorFrameEntryStyle"];
        }
        #endregion
        #region Constructor
        public NoPlaceholderSquaredEntryControl()
        {
            InitializeComponent();
            // Sets the baseline style before anything else, since the frame's style resource is
            // read from this key and the XAML may not set it.
            Resources["FrameEntryStyle"] = Resources["NormalFrameEntryStyle"];
            // Syncs TxtEntry with the initial IsEnabled value and dims to 0.50 when disabled,
            // while later changes go through SetEnabledState, which uses 0.55.
            SetIsEnabled();
        }

        /// <summary>
        /// Waits 100 ms and then calls Focus, which waits another 100 ms of its own, so a tap
        /// reaches TxtEntry after roughly 200 ms.
        /// </summary>
        private void NoPlaceholderSquaredEntryControl_Tapped(object sender, EventArgs e) => Device.BeginInvokeOnMainThread(async () =>
        {
            //Delay to avoid the focus problem.
            await System.Threading.Tasks.Task.Delay(100);

            this.Focus();
        });

        #endregion
        #region Overriden Methods
        protected override void OnBindingContextChanged()
        {
            OnEntryTextChanged(TxtEntry, EventArgs.Empty);
            base.OnBindingContextChanged();
        }

        private void OnEntryTextChanged(object sender, EventArgs e)
        {
            // Filtering runs only for real text-change args, when the entry's current text passes
            // HasValue, and only in amount mode.
            if (e is TextChangedEventArgs args &&
                TxtEntry.Text.HasValue() &&
                IsAmount)
            {
                try
                {
                    // Parsing follows the current culture. Example: old "12.34", new "12.345"
                    // parses, splits into "12" and "345", length 3 is over 2, so "12.34" is
                    // restored. New "12a" fails to parse and is reverted too.
                    if (float.TryParse(args.NewTextValue, out float converted))
                    {
                        if (args.NewTextValue.HasValue() && args.NewTextValue.Contains("."))
                        {
                            // Contains(".") guarantees at least two parts, so index 1 exists.
                            var separator = args.NewTextValue.Split('.');
                            var decimalLength = separator[1].Length;
                            if (decimalLength > 2)
                                TxtEntry.Text = args.OldTextValue;
                        }
                    }
                    else
                    {
                        // Assigning the old text raises another text change carrying the previous
                        // value, which then passes these checks.
                        TxtEntry.Text = args.OldTextValue;
                    }
                }
                catch
                {
                    // Any exception while checking also restores the previous text rather than
                    // propagating.
                    TxtEntry.Text = args.OldTextValue;
                }


            }
        }

        private static void OnTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is NoPlaceholderSquaredEntryControl control)
                control.TxtEntry.TextColor = (Color)newValue;
        }
        private static void OnHasShadowPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {

            if (bindable is NoPlaceholderSquaredEntryControl control &&
                newValue is bool hasShadow)
            {
                if (!hasShadow)
                    control.EntryFrame.Shadow.Opacity = 0f;
                else
                    control.EntryFrame.Shadow.Opacity = 1f;
            }
        }
        /// <summary>
        /// Base runs first so bound listeners see the change before it is forwarded; each name
        /// matches only one case, hence the early returns.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(IsEnabled))
            {
                SetEnabledState(IsEnabled);
                return;
            }

            if (propertyName == nameof(ReturnType))
            {
                TxtEntry.ReturnType = ReturnType;
                return;
            }

            if (propertyName == nameof(NextView))
                TxtEntry.NextView = NextView;
        }

        #endregion
        #region Methods and Event handlers
        private void SetEnabledState(bool enabled)
        {
            TxtEntry.IsEnabled = enabled;
            // Opacity follows what TxtEntry actually holds after the assignment: 1 when enabled,
            // 0.55 when disabled.
            base.Opacity = TxtEntry.IsEnabled ? 1 : .55;
        }

        private void SetIsEnabled()
        {
            TxtEntry.IsEnabled = IsEnabled;
            base.Opacity = TxtEntry.IsEnabled ? 1 : .50;
        }

        /// <summary>
        /// The focus attempt is queued with a delay, so the returned value is TxtEntry.IsFocused as
        /// it stands now, before this call's attempt runs.
        /// </summary>
        public bool Focus()
        {
            //Delay to avoid the focus problem.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await System.Threading.Tasks.Task.Delay(100);

                // The focused style is applied only if TxtEntry accepts focus; otherwise the
                // current style stays.
                if (TxtEntry.Focus())
                    Resources["FrameEntryStyle"] = Resources["FocusedFrameEntryStyle"];
            });
            return TxtEntry.IsFocused;
        }

        /// <summary>
        /// Resetting to the normal style also clears an error style set through
        /// ErrorContentIsVisible.
        /// </summary>
        public void UnFocus(object sender, EventArgs e)
        {
            EntryUnFocus?.Invoke(sender, e);
            Resources["FrameEntryStyle"] = Resources["NormalFrameEntryStyle"];
            // Formatting applies only in amount mode and only when the text parses as a decimal;
            // unparsable or empty text is left as typed.
            if (IsAmount &&
                decimal.TryParse(TxtEntry.Text, out decimal amount))
            {
                    // Pads or rounds to two decimals, e.g. "5" becomes "5.00" and "5.5" becomes
                    // "5.50".
                    TxtEntry.Text = $"{amount:0.00}";
            }
        }
        #endregion
    }
}
