/*
 * Registers the bindable properties of a partial entry control that implements IFocusableEntry, so
 * XAML and view models can bind to it. Each static field passes BindableProperty.Create a name,
 * value type, owning type and default, and some also pass a binding mode or a change callback.
 * Where no mode is given, Xamarin.Forms uses one-way binding. The colour, shadow and error-content
 * fields name callbacks that Xamarin.Forms calls after the stored value changes, so the control
 * can update its inner views.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    public partial class GlobalEntryWithImageControl : ContentView, IFocusableEntry
    {
        /// <summary>
        /// Starts at ReturnType.Default, so unless a page sets it, the keyboard return key keeps
        /// the platform's default look.
        /// </summary>
        public static readonly BindableProperty ReturnTypeProperty = BindableProperty.Create(nameof(ReturnType),
          typeof(ReturnType), typeof(GlobalEntryWithImageControl), ReturnType.Default);

        /// <summary>
        /// Defaults to null, which means no target view is linked for focus to move to.
        /// </summary>
        public static readonly BindableProperty NextViewProperty = BindableProperty.Create(nameof(NextView),
            typeof(View), typeof(GlobalEntryWithImageControl), default(View));

        /// <summary>
        /// Binds two-way, so a command the control sets is written back to the bound source.
        /// </summary>
        public static readonly BindableProperty OptionCommandProperty = BindableProperty.Create(nameof(OptionCommand), typeof(ICommand),
            typeof(GlobalEntryWithImageControl), default(ICommand), BindingMode.TwoWay);

        /// <summary>
        /// Holds the image as a string, not an ImageSource, and starts empty.
        /// </summary>
        public static readonly BindableProperty OptionCommandImageSourceProperty = BindableProperty.Create(nameof(OptionCommandImageSource),
            typeof(string), typeof(GlobalEntryWithImageControl), string.Empty);

        /// <summary>
        /// IsAmount, IsTextEntered and both keyboard properties bind two-way, so changes made
        /// inside the control reach the view model.
        /// </summary>
        public static readonly BindableProperty IsAmountProperty = BindableProperty.Create(nameof(IsAmount),
            typeof(bool), typeof(GlobalEntryWithImageControl), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsTextEnteredProperty = BindableProperty.Create(nameof(IsTextEntered),
            typeof(bool), typeof(GlobalEntryWithImageControl), false, BindingMode.TwoWay);

        /// <summary>
        /// Starts as KeyboardFlags.All, so every keyboard flag is on unless a binding narrows them.
        /// </summary>
        public static readonly BindableProperty KeyboardFlagsProperty = BindableProperty.Create(nameof(KeyboardFlags),
            typeof(KeyboardFlags), typeof(GlobalEntryWithImageControl), KeyboardFlags.All, BindingMode.TwoWay);

        public static readonly BindableProperty KeyboardTypeProperty = BindableProperty.Create(nameof(KeyboardType),
            typeof(Keyboard), typeof(GlobalEntryWithImageControl), Keyboard.Default, BindingMode.TwoWay);

        public static readonly BindableProperty PlaceHolderTextProperty = BindableProperty.Create(nameof(PlaceHolderText),
            typeof(string), typeof(GlobalEntryWithImageControl), string.Empty);

        /// <summary>
        /// Binds two-way and starts as an empty string, so a new control reports empty text rather
        /// than null.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text),
            typeof(string), typeof(GlobalEntryWithImageControl), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty ErrorTextProperty = BindableProperty.Create(nameof(ErrorText),
            typeof(string), typeof(GlobalEntryWithImageControl), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty ErrorFrameIsVisibleProperty = BindableProperty.Create(nameof(ErrorFrameIsVisible),
            typeof(bool), typeof(GlobalEntryWithImageControl), false);

        /// <summary>
        /// Only this error flag has a change callback; ErrorFrameIsVisible is stored with no
        /// callback.
        /// </summary>
        public static readonly BindableProperty ErrorContentIsVisibleProperty = BindableProperty.Create(nameof(ErrorContentIsVisible),
            typeof(bool), typeof(GlobalEntryWithImageControl), false,
            propertyChanged: OnErrorContentIsVisibleChanged);

        public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create(nameof(IsPassword),
                typeof(bool), typeof(GlobalEntryWithImageControl), false);

        public static readonly BindableProperty IsOptionCommandAvailableProperty = BindableProperty.Create(nameof(IsOptionCommandAvailable),
                typeof(bool), typeof(GlobalEntryWithImageControl), false);

        /// <summary>
        /// Defaults to true, unlike IsOptionCommandAvailable, so editing is on unless a page turns
        /// it off.
        /// </summary>
        public static readonly BindableProperty IsEditCommandAvailableProperty = BindableProperty.Create(nameof(IsEditCommandAvailable),
                typeof(bool), typeof(GlobalEntryWithImageControl), true);

        /// <summary>
        /// Defaults to true, so the label is hidden while the entry is empty unless a page sets
        /// this to false.
        /// </summary>
        public static readonly BindableProperty HideLabelWhenEmptyProperty = BindableProperty.Create(nameof(HideLabelWhenEmpty),
                typeof(bool), typeof(GlobalEntryWithImageControl), true);

        public static readonly BindableProperty IsEntryModeVisibleProperty = BindableProperty.Create(nameof(IsEntryModeVisible),
                typeof(bool), typeof(GlobalEntryWithImageControl), false);

        /// <summary>
        /// Color.FromHex runs once when the type is initialised, and every instance shares that
        /// default until its own value is set.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor),
            typeof(Color), typeof(GlobalEntryWithImageControl), Color.FromHex("#1C464E"),
            propertyChanged: OnTextColorPropertyChanged);

        public static readonly BindableProperty PlaceHolderTextColorProperty = BindableProperty.Create(nameof(PlaceHolderTextColor),
            typeof(Color), typeof(GlobalEntryWithImageControl), Color.FromHex("#919191"),
            propertyChanged: OnPlaceHolderTextColorPropertyChanged);

        /// <summary>
        /// Defaults to true, and its callback runs when a page or binding changes it.
        /// </summary>
        public static readonly BindableProperty HasShadowProperty = BindableProperty.Create(nameof(HasShadow),
                typeof(bool), typeof(GlobalEntryWithImageControl), true,
                propertyChanged: OnHasShadowPropertyChanged);

        /// <summary>
        /// Like the other colour properties, it has a hex default and a change callback.
        /// </summary>
        public static readonly BindableProperty TopTextColorProperty = BindableProperty.Create(nameof(TopTextColor),
           typeof(Color), typeof(GlobalEntryWithImageControl), Color.FromHex("#607B7B"),
           propertyChanged: OnTopTextColorPropertyChanged);
    }
}
