/*
 * A month-and-year picker control whose bindable properties carry a placeholder, the selected
 * period, year and month bounds and a command. Whenever SelectedPeriod or PlaceHolderText changes,
 * OnPropertyChanged re-renders two named XAML elements through SetLblMonthAndYearText. A valid
 * SelectedPeriod also runs OnDateChangeCommand with the first day of that month. The year-bound
 * defaults are taken from the current date once, when the class's static fields initialize, not on
 * each use.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using DRALEVIA.Mobile.Core.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MonthAndYearPickerView : ContentView
    {
        #region BindableProperties
        /// <summary>
        /// Defaults to an empty string, so the placeholder label starts blank until a value is
        /// bound.
        /// </summary>
        public static readonly BindableProperty PlaceHolderTextProperty =
            BindableProperty.Create(
                propertyName: "PlaceHolderText",
                returnType: typeof(string),
                declaringType: typeof(MonthAndYearPickerView),
                defaultValue: string.Empty,
                defaultBindingMode: BindingMode.OneWay);

        public string PlaceHolderText
        {
            // Convert.ToString turns a null value into an empty string, so the getter never
            // returns null.
            get => Convert.ToString(GetValue(PlaceHolderTextProperty));
            set => SetValue(PlaceHolderTextProperty, value);
        }

        /// <summary>
        /// Has no default value, so SelectedPeriod is null until something sets or binds it; the
        /// render and command paths both check for this.
        /// </summary>
        public static readonly BindableProperty SelectedPeriodProperty =
            BindableProperty.Create(
                propertyName: "SelectedPeriod",
                returnType: typeof(Period),
                declaringType: typeof(MonthAndYearPickerView),
                defaultBindingMode: BindingMode.TwoWay);
        public Period SelectedPeriod
        {
            get => (Period)GetValue(SelectedPeriodProperty);
            set => SetValue(SelectedPeriodProperty, value);
        }

        /// <summary>
        /// Defaults to fifteen years before the year current at type initialization, and MaxYear
        /// defaults to fifteen years after it.
        /// </summary>
        public static readonly BindableProperty MinYearProperty =
            BindableProperty.Create(
                propertyName: "MinYear",
                returnType: typeof(int),
                declaringType: typeof(MonthAndYearPickerView),
                defaultBindingMode: BindingMode.TwoWay,
                defaultValue: DateTime.Today.Year - 15);

        public int MinYear
        {
            get => (int)GetValue(MinYearProperty);
            set => SetValue(MinYearProperty, value);
        }

        /// <summary>
        /// The month bounds default to 1 and 12, the full range of months in the boundary years.
        /// </summary>
        public static readonly BindableProperty MinMonthInMinYearProperty =
            BindableProperty.Create(
                propertyName: "MinMonthInMinYear",
                returnType: typeof(int),
                declaringType: typeof(MonthAndYearPickerView),
                defaultBindingMode: BindingMode.TwoWay,
                defaultValue: 1);

        public int MinMonthInMinYear
        {
            get => (int)GetValue(MinMonthInMinYearProperty);
            set => SetValue(MinMonthInMinYearProperty, value);
        }

        public static readonly BindableProperty MaxYearProperty =
            BindableProperty.Create(
                propertyName: "MaxYear",
                returnType: typeof(int),
                declaringType: typeof(MonthAndYearPickerView),
                defaultBindingMode: BindingMode.TwoWay,
                defaultValue: DateTime.Today.Year + 15);

        public int MaxYear
        {
            get => (int)GetValue(MaxYearProperty);
            set => SetValue(MaxYearProperty, value);
        }

        public static readonly BindableProperty MaxMonthInMaxYearProperty =
            BindableProperty.Create(
                propertyName: "MaxMonthInMaxYear",
                returnType: typeof(int),
                declaringType: typeof(MonthAndYearPickerView),
                defaultBindingMode: BindingMode.TwoWay,
                defaultValue: 12);

        public int MaxMonthInMaxYear
        {
            get => (int)GetValue(MaxMonthInMaxYearProperty);
            set => SetValue(MaxMonthInMaxYearProperty, value);
        }

        /// <summary>
        /// When it runs, the command receives a DateTime, not the Period itself.
        /// </summary>
        public static readonly BindableProperty OnDateChangeCommandProperty =
            BindableProperty.Create(
                propertyName: "OnDateChangeCommand",
                returnType: typeof(ICommand),
                declaringType: typeof(MonthAndYearPickerView),
                defaultBindingMode: BindingMode.TwoWay);

        public ICommand OnDateChangeCommand
        {
            get => (ICommand)GetValue(OnDateChangeCommandProperty);
            set => SetValue(OnDateChangeCommandProperty, value);
        }

        #endregion BindableProperties

        public MonthAndYearPickerView()
        {
            // InitializeComponent must run first because SetLblMonthAndYearText uses the named
            // elements periodEntry and periodPlaceholder.
            InitializeComponent();
            SetLblMonthAndYearText();
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Property names are compared with the names registered on the bindable properties, so
            // renaming a property must keep these in step.
            if (propertyName == SelectedPeriodProperty.PropertyName)
            {
                SetLblMonthAndYearText();
                // Month and Year must both be positive, because the DateTime constructor throws on
                // a zero month or year.
                if (SelectedPeriod is not null && SelectedPeriod.Year > 0 && SelectedPeriod.Month > 0)
                {
                    // The day is always 1, so the command only ever sees the start of the month.
                    var dateSelected = new DateTime(SelectedPeriod.Year, SelectedPeriod.Month, 1);
                    // CanExecute is given the same date that Execute receives, and a null command
                    // is skipped without error.
                    if (OnDateChangeCommand is not null && OnDateChangeCommand.CanExecute(dateSelected))
                        OnDateChangeCommand.Execute(dateSelected);
                }
            }
            else if (propertyName == PlaceHolderTextProperty.PropertyName)
                SetLblMonthAndYearText();
        }

        private void SetLblMonthAndYearText()
        {
            // Resets to the empty state first: entry hidden, placeholder at size 16, then
            // overrides only when a valid period exists.
            periodEntry.IsVisible = false;
            periodPlaceholder.Text = PlaceHolderText;
            periodPlaceholder.FontSize = 16;
            if (SelectedPeriod is not null && SelectedPeriod.Month > 0 && SelectedPeriod.Year > 0)
            {
                var date = new DateTime(SelectedPeriod.Year, SelectedPeriod.Month, 1);
                periodEntry.IsVisible = true;
                // MM and yy give two digits each from the same date; Year 2031 and Month 3 render
                // as "03 / 31".
                periodEntry.Text = string.Format("{0:MM} / {1:yy}", date, date);
                // The placeholder shrinks to 14 while a value is shown and returns to 16 on the
                // next call without a period.
                periodPlaceholder.FontSize = 14;
            }

        }
    }
}
