/*
 * Declares the bindable properties of a XAML-compiled modal view, so a page can feed it text,
 * commands and visibility flags through bindings; the constructor builds the XAML layout. The
 * string properties default to an empty string and the bool visibility flags default to false, so
 * each section starts blank and hidden until a binding sets it. The command properties are typed
 * CustomDelegateCommand and default to null. Only FormattedLabelText registers a change callback,
 * OnEventNameChanged, which runs whenever that value changes.
 */
using DRALEVIA.Mobile.ViewModels.Events;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationModal : ContentView
    {
        /// <summary>
        /// TwoWay by default, so a value the control writes back reaches the bound source as well.
        /// The callback fires only when a new value differs from the old one, so the initial empty
        /// default does not trigger it.
        /// </summary>
        public static readonly BindableProperty FormattedLabelTextProperty = BindableProperty.Create(propertyName: nameof(FormattedLabelText),
            returnType: typeof(string),
            declaringType: typeof(NotificationModal),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: OnEventNameChanged);

        /// <summary>
        /// Title and the three header strings pass null as the callback, which is the same as
        /// registering none; they only store what is bound to them.
        /// </summary>
        public static readonly BindableProperty TitleTextProperty = BindableProperty.Create(propertyName: nameof(TitleText),
            returnType: typeof(string),
            declaringType: typeof(NotificationModal),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: null);

        public static readonly BindableProperty HeaderPrimaryTextProperty = BindableProperty.Create(propertyName: nameof(HeaderPrimaryText),
            returnType: typeof(string),
            declaringType: typeof(NotificationModal),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: null);

        public static readonly BindableProperty HeaderSecondaryTextProperty = BindableProperty.Create(propertyName: nameof(HeaderSecondaryText),
            returnType: typeof(string),
            declaringType: typeof(NotificationModal),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: null);

        public static readonly BindableProperty HeaderTertiaryTextProperty = BindableProperty.Create(propertyName: nameof(HeaderTertiaryText),
            returnType: typeof(string),
            declaringType: typeof(NotificationModal),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: null);

        /// <summary>
        /// Description and the button captions follow the same pattern: empty by default, TwoWay
        /// and no callback, so a binding that never supplies a value leaves the text empty rather
        /// than null.
        /// </summary>
        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(
            propertyName: nameof(Description),
            returnType: typeof(string),
            declaringType: typeof(NotificationModal),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty BtnHeaderTextProperty = BindableProperty.Create(
            propertyName: nameof(BtnHeaderText),
            returnType: typeof(string),
            declaringType: typeof(NotificationModal),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The header button command binds OneWay, so the control only reads it from the source.
        /// With the null default there is no command to run until the source provides one.
        /// </summary>
        public static readonly BindableProperty BtnHeaderCommandProperty = BindableProperty.Create(
            propertyName: nameof(BtnHeaderCommand),
            returnType: typeof(CustomDelegateCommand),
            declaringType: typeof(NotificationModal),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty BtnFooterTextProperty = BindableProperty.Create(
            propertyName: nameof(BtnFooterText),
            returnType: typeof(string),
            declaringType: typeof(NotificationModal),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The footer command mirrors the header command: OneWay from the source and null until
        /// bound.
        /// </summary>
        public static readonly BindableProperty BtnFooterCommandProperty = BindableProperty.Create(
            propertyName: nameof(BtnFooterCommand),
            returnType: typeof(CustomDelegateCommand),
            declaringType: typeof(NotificationModal),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Each visibility flag binds OneWay from the source and starts false, so the header,
        /// description, text and button areas stay hidden unless the binding context turns them on.
        /// No flag here depends on whether its matching text is empty; the source must set text and
        /// flag together.
        /// </summary>
        public static readonly BindableProperty HeaderStackIsVisibleProperty = BindableProperty.Create(propertyName: nameof(HeaderStackIsVisible),
         returnType: typeof(bool),
         declaringType: typeof(NotificationModal),
         defaultValue: false,
         defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty DescriptionStackIsVisibleProperty = BindableProperty.Create(propertyName: nameof(DescriptionStackIsVisible),
        returnType: typeof(bool),
        declaringType: typeof(NotificationModal),
        defaultValue: false,
        defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty TextIsVisibleProperty = BindableProperty.Create(propertyName: nameof(TextIsVisible),
        returnType: typeof(bool),
        declaringType: typeof(NotificationModal),
        defaultValue: false,
        defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty BtnHeaderIsVisibleProperty = BindableProperty.Create(propertyName: nameof(BtnHeaderIsVisible),
        returnType: typeof(bool),
        declaringType: typeof(NotificationModal),
        defaultValue: false,
        defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty BtnFooterIsVisibleProperty = BindableProperty.Create(propertyName: nameof(BtnFooterIsVisible),
        returnType: typeof(bool),
        declaringType: typeof(NotificationModal),
        defaultValue: false,
        defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Text and NickName repeat the TwoWay string pattern used for the captions.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            propertyName: nameof(Text),
            returnType: typeof(string),
            declaringType: typeof(NotificationModal),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty NickNameProperty = BindableProperty.Create(
            propertyName: nameof(NickName),
            returnType: typeof(string),
            declaringType: typeof(NotificationModal),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay);


        /// <summary>
        /// The payment fields (type, card number, account number, holder name and expiry date) are
        /// all plain strings bound TwoWay. This class does no formatting or validation of them, so
        /// the layout shows exactly what the source supplies.
        /// </summary>
        public static readonly BindableProperty PaymentTypeProperty = BindableProperty.Create(
            propertyName: nameof(PaymentType),
            returnType: typeof(string),
            declaringType: typeof(NotificationModal),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty CardNumberProperty = BindableProperty.Create(
            propertyName: nameof(CardNumber),
            returnType: typeof(string),
            declaringType: typeof(NotificationModal),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay);


        public static readonly BindableProperty AccountNumberProperty = BindableProperty.Create(
            propertyName: nameof(AccountNumber),
            returnType: typeof(string),
            declaringType: typeof(NotificationModal),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty HolderNameProperty = BindableProperty.Create(
            propertyName: nameof(HolderName),
            returnType: typeof(string),
            declaringType: typeof(NotificationModal),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay);


        public static readonly BindableProperty ExpiryDateProperty = BindableProperty.Create(
            propertyName: nameof(ExpiryDate),
            returnType: typeof(string),
            declaringType: typeof(NotificationModal),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The four payment layout flags are independent bools that default to false. Nothing here
        /// keeps the card, bank and payment layouts from being visible at the same time, so the
        /// binding context must keep them consistent.
        /// </summary>
        public static readonly BindableProperty PaymentAutoPayOptionsLayoutIsVisibleProperty = BindableProperty.Create(propertyName: nameof(PaymentAutoPayOptionsLayoutIsVisible),
        returnType: typeof(bool),
        declaringType: typeof(NotificationModal),
        defaultValue: false,
        defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty CardDetailsLayoutIsVisibleProperty = BindableProperty.Create(propertyName: nameof(CardDetailsLayoutIsVisible),
        returnType: typeof(bool),
        declaringType: typeof(NotificationModal),
        defaultValue: false,
        defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty BankDetailsLayoutIsVisibleProperty = BindableProperty.Create(propertyName: nameof(BankDetailsLayoutIsVisible),
       returnType: typeof(bool),
       declaringType: typeof(NotificationModal),
       defaultValue: false,
       defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty PaymentDetailsLayoutIsVisibleProperty = BindableProperty.Create(propertyName: nameof(PaymentDetailsLayoutIsVisible),
       returnType: typeof(bool),
       declaringType: typeof(NotificationModal),
       defaultValue: false,
       defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// ViewManagePaymentCommand and GoToAutoPayCommand bind TwoWay, unlike the other commands,
        /// so a command assigned on the control side is pushed back to the source as well.
        /// </summary>
        public static readonly BindableProperty ViewManagePaymentCommandProperty = BindableProperty.Create(
            propertyName: nameof(ViewManagePaymentCommand),
            returnType: typeof(CustomDelegateCommand),
            declaringType: typeof(NotificationModal),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty GoToAutoPayCommandProperty = BindableProperty.Create(
            propertyName: nameof(GoToAutoPayCommand),
            returnType: typeof(CustomDelegateCommand),
            declaringType: typeof(NotificationModal),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);


        /// <summary>
        /// MakePaymentCommand binds OneWay like the header and footer commands, so it flows only
        /// from the source to the control.
        /// </summary>
        public static readonly BindableProperty MakePaymentCommandProperty = BindableProperty.Create(
            propertyName: nameof(MakePaymentCommand),
            returnType: typeof(CustomDelegateCommand),
            declaringType: typeof(NotificationModal),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public NotificationModal()
        {
            // Loads the compiled XAML and creates the child elements; anything that touches those
            // children must come after this call.
            InitializeComponent();
        }
    }
}
