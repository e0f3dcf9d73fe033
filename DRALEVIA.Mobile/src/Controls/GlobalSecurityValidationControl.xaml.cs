using System;
using DRALEVIA.Mobile.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    /// <summary>
    /// Global Security Validation command area control
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GlobalSecurityValidationControl: ContentView
    {
        #region Bindable Properties                
        /// <summary>
        /// Specifies The Keyboard flag to be used
        /// </summary>
        public static readonly BindableProperty KeyboardFlagsProperty = BindableProperty.Create(nameof(KeyboardFlags),
            typeof(KeyboardFlags),
            typeof(GlobalSecurityValidationControl),
            KeyboardFlags.All,
            BindingMode.TwoWay);

        /// <summary>
        /// Specifies The Keyboard type
        /// </summary>
        public static readonly BindableProperty KeyboardTypeProperty = BindableProperty.Create(nameof(KeyboardType),
            typeof(Keyboard),
            typeof(GlobalSecurityValidationControl), Keyboard.Default, BindingMode.TwoWay);
        /// <summary>
        /// Specifies the PlaceHolder Text
        /// </summary>
        public static readonly BindableProperty PlaceHolderTextProperty = BindableProperty.Create(nameof(PlaceHolderText), 
            typeof(string), 
            typeof(GlobalSecurityValidationControl), string.Empty, BindingMode.TwoWay);
        /// <summary>
        /// Gets or sets the Entry text
        /// </summary>
        public static readonly BindableProperty EntryTextProperty = BindableProperty.Create(nameof(EntryText), 
            typeof(string), 
            typeof(EntryControl), string.Empty, BindingMode.TwoWay);
        /// <summary>
        /// Gets or sets whether the control is selected
        /// </summary>
        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), 
            typeof(bool), 
            typeof(GlobalSecurityValidationControl), false, BindingMode.TwoWay);
        #endregion

        /// <summary>
        /// Event Handler for Entry Completed
        /// </summary>
        public event EventHandler EntryCompleted;

        private string oldTextValue = string.Empty;        
        /// <summary>
        /// Constructor
        /// </summary>
        public GlobalSecurityValidationControl()
        {
            InitializeComponent();
            this.BackgroundColor = Color.Transparent;

            // Focus requests on the whole control are passed to the inner entry so that the entry
            // takes the keyboard.
            this.Focused += (sender, e) => TxtEntry.Focus();
            this.Unfocused += (sender, e) => TxtEntry.Unfocus();
        }
        /// <summary>
        /// KeyboardFlags Bindable property
        /// </summary>
        public KeyboardFlags KeyboardFlags
        {
            get { return (KeyboardFlags)GetValue(KeyboardFlagsProperty); }
            set { SetValue(KeyboardFlagsProperty, value); }
        }
        /// <summary>
        /// Keyboard Type
        /// </summary>
        public Keyboard KeyboardType
        {
            get { return (Keyboard)GetValue(KeyboardTypeProperty); }
            set { SetValue(KeyboardTypeProperty, value); }
        }
        /// <summary>
        /// PlaceHolderText Bindable property
        /// </summary>
        public string PlaceHolderText
        { 
            // Convert.ToString turns a null value into an empty string, so the label never binds
            // to null.
            get { return Convert.ToString(GetValue(PlaceHolderTextProperty)); }
            set { SetValue(PlaceHolderTextProperty, value); }
        }
        /// <summary>
        /// Entry text bindable property
        /// </summary>
        public string EntryText
        {
            // While the control is not selected, callers reading this property always get an empty
            // string, even if a value is stored. The stored value is kept and shows up again once
            // IsSelected becomes true.
            get {  return  IsSelected ? GetValue(EntryTextProperty) as string : string.Empty; }
            set { SetValue(EntryTextProperty, value); }
        }
        /// <summary>
        /// Returns back wheter the control has text or not.
        /// </summary>
        public bool HasEntryText
        {
            // This follows EntryText, so it reports no text while the control is unselected.
            get { return EntryText.HasValue(); }
        }
        /// <summary>
        /// IsSelected bindable property
        /// </summary>
        public bool IsSelected
        {
            // Convert.ToBoolean turns a null value into false.
            get { return Convert.ToBoolean(GetValue(IsSelectedProperty)); }
            set { SetValue(IsSelectedProperty, value); }
        }
        /// <summary>
        /// Entry focused event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnEntryFocused(object sender, EventArgs args)
        {
            // Focusing the entry is what selects the control. That swaps the grey tick box for the
            // tick image. Nothing in this control clears the flag again; only the host page can,
            // through the two-way binding.
            if (!IsSelected)
            {
                IsSelected = true;

            }
        }
        /// <summary>
        /// Entry Unfocused event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnEntryUnfocused(object sender, EventArgs args)
        {

        }

        private void ToggleSelectedState(bool selected)
        {
        }

        /// <summary>
        /// On entry of Return, fire the Entry Completion event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEntryCompleted(object sender, EventArgs e)
        {
            // The check covers the case where the host page has not subscribed. The sender passed
            // on is the inner entry, not this control.
            if (EntryCompleted != null)
            {
                EntryCompleted(sender, e);
            }
        }
        /// <summary>
        /// On EntryText Changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
        }

        /// <summary>
        /// On Tick container or imgTick tapped event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnTickContainerTapped(object sender, EventArgs args)
        {
            // Both the grey box and the tick image route here. Focusing the entry then raises
            // OnEntryFocused, which marks the control selected.
            TxtEntry.Focus();
        }
    }
}
