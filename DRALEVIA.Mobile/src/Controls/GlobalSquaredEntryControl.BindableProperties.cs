/*
 * Declares the bindable properties of an entry control so that XAML and view models can bind to
 * its text, placeholder, keyboard, error display, option command and colours. Each property stores
 * its value in the control's bindable-property store and is reached through the matching CLR
 * property name given by nameof. Five of them register static change callbacks, which run only
 * when a stored value actually changes, not when the default is first applied.
 */
using Prism.Events;
using System.Windows.Input;
using DRALEVIA.Mobile.Core.Helpers;
using DRALEVIA.Mobile.Core.Helpers.Locale;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    public partial class GlobalSquaredEntryControl : ContentView, IFocusableEntry
    {
        #region Bindable Properties

        /// <summary>
        /// Defaults to ReturnType.Default. Like most properties here, it is TwoWay, so a value set
        /// on the control is pushed back to the bound source.
        /// </summary>
        public static readonly BindableProperty ReturnTypeProperty =
           BindableProperty.Create(nameof(ReturnType), typeof(ReturnType), typeof(GlobalSquaredEntryControl), ReturnType.Default, BindingMode.TwoWay);

        /// <summary>
        /// Defaults to null, so no view is referenced unless one is bound or assigned.
        /// </summary>
        public static readonly BindableProperty NextViewProperty =
            BindableProperty.Create(nameof(NextView), typeof(View), typeof(GlobalSquaredEntryControl), null, BindingMode.TwoWay);

        /// <summary>
        /// Gives no binding mode, so bindings default to OneWay; null until a command is bound.
        /// </summary>
        public static readonly BindableProperty OptionCommandProperty =
            BindableProperty.Create(nameof(OptionCommand), typeof(ICommand), typeof(GlobalSquaredEntryControl), null);

        public static readonly BindableProperty OptionCommandImageSourceProperty =
            BindableProperty.Create(nameof(OptionCommandImageSource), typeof(string), typeof(GlobalSquaredEntryControl), string.Empty, BindingMode.TwoWay);

        /// <summary>
        /// Gives no mode, so this and IsTextEntered bind OneWay by default and start as false.
        /// </summary>
        public static readonly BindableProperty IsAmountProperty =
           BindableProperty.Create(nameof(IsAmount), typeof(bool), typeof(GlobalSquaredEntryControl), false);

        public static readonly BindableProperty IsTextEnteredProperty =
           BindableProperty.Create(nameof(IsTextEntered), typeof(bool), typeof(GlobalSquaredEntryControl), false);

        /// <summary>
        /// Starts as KeyboardFlags.All, while KeyboardType below starts as Keyboard.Default.
        /// </summary>
        public static readonly BindableProperty KeyboardFlagsProperty =
          BindableProperty.Create(nameof(KeyboardFlags), typeof(KeyboardFlags), typeof(GlobalSquaredEntryControl), KeyboardFlags.All);

        public static readonly BindableProperty KeyboardTypeProperty =
          BindableProperty.Create(nameof(KeyboardType), typeof(Keyboard), typeof(GlobalSquaredEntryControl), Keyboard.Default);

        public static readonly BindableProperty PlaceHolderTextProperty =
           BindableProperty.Create(nameof(PlaceHolderText), typeof(string), typeof(GlobalSquaredEntryControl), string.Empty, BindingMode.TwoWay);

        /// <summary>
        /// TwoWay by default, so text typed into the control flows back to the bound source even
        /// when the binding sets no Mode.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(GlobalSquaredEntryControl), string.Empty, BindingMode.TwoWay);

        /// <summary>
        /// Unlike the visibility flags around it, the error message binds OneWay by default and
        /// starts empty.
        /// </summary>
        public static readonly BindableProperty ErrorTextProperty =
            BindableProperty.Create(nameof(ErrorText), typeof(string), typeof(GlobalSquaredEntryControl), string.Empty);

        public static readonly BindableProperty ErrorFrameIsVisibleProperty =
            BindableProperty.Create(nameof(ErrorFrameIsVisible), typeof(bool), typeof(GlobalSquaredEntryControl), false, BindingMode.TwoWay);

        /// <summary>
        /// Passes null for validation and OnErrorContentIsVisibleChanged positionally as the change
        /// callback. For example, setting true over false invokes it, but setting false again over
        /// false does not.
        /// </summary>
        public static readonly BindableProperty ErrorContentIsVisibleProperty =
            BindableProperty.Create(nameof(ErrorContentIsVisible), typeof(bool), typeof(GlobalSquaredEntryControl), false, BindingMode.TwoWay, null, OnErrorContentIsVisibleChanged);

        public static readonly BindableProperty IsPasswordProperty =
           BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(GlobalSquaredEntryControl), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsOptionCommandAvailableProperty =
           BindableProperty.Create(nameof(IsOptionCommandAvailable), typeof(bool), typeof(GlobalSquaredEntryControl), false, BindingMode.TwoWay);

        /// <summary>
        /// One of only two boolean properties here that default to true, together with HasShadow.
        /// </summary>
        public static readonly BindableProperty HideLabelWhenEmptyProperty =
           BindableProperty.Create(nameof(HideLabelWhenEmpty), typeof(bool), typeof(GlobalSquaredEntryControl), true, BindingMode.TwoWay);

        public static readonly BindableProperty IsEntryModeVisibleProperty =
          BindableProperty.Create(nameof(IsEntryModeVisible), typeof(bool), typeof(GlobalSquaredEntryControl), false, BindingMode.TwoWay);

        /// <summary>
        /// Uses a fixed hex colour as its default, and the callback is passed by name. The callback
        /// does not run for the default itself, only when a different colour is later set or bound.
        /// </summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(GlobalSquaredEntryControl), Color.FromHex("#1C464E"), BindingMode.TwoWay, propertyChanged: OnTextColorPropertyChanged);

        public static readonly BindableProperty PlaceHolderTextColorProperty =
            BindableProperty.Create(nameof(PlaceHolderTextColor), typeof(Color), typeof(GlobalSquaredEntryControl), Color.FromHex("#919191"), BindingMode.TwoWay, propertyChanged: OnPlaceHolderTextColorPropertyChanged);

        /// <summary>
        /// Defaults to true. Setting false invokes OnHasShadowPropertyChanged, and setting true
        /// again invokes it once more.
        /// </summary>
        public static readonly BindableProperty HasShadowProperty =
            BindableProperty.Create(nameof(HasShadow), typeof(bool), typeof(GlobalSquaredEntryControl), true, BindingMode.TwoWay, propertyChanged: OnHasShadowPropertyChanged);

        /// <summary>
        /// Uses a separate default hex colour from TextColor, with its own change callback.
        /// </summary>
        public static readonly BindableProperty TopTextColorProperty =
            BindableProperty.Create(nameof(TopTextColor), typeof(Color), typeof(GlobalSquaredEntryControl), Color.FromHex("#607B7B"), BindingMode.TwoWay, propertyChanged: OnTopTextColorPropertyChanged);
        #endregion
    }
}
