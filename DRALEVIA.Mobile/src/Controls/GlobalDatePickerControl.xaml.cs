/*
 * Lets a user pick a payment date on a modal page and exposes the choice as text. A tap builds a
 * PaymentDateSelectorPage seeded with the bound DueDate, the bound LastDate and today's date. The
 * control listens for the page's SelectedDateChanged event and shows the page modally unless
 * LastDate has already passed. Each change on that page is written back as formatted text to
 * SelectedDate, which binds two-way by default so a bound view model receives it.
 */
namespace DRALEVIA.Mobile.Controls
{
    using Rg.Plugins.Popup.Extensions;
    using System;
    using DRALEVIA.Mobile.Views;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// GlobalDatePickerControl --Control for selecting a payment date.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GlobalDatePickerControl : ContentView
    {
        /// <summary>
        /// Holds the page built by the most recent tap; each tap replaces it with a new instance.
        /// </summary>
        private PaymentDateSelectorPage dateSelectorPage;

        #region  Constructor

        public GlobalDatePickerControl()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region " BindableProperty "

        //The value of Placeholder to be shown on the control.

        /// <summary>
        /// PlaceHolderTextProperty - Gets or sets the Placeholder text for the control.
        /// </summary>
        public static readonly BindableProperty PlaceHolderTextProperty = BindableProperty.Create(
            "PlaceHolderText",
            typeof(string),
            typeof(GlobalEntryControl),
            null,
            BindingMode.OneWay);

        /// <summary>
        /// SelectedDateProperty - Gets or sets the Selected Date Text For Payment.
        /// </summary>
        public static readonly BindableProperty SelectedDateProperty = BindableProperty.Create(
            propertyName: "SelectedDate",
            returnType: typeof(string),
            declaringType: typeof(GlobalEntryControl),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// DueDateProperty - Gets or sets Minimum Date for Payment.
        /// </summary>
        public static readonly BindableProperty DueDateProperty = BindableProperty.Create(
            propertyName: "DueDate",
            returnType: typeof(DateTime),
            declaringType: typeof(GlobalEntryControl),
            defaultValue: DateTime.MinValue,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// LastDateProperty - Gets or sets Maximum Date for Payment.
        /// </summary>
        public static readonly BindableProperty LastDateProperty = BindableProperty.Create(
            propertyName: "LastDate",
            returnType: typeof(DateTime),
            declaringType: typeof(GlobalEntryControl),
            defaultValue: DateTime.MinValue,
            defaultBindingMode: BindingMode.TwoWay);

        #endregion " BindableProperty "

        #region  PlaceHolderText Method

        public string PlaceHolderText
        {
            get => (string)GetValue(PlaceHolderTextProperty);
            set => SetValue(PlaceHolderTextProperty, value);
        }

        #endregion PlaceHolderText Method

        #region " SelectedDate Method "

        public string SelectedDate
        {
            // Stored as text in the MM/dd/yyyy form written by the change handler, not as a
            // DateTime, and empty until a date is picked.
            get => (string)GetValue(SelectedDateProperty);
            set => SetValue(SelectedDateProperty, value);
        }

        #endregion " SelectedDate Method "

        #region " DueDate Method "

        public DateTime DueDate
        {
            // Passed to the selector page as its DueDate; it stays DateTime.MinValue when nothing
            // is bound.
            get => (DateTime)GetValue(DueDateProperty);
            set => SetValue(DueDateProperty, value);
        }

        #endregion " DueDate Method "

        #region " CutOffDate Method "

        public DateTime LastDate
        {
            // The default DateTime.MinValue counts as unset and never blocks a tap.
            get => (DateTime)GetValue(LastDateProperty);
            set => SetValue(LastDateProperty, value);
        }

        #endregion " CutOffDate Method "

        #region "Private Method"

        /// <summary>
        /// Opens the payment date selector page.
        /// </summary>
        private async void DatePicker_Tapped(object sender, EventArgs e)
        {
            // The starting selection is today, not the current SelectedDate text, so reopening the
            // picker does not restore an earlier pick.
            dateSelectorPage = new PaymentDateSelectorPage()
            {
                Title = "Select Payment Date",
                DueDate = this.DueDate,
                LastDate = this.LastDate,
                SelectedDate = System.DateTime.Today.Date
            };

            // The handler is attached before the page is shown so the first change is caught; the
            // page is built and subscribed even when it is then not shown.
            dateSelectorPage.SelectedDateChanged += DateSelectorPage_SelectedDateChanged;

            // Opens only when LastDate is unset, or is today or later; with LastDate set to
            // yesterday the tap does nothing visible. Wrapping the page in a NavigationPage gives
            // it a bar that shows its Title.
            if (LastDate == DateTime.MinValue || LastDate >= System.DateTime.Today)
                await Navigation.PushModalAsync(new NavigationPage(dateSelectorPage));
        }

        private void DateSelectorPage_SelectedDateChanged(object sender, EventArgs e)
        {
            // The sender is the selector page raising the event. For the seventh of March its date
            // becomes 03/07 followed by the four-digit year, with the slash replaced by the
            // current culture's date separator.
            SelectedDate = ((PaymentDateSelectorPage)sender).SelectedDate.ToString("MM/dd/yyyy");
        }

        #endregion "Private Method"
    }
}
