/*
 * Wraps a date picker in a reusable view that only allows dates up to the moment it is built; once
 * a real date is picked, it hides the lower placeholder label, moves its text into the upper label
 * and darkens the picker text. Two bindable properties expose the placeholder text and the
 * selected date as a string.
 */
namespace DRALEVIA.Mobile.Controls {
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class GlobalCalendarControl : global::Xamarin.Forms.ContentView {
        
        public GlobalCalendarControl() {
            this.InitializeComponent();
            // Read once here, so the upper limit stays fixed while this view lives.
            this.datePicker.MaximumDate = DateTime.Now;
            this.datePicker.MinimumDate = DateTime.MinValue;
        }
        
        public void DateSelected(object obj, System.EventArgs args) {
            // A date equal to MinimumDate, which is DateTime.MinValue, counts as no choice and
            // leaves the placeholder shown.
            if (!string.IsNullOrEmpty(this.datePicker.Date.ToString()) && this.datePicker.Date != this.datePicker.MinimumDate) {
                this.lowerPlaceHolderTxt.IsVisible = false;
                this.upperPlaceHolderTxt.Text = this.lowerPlaceHolderTxt.Text;
                this.datePicker.TextColor = Color.FromHex("#1C464E");
            }
        }
        public static readonly BindableProperty PlaceHolderTextProperty = BindableProperty.Create("PlaceHolderText", typeof(string), typeof(GlobalCalendarControl), defaultValue: (object)(null), defaultBindingMode: Xamarin.Forms.BindingMode.OneWay);
        /// <summary>
        /// The default text is computed once, when the static field initialises, so all instances
        /// share that timestamp.
        /// </summary>
        public static readonly BindableProperty SelectedDateProperty = BindableProperty.Create("SelectedDate", typeof(string), typeof(GlobalCalendarControl), System.DateTime.Now.ToString(), defaultBindingMode: BindingMode.TwoWay);
        
        public string PlaceHolderText {
            get {
                return ((string)(base.GetValue(GlobalCalendarControl.PlaceHolderTextProperty)));
            }
            set {
                base.SetValue(GlobalCalendarControl.PlaceHolderTextProperty, value);
            }
        }
        
        public string SelectedDate {
            get {
                return ((string)(base.GetValue(GlobalCalendarControl.SelectedDateProperty)));
            }
            set {
                base.SetValue(GlobalCalendarControl.SelectedDateProperty, value);
            }
        }
    }
}
