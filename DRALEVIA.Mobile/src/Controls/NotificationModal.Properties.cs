/*
 * Gives NotificationModal its public bindable properties. These are strings for the title, three
 * header lines, description, button captions and payment details, commands for the header, footer
 * and payment buttons, and bool flags for the stacks and layouts. Each property only reads and
 * writes its BindableProperty through GetValue and SetValue, so XAML bindings and code share one
 * stored value, and a changed value raises PropertyChanged. One static handler turns a new string
 * into formatted text on txtHeaderPrimary, and it does nothing while that label has not been
 * built.
 */
using DRALEVIA.Mobile.ViewModels.Events;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    public partial class NotificationModal
    {
        public string FormattedLabelText
        {
            get => (string)GetValue(FormattedLabelTextProperty);
            set => SetValue(FormattedLabelTextProperty, value);
        }

        public string TitleText
        {
            get => (string)GetValue(TitleTextProperty);
            set => SetValue(TitleTextProperty, value);
        }

        public string HeaderPrimaryText
        {
            get => (string)GetValue(HeaderPrimaryTextProperty);
            set => SetValue(HeaderPrimaryTextProperty, value);
        }

        public string HeaderSecondaryText
        {
            get => (string)GetValue(HeaderSecondaryTextProperty);
            set => SetValue(HeaderSecondaryTextProperty, value);
        }

        public string HeaderTertiaryText
        {
            get => (string)GetValue(HeaderTertiaryTextProperty);
            set => SetValue(HeaderTertiaryTextProperty, value);
        }

        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        public string BtnHeaderText
        {
            get => (string)GetValue(BtnHeaderTextProperty);
            set => SetValue(BtnHeaderTextProperty, value);
        }

        /// <summary>
        /// The getter casts to the app's CustomDelegateCommand, so reading it fails for a stored
        /// command of any other type.
        /// </summary>
        public CustomDelegateCommand BtnHeaderCommand
        {
            get => (CustomDelegateCommand)GetValue(BtnHeaderCommandProperty);
            set => SetValue(BtnHeaderCommandProperty, value);
        }

        public string BtnFooterText
        {
            get => (string)GetValue(BtnFooterTextProperty);
            set => SetValue(BtnFooterTextProperty, value);
        }

        public CustomDelegateCommand BtnFooterCommand
        {
            get => (CustomDelegateCommand)GetValue(BtnFooterCommandProperty);
            set => SetValue(BtnFooterCommandProperty, value);
        }

        /// <summary>
        /// The (bool) casts in these getters unbox the stored value, so each flag's stored value
        /// must be a bool and never null, or the getter throws.
        /// </summary>
        public bool HeaderStackIsVisible
        {
            get => (bool)GetValue(HeaderStackIsVisibleProperty);
            set => SetValue(HeaderStackIsVisibleProperty, value);
        }

        public bool DescriptionStackIsVisible
        {
            get => (bool)GetValue(DescriptionStackIsVisibleProperty);
            set => SetValue(DescriptionStackIsVisibleProperty, value);
        }

        public bool TextIsVisible
        {
            get => (bool)GetValue(TextIsVisibleProperty);
            set => SetValue(TextIsVisibleProperty, value);
        }

        public bool BtnHeaderIsVisible
        {
            get => (bool)GetValue(BtnHeaderIsVisibleProperty);
            set => SetValue(BtnHeaderIsVisibleProperty, value);
        }

        public bool BtnFooterIsVisible
        {
            get => (bool)GetValue(BtnFooterIsVisibleProperty);
            set => SetValue(BtnFooterIsVisibleProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// The payment details are kept as plain strings, so the nickname, card number, account
        /// number and expiry date are shown as given, with no formatting or masking in this class.
        /// </summary>
        public string NickName
        {
            get => (string)GetValue(NickNameProperty);
            set => SetValue(NickNameProperty, value);
        }

        public string PaymentType
        {
            get => (string)GetValue(PaymentTypeProperty);
            set => SetValue(PaymentTypeProperty, value);
        }

        public string CardNumber
        {
            get => (string)GetValue(CardNumberProperty);
            set => SetValue(CardNumberProperty, value);
        }

        public string AccountNumber
        {
            get => (string)GetValue(AccountNumberProperty);
            set => SetValue(AccountNumberProperty, value);
        }

        public string HolderName
        {
            get => (string)GetValue(HolderNameProperty);
            set => SetValue(HolderNameProperty, value);
        }

        public string ExpiryDate
        {
            get => (string)GetValue(ExpiryDateProperty);
            set => SetValue(ExpiryDateProperty, value);
        }

        /// <summary>
        /// These are four independent flags for the auto-pay options, card, bank and payment
        /// details layouts. Nothing here keeps them exclusive, so the caller decides which of them
        /// show together.
        /// </summary>
        public bool PaymentAutoPayOptionsLayoutIsVisible
        {
            get => (bool)GetValue(PaymentAutoPayOptionsLayoutIsVisibleProperty);
            set => SetValue(PaymentAutoPayOptionsLayoutIsVisibleProperty, value);
        }

        public bool CardDetailsLayoutIsVisible
        {
            get => (bool)GetValue(CardDetailsLayoutIsVisibleProperty);
            set => SetValue(CardDetailsLayoutIsVisibleProperty, value);
        }

        public bool BankDetailsLayoutIsVisible
        {
            get => (bool)GetValue(BankDetailsLayoutIsVisibleProperty);
            set => SetValue(BankDetailsLayoutIsVisibleProperty, value);
        }

        public bool PaymentDetailsLayoutIsVisible
        {
            get => (bool)GetValue(PaymentDetailsLayoutIsVisibleProperty);
            set => SetValue(PaymentDetailsLayoutIsVisibleProperty, value);
        }

        /// <summary>
        /// Commands for managing payments, going to auto pay and making a payment. They are read
        /// with the same CustomDelegateCommand cast as the button commands above.
        /// </summary>
        public CustomDelegateCommand ViewManagePaymentCommand
        {
            get => (CustomDelegateCommand)GetValue(ViewManagePaymentCommandProperty);
            set => SetValue(ViewManagePaymentCommandProperty, value);
        }

        public CustomDelegateCommand GoToAutoPayCommand
        {
            get => (CustomDelegateCommand)GetValue(GoToAutoPayCommandProperty);
            set => SetValue(GoToAutoPayCommandProperty, value);
        }

        public CustomDelegateCommand MakePaymentCommand
        {
            get => (CustomDelegateCommand)GetValue(MakePaymentCommandProperty);
            set => SetValue(MakePaymentCommandProperty, value);
        }

        /// <summary>
        /// Puts a new FormattedLabelText into the primary header label as formatted text (which
        /// then shows instead of HeaderPrimaryText); an empty one lets HeaderPrimaryText show.
        /// </summary>
        private static void OnEventNameChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var modal = (NotificationModal)bindable;
            // txtHeaderPrimary is null until the modal's elements exist, so a value set before
            // then is skipped, and this handler never reapplies it later.
            if (modal.txtHeaderPrimary != null)
            {
                // The "as" cast gives null for a value that is not a string, and null clears the
                // label just as empty text does.
                var text = newValue as string;
                // Null or empty text sets FormattedText to null. Any other text goes through the
                // string's explicit conversion to FormattedString.
                modal.txtHeaderPrimary.FormattedText = string.IsNullOrEmpty(text) ? null : (FormattedString)text;
            }
        }
    }
}
