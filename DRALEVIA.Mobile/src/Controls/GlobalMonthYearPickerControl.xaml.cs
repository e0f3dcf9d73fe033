/*
 * Month-and-year picker view that exposes bindable properties for a placeholder, the selected
 * Period, a year range with month limits at both ends, and a change command, so a page can bind
 * them from its view model. Enabling is routed through a hidden IsEnabled whose change
 * notification, caught in OnPropertyChanged, toggles the inner picker and dims the whole control.
 */
using System;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels.MPB;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Xamarin.Forms.Device;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GlobalMonthYearPickerControl : ContentView
    {
        public static readonly BindableProperty PlaceHolderTextProperty = BindableProperty.Create(nameof(PlaceHolderText), typeof(string), typeof(MonthAndYearPickerView), string.Empty, BindingMode.OneWay);

        public static readonly BindableProperty SelectedPeriodProperty = BindableProperty.Create(nameof(SelectedPeriod), typeof(Period), typeof(MonthAndYearPickerView), null, BindingMode.TwoWay);

        /// <summary>
        /// The default is the current year minus 15, computed once when the class's static fields
        /// initialize rather than per instance.
        /// </summary>
        public static readonly BindableProperty MinYearProperty = BindableProperty.Create(nameof(MinYear), typeof(int), typeof(MonthAndYearPickerView), DateTime.Today.Year - 15, BindingMode.TwoWay);

        /// <summary>
        /// Together with the default of 12 for MaxMonthInMaxYear, this leaves every month of both
        /// boundary years selectable unless a binding narrows it.
        /// </summary>
        public static readonly BindableProperty MinMonthInMinYearProperty = BindableProperty.Create(nameof(MinMonthInMinYear), typeof(int), typeof(MonthAndYearPickerView), 1, BindingMode.TwoWay);

        public static readonly BindableProperty MaxYearProperty = BindableProperty.Create(nameof(MaxYear), typeof(int), typeof(MonthAndYearPickerView), DateTime.Today.Year + 15, BindingMode.TwoWay);

        public static readonly BindableProperty MaxMonthInMaxYearProperty = BindableProperty.Create(nameof(MaxMonthInMaxYear), typeof(int), typeof(MonthAndYearPickerView), 12, BindingMode.TwoWay);

        public static readonly BindableProperty OnDateChangeCommandProperty = BindableProperty.Create(nameof(OnDateChangeCommand), typeof(System.Windows.Input.ICommand), typeof(MonthAndYearPickerView), null, BindingMode.TwoWay);

        public GlobalMonthYearPickerControl()
        {
            InitializeComponent();
        }

        public string PlaceHolderText
        {
            // Convert.ToString turns a null stored value into an empty string, so callers never
            // get null back here.
            get => Convert.ToString(GetValue(PlaceHolderTextProperty));
            set => SetValue(PlaceHolderTextProperty, value);
        }

        public Period SelectedPeriod
        {
            get => (Period)GetValue(SelectedPeriodProperty);
            set => SetValue(SelectedPeriodProperty, value);
        }

        public int MinYear
        {
            get => (int)GetValue(MinYearProperty);
            set => SetValue(MinYearProperty, value);
        }

        public int MinMonthInMinYear
        {
            get => (int)GetValue(MinMonthInMinYearProperty);
            set => SetValue(MinMonthInMinYearProperty, value);
        }
        public int MaxYear
        {
            get => (int)GetValue(MaxYearProperty);
            set => SetValue(MaxYearProperty, value);
        }

        public int MaxMonthInMaxYear
        {
            get => (int)GetValue(MaxMonthInMaxYearProperty);
            set => SetValue(MaxMonthInMaxYearProperty, value);
        }

        public System.Windows.Input.ICommand OnDateChangeCommand
        {
            get => (System.Windows.Input.ICommand)GetValue(OnDateChangeCommandProperty);
            set => SetValue(OnDateChangeCommandProperty, value);
        }

        /// <summary>
        /// Hides the base property but reads and writes the same IsEnabledProperty, so a change
        /// from either side notifies under the name IsEnabled and reaches SetIsEnabled.
        /// </summary>
        public new bool IsEnabled 
        {
            get => (bool)GetValue(IsEnabledProperty);
            set => SetValue(IsEnabledProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            // A null or blank name returns before the base call, so no notification is forwarded
            // for it.
            if(string.IsNullOrWhiteSpace(propertyName)) { return; }
            if (propertyName == nameof(IsEnabled))
            {
                SetIsEnabled(IsEnabled);
            }
            base.OnPropertyChanged(propertyName);
        }

        private void SetIsEnabled(bool pickerEnabled)
        {
            ItemPicker.IsEnabled = pickerEnabled;
            // When disabled the control is dimmed to 0.55 opacity as a visual cue; enabling
            // restores full opacity.
            Opacity = pickerEnabled ? 1.0 : 0.55;
        }
    }
}
