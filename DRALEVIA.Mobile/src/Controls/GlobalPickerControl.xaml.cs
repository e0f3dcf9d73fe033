/*
 * A content view that wraps an inner picker named ItemPicker and exposes bindable properties for
 * its placeholder, items, selected item and selection state. The ItemsSource callback copies each
 * new list straight into the inner picker. The OnPropertyChanged override handles two other
 * changes: a SelectedItem change recomputes IsItemSelected, and an IsEnabled change enables or
 * disables the picker and dims the view. A tap calls Focus, which queues a delayed focus of the
 * inner picker on the main thread.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GlobalPickerControl : ContentView, IFocusableEntry
    {
        public static readonly BindableProperty PlaceHolderTextProperty = BindableProperty.Create(nameof(PlaceHolderText), typeof(string), typeof(GlobalEntryControl), default(string), BindingMode.OneWay);

        /// <summary>
        /// Two-way binding lets the control hold the list, and the change callback below forwards
        /// each new value to ItemPicker.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
         BindableProperty.Create(nameof(ItemsSource), typeof(System.Collections.IList), typeof(GlobalPickerControl), default, BindingMode.TwoWay, propertyChanged: OnItemsSourceChanged);

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(GlobalPickerControl), default(object), BindingMode.TwoWay, propertyChanged: OnSelectedItemChanged);

        public static readonly BindableProperty HideLabelWhenEmptyProperty =
            BindableProperty.Create(nameof(HideLabelWhenEmpty), typeof(bool), typeof(GlobalPickerControl), true, BindingMode.OneWay);

        public static readonly BindableProperty IsItemSelectedProperty =
            BindableProperty.Create(nameof(IsItemSelected), typeof(bool), typeof(GlobalPickerControl), false, BindingMode.OneWay);

        public GlobalPickerControl()
        {
            InitializeComponent();
        }

        public string PlaceHolderText
        {
            get { return (string)GetValue(PlaceHolderTextProperty); }
            set { SetValue(PlaceHolderTextProperty, value); }
        }
        public System.Collections.IList ItemsSource
        {
            get { return (System.Collections.IList)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }
        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// Hides the inherited property but reads and writes the same IsEnabledProperty, so a
        /// change still arrives in OnPropertyChanged as "IsEnabled".
        /// </summary>
        new public bool IsEnabled {
            get => (bool)GetValue(IsEnabledProperty);
            set => SetValue(IsEnabledProperty, value);
        }

        public bool HideLabelWhenEmpty
        {
            get => Convert.ToBoolean(GetValue(HideLabelWhenEmptyProperty));
            set => SetValue(HideLabelWhenEmptyProperty, value);
        }

        public bool IsItemSelected
        {
            get => Convert.ToBoolean(GetValue(IsItemSelectedProperty));
            set => SetValue(IsItemSelectedProperty, value);
        }


        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is GlobalPickerControl control)
            {
                // A new value that is not an IList becomes null, which clears the inner picker's
                // items.
                control.ItemPicker.ItemsSource = newValue as System.Collections.IList;
            }
        }

        private static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            // Blank or null names return early, so the base class is not notified for them.
            if (string.IsNullOrWhiteSpace(propertyName))
            {
                return;
            }

            switch (propertyName)
            {
                case "SelectedItem":
                    // A null SelectedItem or a boxed int 0 gives false. The string "0" gives true,
                    // because Equals(0) compares it against a boxed int.
                    IsItemSelected = SelectedItem != null && !SelectedItem.Equals(0);
                    break;
                case "IsEnabled":
                        // Reads back the new value and passes it to the inner picker and the
                        // opacity.
                        SetIsEnabled(IsEnabled);
                    break;
            }
            base.OnPropertyChanged(propertyName);
        }

        private void PickerControl_Tapped(object sender, System.EventArgs e)
        {
            Focus();
        }

        public bool Focus()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Waits 100 ms on the main thread before focusing the inner picker.
                await Task.Delay(100);
                ItemPicker.Focus();
            });
            // Read right away, before the queued focus call runs, so it reports the focus state
            // from before this call.
            return ItemPicker.IsFocused;
        }

        private void SetIsEnabled(bool pickerEnabled)
        {
            ItemPicker.IsEnabled = pickerEnabled;
            // A disabled control is drawn at 55% opacity and an enabled one at full opacity.
            this.Opacity = pickerEnabled ? 1.0 : 0.55;
        }
    }
}
