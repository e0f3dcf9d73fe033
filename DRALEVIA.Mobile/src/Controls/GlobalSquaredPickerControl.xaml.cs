/*
 * Wraps a picker named ItemPicker, declared in the XAML, in a content view with bindable
 * properties that can be set from outside. ItemsSource is pushed into the inner picker by its
 * change callback. Changes to SelectedItem and IsEnabled are caught in OnPropertyChanged, which
 * derives IsItemSelected and switches the inner picker on or off. Tapping the control or calling
 * Focus queues a delayed focus request for the inner picker on the main thread, and the public
 * Focus method is what meets IFocusableEntry.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GlobalSquaredPickerControl : ContentView, IFocusableEntry
    {
        #region PlaceHolderText

        /// <summary>
        /// TwoWay by default, so a bound source also receives values that are set on the control
        /// side.
        /// </summary>
        public static readonly BindableProperty PlaceHolderTextProperty = BindableProperty.Create(
           propertyName: "PlaceHolderText",
           returnType: typeof(string),
           declaringType: typeof(GlobalEntryControl),
           defaultValue: default(string),
           defaultBindingMode: BindingMode.TwoWay,
           propertyChanged: null);

        public string PlaceHolderText
        {
            get
            {
                return (string)GetValue(PlaceHolderTextProperty);
            }

            set
            {
                SetValue(PlaceHolderTextProperty, value);
            }
        }

        #endregion PlaceHolderText

        #region ItemsSource

        /// <summary>
        /// OneWay, so the list only flows from the binding into this control and from there into
        /// the inner picker.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            propertyName: "ItemsSource",
            returnType: typeof(System.Collections.IList),
            declaringType: typeof(GlobalSquaredPickerControl),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnItemsSourceChanged);

        public System.Collections.IList ItemsSource
        {
            get
            {
                return (System.Collections.IList)GetValue(ItemsSourceProperty);
            }

            set
            {
                SetValue(ItemsSourceProperty, value);
            }
        }

        #endregion ItemsSource

        #region SelectedItem

        /// <summary>
        /// TwoWay by default; every change to it reaches OnPropertyChanged, which recomputes
        /// IsItemSelected from the new value.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(
            propertyName: "SelectedItem",
            returnType: typeof(object),
            declaringType: typeof(GlobalSquaredPickerControl),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: OnSelectedItemChanged);

        public object SelectedItem
        {
            get
            {
                return GetValue(SelectedItemProperty);
            }

            set
            {
                SetValue(SelectedItemProperty, value);
            }
        }

        #endregion SelectedItem

        #region IsEnabled

        /// <summary>
        /// Hides the inherited property but reads and writes the same
        /// VisualElement.IsEnabledProperty, so any change raises OnPropertyChanged with the name
        /// "IsEnabled" and ends in SetIsEnabled.
        /// </summary>
        public new bool IsEnabled
        {
            get
            {
                return (bool)GetValue(VisualElement.IsEnabledProperty);
            }

            set
            {
                SetValue(VisualElement.IsEnabledProperty, value);
            }
        }
        #endregion IsEnabled

        #region HideLabelWhenEmpty

        public static readonly BindableProperty HideLabelWhenEmptyProperty = BindableProperty.Create(
            propertyName: "HideLabelWhenEmpty",
            returnType: typeof(bool),
            declaringType: typeof(GlobalSquaredPickerControl),
            defaultBindingMode: BindingMode.TwoWay,
            defaultValue: true);

        public bool HideLabelWhenEmpty
        {
            get
            {
                // Convert.ToBoolean turns a null stored value into false instead of throwing.
                return Convert.ToBoolean(GetValue(HideLabelWhenEmptyProperty));
            }
            set
            {
                SetValue(HideLabelWhenEmptyProperty, value);
            }
        }
        #endregion HideLabelWhenEmpty

        #region IsItemSelected
        public static readonly BindableProperty IsItemSelectedProperty = BindableProperty.Create(
                    propertyName: "IsItemSelected",
                    returnType: typeof(bool),
                    declaringType: typeof(GlobalSquaredPickerControl),
                    defaultBindingMode: BindingMode.TwoWay,
                    defaultValue: false);

        public bool IsItemSelected
        {
            get
            {
                return Convert.ToBoolean(GetValue(IsItemSelectedProperty));
            }
            set
            {
                SetValue(IsItemSelectedProperty, value);
            }
        }

        #endregion IsItemSelected

        /// <summary>
        /// Runs after ItemsSource changes; a new value that is not an IList, including null, leaves
        /// the inner picker with a null source.
        /// </summary>
        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is GlobalSquaredPickerControl globalsquaredpickercontrol)
            {
                globalsquaredpickercontrol.ItemPicker.ItemsSource = newValue as System.Collections.IList;
            }
        }

        private static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {

        }

        public GlobalSquaredPickerControl()
        {
            InitializeComponent();
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            // A blank name has nothing to match, so the method returns before the base call as
            // well.
            if (string.IsNullOrWhiteSpace(propertyName))
                return;

            switch (propertyName)
            {
                case nameof(SelectedItem):
                    // A null item or a boxed integer zero counts as no selection. For example, 3
                    // or the string "0" counts as selected, because Equals(0) is only true for an
                    // int holding zero.
                    IsItemSelected = SelectedItem != null && !SelectedItem.Equals(0);
                    break;
                case nameof(IsEnabled):
                    SetIsEnabled(IsEnabled);
                    break;
            }

            // Forwarding to the base keeps the PropertyChanged event raised for every name,
            // including those not handled above.
            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Tap handler; it hands off to Focus, so a tap and a call from code follow the same path.
        /// </summary>
        private void PickerControl_Tapped(object sender, EventArgs e)
        {
            Focus();
        }

        public bool Focus()
        {
            // The focus request is posted to the main thread and waits 100 ms first, so this
            // method returns before the picker is focused; the returned flag is the picker's focus
            // state at the moment of the call.
            Device.BeginInvokeOnMainThread(async () =>
            {
                // The picker only takes focus reliably after a short delay.
                await System.Threading.Tasks.Task.Delay(100);
                ItemPicker.Focus();
            });

            return ItemPicker.IsFocused;
        }

        /// <summary>
        /// Disabling both blocks the inner picker and dims this whole view to 0.55 opacity;
        /// enabling restores full opacity.
        /// </summary>
        void SetIsEnabled(bool pickerEnabled)
        {
            ItemPicker.IsEnabled = pickerEnabled;
            Opacity = pickerEnabled ? 1.0 : 0.55;
        }
    }
}
