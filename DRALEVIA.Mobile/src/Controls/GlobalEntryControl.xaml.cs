/*
 * A Xamarin.Forms content view that wraps one inner entry (TxtEntry) in a frame with placeholder
 * labels, and exposes the entry's settings as bindable properties. Changes reach the inner views
 * by two routes: static propertyChanged callbacks handle the colors and the shadow, and the
 * OnPropertyChanged override handles IsEnabled, Text, ReturnType and NextView. Text edits pass
 * through OnEntryTextChanged; when IsAmount is set, it restores the previous text if the new input
 * does not parse as a number or has more than two decimal places. IsEntryModeVisible tracks
 * editing mode: tapping the control or calling Focus turns it on before focusing TxtEntry, and
 * UnFocus and Text changes set it from whether Text has a value.
 */
using System;
using System.Windows.Input;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.ViewModels.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GlobalEntryControl : ContentView, IFocusableEntry
    {
        /// <summary>
        /// InitializeComponent must run first because SetIsEnabled reads TxtEntry, which exists
        /// only after the XAML has loaded.
        /// </summary>
        public GlobalEntryControl()
        {
            InitializeComponent();
            // Applies the starting enabled state at once, because OnPropertyChanged reacts only
            // when IsEnabled changes later.
            SetIsEnabled();
        }

        #region Bindable Properties

        /// <summary>
        /// Has no callback of its own; OnPropertyChanged copies each new value to
        /// TxtEntry.ReturnType.
        /// </summary>
        public static readonly BindableProperty ReturnTypeProperty = BindableProperty.Create(nameof(ReturnType),
            typeof(ReturnType),
            typeof(GlobalEntryControl), ReturnType.Default,
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// OnPropertyChanged forwards each new value to TxtEntry.NextView.
        /// </summary>
        public static readonly BindableProperty NextViewProperty = BindableProperty.Create(nameof(NextView),
            typeof(View),
            typeof(GlobalEntryControl), null,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty OptionCommandProperty = BindableProperty.Create(nameof(OptionCommand),
            typeof(ICommand),
            typeof(GlobalEntryControl),
            null, BindingMode.TwoWay);
        public static readonly BindableProperty OptionCommandImageSourceProperty = BindableProperty.Create(nameof(OptionCommandImageSource),
            typeof(string),
            typeof(GlobalEntryControl),
            string.Empty,
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// When true, OnEntryTextChanged treats the text as an amount and limits it to a number
        /// that parses, with at most two decimal places.
        /// </summary>
        public static readonly BindableProperty IsAmountProperty = BindableProperty.Create(nameof(IsAmount),
            typeof(bool),
            typeof(GlobalEntryControl),
            false, BindingMode.TwoWay);

        public static readonly BindableProperty IsTextEnteredProperty = BindableProperty.Create(nameof(IsTextEntered),
            typeof(bool),
            typeof(GlobalEntryControl),
            false, BindingMode.TwoWay);

        public static readonly BindableProperty KeyboardFlagsProperty = BindableProperty.Create(nameof(KeyboardFlags),
            typeof(KeyboardFlags),
            typeof(GlobalEntryControl), KeyboardFlags.All,
            defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty KeyboardTypeProperty = BindableProperty.Create(nameof(KeyboardType),
            typeof(Keyboard),
            typeof(GlobalEntryControl), Keyboard.Default,
            defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty PlaceHolderTextProperty = BindableProperty.Create(
            nameof(PlaceHolderText), typeof(string), typeof(GlobalEntryControl), string.Empty, BindingMode.OneWay);

        /// <summary>
        /// Binds two-way so that edits flow back to the source; each change also sets
        /// IsEntryModeVisible through OnPropertyChanged.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text),
            typeof(string),
            typeof(GlobalEntryControl),
            string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty ErrorTextProperty = BindableProperty.Create(nameof(ErrorText),
            typeof(string),
            typeof(GlobalEntryControl),
            string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty ErrorFrameIsVisibleProperty =
            BindableProperty.Create(nameof(ErrorFrameIsVisible), typeof(bool), typeof(GlobalEntryControl), false, defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty ErrorContentIsVisibleProperty =
            BindableProperty.Create(nameof(ErrorContentIsVisible), typeof(bool), typeof(GlobalEntryControl), false, defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty IsPasswordProperty =
            BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(GlobalEntryControl), false, BindingMode.OneWay);

        /// <summary>
        /// The IsOptionCommandAvailable wrapper reports this as true only when IsPassword is also
        /// true.
        /// </summary>
        public static readonly BindableProperty IsOptionCommandAvailableProperty =
            BindableProperty.Create(nameof(IsOptionCommandAvailable), typeof(bool), typeof(GlobalEntryControl), false, BindingMode.OneWay);

        /// <summary>
        /// Read in OnEntryTextChanged; when false, the entry's placeholder color is made
        /// transparent.
        /// </summary>
        public static readonly BindableProperty HideLabelWhenEmptyProperty =
            BindableProperty.Create(nameof(HideLabelWhenEmpty), typeof(bool), typeof(GlobalEntryControl), true, BindingMode.OneWay);

        /// <summary>
        /// Tapping and Focus set this to true, and UnFocus and Text changes set it from whether
        /// Text has a value.
        /// </summary>
        public static readonly BindableProperty IsEntryModeVisibleProperty =
           BindableProperty.Create(nameof(IsEntryModeVisible), typeof(bool), typeof(GlobalEntryControl), false, BindingMode.OneWay);

        /// <summary>
        /// This property and the next three push their values to the inner views from callbacks.
        /// Xamarin.Forms does not call propertyChanged for a default value, so each default reaches
        /// the inner views only once a different value is assigned.
        /// </summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(GlobalEntryControl), Color.FromHex("#1C464E"), BindingMode.OneWay, propertyChanged: OnTextColorPropertyChanged);

        public static readonly BindableProperty PlaceHolderTextColorProperty =
            BindableProperty.Create(nameof(PlaceHolderTextColor), typeof(Color), typeof(GlobalEntryControl), Color.FromHex("#919191"), BindingMode.OneWay, propertyChanged: OnPlaceHolderTextColorPropertyChanged);
        public static readonly BindableProperty HasShadowProperty =
            BindableProperty.Create(nameof(HasShadow), typeof(bool), typeof(GlobalEntryControl), true, BindingMode.OneWay, propertyChanged: OnHasShadowPropertyChanged);

        /// <summary>
        /// A single value colors both placeholder labels; see OnTopTextColorPropertyChanged.
        /// </summary>
        public static readonly BindableProperty TopTextColorProperty =
            BindableProperty.Create(nameof(TopTextColor), typeof(Color), typeof(GlobalEntryControl), Color.FromHex("#607B7B"), BindingMode.OneWay, propertyChanged: OnTopTextColorPropertyChanged);

        #endregion

        #region Properties

        public ReturnType ReturnType
        {
            get => (ReturnType)GetValue(ReturnTypeProperty);
            set => SetValue(ReturnTypeProperty, value);
        }

        /// <summary>
        ///  View to be used when "Next" button is triggered
        /// </summary>
        public View NextView
        {
            get
            {
                // A stored value that is not a View reads as null.
                if (GetValue(NextViewProperty) is View view)
                {
                    return view;
                }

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
            // Both flags must be true; while IsPassword is false, this reports false whatever
            // value was stored.
            get => IsPassword && Convert.ToBoolean(GetValue(IsOptionCommandAvailableProperty));
            set => SetValue(IsOptionCommandAvailableProperty, value);
        }


        /// <summary>
        /// Hides the inherited IsEnabled but reads and writes the same IsEnabledProperty, so
        /// changes still arrive in OnPropertyChanged under the name "IsEnabled".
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

        #region Events

        private static void OnEntryOptionsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is GlobalEntryControl entryControl && newValue != null)
            {
                if (newValue is ReturnType returnType)
                {
                    entryControl.TxtEntry.ReturnType = returnType;
                }
                else if (newValue is KeyboardFlags keyboardFlags)
                {
                    entryControl.TxtEntry.Keyboard = Keyboard.Create(keyboardFlags);
                }
            }
        }

        /// <summary>
        /// UnFocus raises this event and passes on its own sender and arguments unchanged.
        /// </summary>
        public event EventHandler EntryUnFocus;

        /// <summary>
        /// Runs the same sequence as Focus when the control itself is tapped.
        /// </summary>
        private void GlobalEntryControl_Tapped(object sender, EventArgs e)
        {
            // Queued on the main thread so the UI changes and the delay run there without blocking
            // the caller.
            Device.BeginInvokeOnMainThread(async () =>
            {
                IsEntryModeVisible = true;
                // Gives the layout 100 ms to apply the IsEntryModeVisible change before TxtEntry
                // is asked to take focus.
                await System.Threading.Tasks.Task.Delay(100);
                TxtEntry.Focus();
            });
        }

        protected override void OnBindingContextChanged()
        {
            // EventArgs.Empty is not a TextChangedEventArgs, so this call skips the amount check
            // and only reapplies the placeholder color rule after a new binding context arrives.
            OnEntryTextChanged(TxtEntry, EventArgs.Empty);
            base.OnBindingContextChanged();
        }

        private void OnEntryTextChanged(object sender, EventArgs e)
        {
            // Only real text-change events are validated; any other call reaches just the
            // placeholder step at the end.
            if (e is Xamarin.Forms.TextChangedEventArgs textChangedEvent)
            {
                // The check runs only for amount fields whose current text has a value according
                // to HasValue.
                if (TxtEntry.Text.HasValue() && IsAmount)
                {
                    try
                    {
                        // Input that fails float.TryParse, such as "12a", is replaced by the
                        // previous text in the else branch below.
                        if (float.TryParse(textChangedEvent.NewTextValue, out float value))
                        {
                            // Example: new text "12.345" splits into "12" and "345"; three decimal
                            // digits exceed two, so the old text, say "12.34", is put back.
                            if (textChangedEvent.NewTextValue.HasValue() && textChangedEvent.NewTextValue.Contains("."))
                            {
                                var decmalStr = textChangedEvent.NewTextValue.Split('.');
                                int decimalPlaces = decmalStr[1].Length;
                                if (decimalPlaces > 2)
                                {
                                    // Writing TxtEntry.Text raises this handler again, this time
                                    // with the restored text as the new value.
                                    TxtEntry.Text = textChangedEvent.OldTextValue;
                                }
                            }
                        }
                        else
                        {
                            TxtEntry.Text = textChangedEvent.OldTextValue;
                        }
                    }
                    catch
                    {
                        // An exception in the parsing or splitting also falls back to the previous
                        // text.
                        TxtEntry.Text = textChangedEvent.OldTextValue;
                    }
                }
            }
            // Keeps the current placeholder color when HideLabelWhenEmpty is true and sets it to
            // transparent otherwise. Once transparent, it stays that way until
            // PlaceHolderTextColor changes again.
            TxtEntry.PlaceholderColor = HideLabelWhenEmpty ? TxtEntry.PlaceholderColor : Color.Transparent;
        }

        private static void OnTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is GlobalEntryControl inputControl)
            {
                // newValue is cast directly, so the property must hold a Color.
                inputControl.TxtEntry.TextColor = (Color)newValue;
            }
        }

        private static void OnPlaceHolderTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is GlobalEntryControl inputControl)
            {
                // The transparency rule in OnEntryTextChanged can later override this color when
                // HideLabelWhenEmpty is false.
                inputControl.TxtEntry.PlaceholderColor = (Color)newValue;
            }
        }
        private static void OnHasShadowPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is GlobalEntryControl inputControl)
            {
                // The shadow belongs to the surrounding EntryFrame, not to TxtEntry.
                inputControl.EntryFrame.HasShadow = (bool)newValue;
            }
        }

        private static void OnTopTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is GlobalEntryControl inputControl)
            {
                // Both placeholder labels always receive the same top text color.
                inputControl.TxtEntryPlaceHolderLabel.TextColor = (Color)newValue;
                inputControl.TxtEntryPlaceHolderLabel2.TextColor = (Color)newValue;
            }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            // The base call comes first so that normal change notification for bindings runs
            // before the inner views are updated.
            base.OnPropertyChanged(propertyName);

            if (propertyName == "IsEnabled")
            {
                // A disabled state set through this path shows at 0.55 opacity.
                SetEnabledState(IsEnabled);
            }
            else if (propertyName == "Text")
            {
                // Editing mode stays on while there is text, so a filled field remains in entry
                // mode even without focus.
                IsEntryModeVisible = Text.HasValue();
            }
            else if (propertyName == "ReturnType")
            {
                TxtEntry.ReturnType = ReturnType;
            }
            else if (propertyName == "NextView")
            {
                TxtEntry.NextView = NextView;
            }
        }

        private void SetEnabledState(bool enabled)
        {
            TxtEntry.IsEnabled = enabled;
            // Opacity is derived from TxtEntry.IsEnabled after it is assigned: 1.00 when enabled
            // and 0.55 when disabled.
            this.Opacity = TxtEntry.IsEnabled ? 1.00 : 0.55;
        }

        private void SetIsEnabled()
        {
            TxtEntry.IsEnabled = IsEnabled;
            // At construction, a disabled control is drawn at 0.50 opacity and an enabled one at
            // 1.00.
            this.Opacity = TxtEntry.IsEnabled ? 1.00 : 0.50;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Serves focus requests from callers: it turns on entry mode, waits 100 ms and then
        /// focuses TxtEntry, all on the main thread.
        /// </summary>
        public bool Focus()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                IsEntryModeVisible = true;
                await System.Threading.Tasks.Task.Delay(100);
                TxtEntry.Focus();
            });
            // This value is read before the queued work has run, so it reflects focus at the
            // moment of the call, not the outcome of this request.
            return TxtEntry.IsFocused;
        }

        /// <summary>
        /// Has an event handler signature so it can be attached to an unfocus event. It raises
        /// EntryUnFocus first and then updates entry mode.
        /// </summary>
        public void UnFocus(object sender, EventArgs e)
        {
            EntryUnFocus?.Invoke(sender, e);
            // A field whose Text has a value stays in entry mode after losing focus; otherwise
            // entry mode is switched off.
            IsEntryModeVisible = Text.HasValue();
        }
        #endregion
    }
}
