/*
 * Draws a two-state radio button whose look follows the bindable IsChecked value. Each change to
 * IsChecked passes through OnPropertyChanged, which shows either the checked or the unchecked
 * element. One tap recognizer, attached to both elements and the root layout, runs
 * IsCheckedCommand when it is set and allows execution. That tap leaves IsChecked unchanged, so
 * the state moves only through the two-way binding or the handlers that assign it.
 */
using System;
using Prism.Commands;
using DRALEVIA.Mobile.ViewModels.Events;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

// ReSharper disable once CheckNamespace
namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    
    public partial class RadioButtonControl : ContentView
    {
        

        /// <summary>
        /// Two-way with a default of false, so a bound source both feeds and receives the checked
        /// state.
        /// </summary>
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(RadioButtonControl), false,
                BindingMode.TwoWay, null, null);

        public bool IsChecked
        {
            get => (bool)GetValue(IsCheckedProperty);
            set { SetValue(IsCheckedProperty, value); }
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            // Keeps exactly one of the two elements visible: unchecked shows rbtnUnchecked only.
            if (propertyName == IsCheckedProperty.PropertyName)
            {
                rbtnChecked.IsVisible = IsChecked;
                rbtnUnchecked.IsVisible = !rbtnChecked.IsVisible;
            }

            // Calling the base keeps normal change notification for every property, not just
            // IsChecked.
            base.OnPropertyChanged(propertyName);
        }

        public static readonly BindableProperty IsCheckedCommandProperty =
            BindableProperty.Create(nameof(IsCheckedCommand), typeof(DelegateCommand), typeof(RadioButtonControl), null,
                BindingMode.OneWay);

        public DelegateCommand IsCheckedCommand
        {
            get => (DelegateCommand)GetValue(IsCheckedCommandProperty);
            set { SetValue(IsCheckedCommandProperty, value); }
        }
        
        public RadioButtonControl()
        {
            InitializeComponent();
            InitializeTapGesture();
        }

        private void InitializeTapGesture()
        {
            // A single recognizer instance is shared, so tapping any of the three elements raises
            // the same handler.
            var tgr = new TapGestureRecognizer();
            tgr.Tapped += (s, e) =>
            {
                // A null command or a CanExecute of false makes the tap do nothing.
                if (IsCheckedCommand != null && IsCheckedCommand.CanExecute())
                {
                    IsCheckedCommand.Execute();
                }


            };

            rbtnChecked.GestureRecognizers.Add(tgr);
            rbtnUnchecked.GestureRecognizers.Add(tgr);
            rootStack.GestureRecognizers.Add(tgr);
        }

        private void RbtnChecked_Tapped(object sender, EventArgs e)
        {
            rbtnChecked.IsVisible = false;
            rbtnUnchecked.IsVisible = true;
            // Setting IsChecked also reruns OnPropertyChanged, which applies the same visibility.
            IsChecked = false;
        }

        private void RbtnUnchecked_Tapped(object sender, EventArgs e)
        {
            rbtnUnchecked.IsVisible = false;
            rbtnChecked.IsVisible = true;
            IsChecked = true;
        }

        private void Control_Tapped(object sender, EventArgs e)
        {

            // Whatever the two visibility lines set, the IsChecked assignment after them triggers
            // OnPropertyChanged, whose visibility wins: true becomes false and shows
            // rbtnUnchecked.
            if (IsChecked)
            {
                rbtnUnchecked.IsVisible = false;
                rbtnChecked.IsVisible = true;
                IsChecked = false;
            }
            else
            {
                rbtnUnchecked.IsVisible = true;
                rbtnChecked.IsVisible = false;
                IsChecked = true;
            }
        }
        
        /// <summary>
        /// Defaults to an empty string, not null.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(RadioButtonControl), string.Empty,
                BindingMode.TwoWay, null, null);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// One-way, default null; nothing in this class reads it.
        /// </summary>
        public static readonly BindableProperty TappedCommandProperty =
            BindableProperty.Create(nameof(TappedCommand), typeof(CustomDelegateCommand), typeof(RadioButtonControl), null,
                BindingMode.OneWay);

        public CustomDelegateCommand TappedCommand
        {
            get => (CustomDelegateCommand)GetValue(TappedCommandProperty);
            set { SetValue(TappedCommandProperty, value); }
        }
    }
}
