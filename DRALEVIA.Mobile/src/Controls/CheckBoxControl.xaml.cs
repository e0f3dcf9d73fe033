/*
 * Draws a checkbox as two alternate image views, chkBxChecked and chkBxUnchecked, and toggles them
 * so that only the one matching IsChecked shows. Changing IsChecked, through a binding or through
 * the tap handlers, goes through OnPropertyChanged, which re-syncs both images. A tap on either
 * image also runs the command bound for that image, if any.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckBoxControl : ContentView
    {
        /// <summary>
        /// TwoWay, so when a tap handler sets IsChecked the new value flows back to the bound
        /// source; it starts unchecked.
        /// </summary>
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(
            nameof(IsChecked),
            typeof(bool),
            typeof(RadioButtonControl),
            false,
            BindingMode.TwoWay);

        public static readonly BindableProperty CheckedImageSourceProperty = BindableProperty.Create(
            nameof(CheckedImageSource),
            typeof(ImageSource),
            typeof(CheckBoxControl),
            null,
            BindingMode.OneWay);

        public static readonly BindableProperty UnCheckedImageSourceProperty = BindableProperty.Create(
            nameof(UnCheckedImageSource),
            typeof(ImageSource),
            typeof(CheckBoxControl),
            null,
            BindingMode.OneWay);

        /// <summary>
        /// Both commands are executed with no parameter and only from taps, so setting IsChecked in
        /// code never runs them.
        /// </summary>
        public static readonly BindableProperty IsCheckedCommandProperty = BindableProperty.Create(
            nameof(IsCheckedCommand),
            typeof(DRALEVIA.Mobile.ViewModels.Events.CustomDelegateCommand),
            typeof(RadioButtonControl),
            null,
            BindingMode.OneWay);

        public static readonly BindableProperty IsUnCheckedCommandProperty = BindableProperty.Create(
            nameof(IsUnCheckedCommand),
            typeof(DRALEVIA.Mobile.ViewModels.Events.CustomDelegateCommand),
            typeof(RadioButtonControl),
            null,
            BindingMode.OneWay);

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public ImageSource CheckedImageSource
        {
            get { return (ImageSource)GetValue(CheckedImageSourceProperty); }
            set { SetValue(CheckedImageSourceProperty, value); }
        }

        public ImageSource UnCheckedImageSource
        {
            get { return (ImageSource)GetValue(UnCheckedImageSourceProperty); }
            set { SetValue(UnCheckedImageSourceProperty, value); }
        }

        /// <summary>
        /// This runs for every property change, but only IsChecked touches the images. The
        /// unchecked image's visibility is derived from the checked one, which keeps the two exact
        /// opposites. For example, IsChecked false hides chkBxChecked and shows chkBxUnchecked. The
        /// base call comes last, so PropertyChanged listeners see the images already updated.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            if (propertyName == IsCheckedProperty.PropertyName)
            {
                chkBxChecked.IsVisible = IsChecked;
                chkBxUnchecked.IsVisible = !chkBxChecked.IsVisible;
            }

            base.OnPropertyChanged(propertyName);
        }

        public DRALEVIA.Mobile.ViewModels.Events.CustomDelegateCommand IsCheckedCommand
        {
            get { return (DRALEVIA.Mobile.ViewModels.Events.CustomDelegateCommand)GetValue(IsCheckedCommandProperty); }
            set { SetValue(IsCheckedCommandProperty, value); }
        }

        public DRALEVIA.Mobile.ViewModels.Events.CustomDelegateCommand IsUnCheckedCommand
        {
            get { return (DRALEVIA.Mobile.ViewModels.Events.CustomDelegateCommand)GetValue(IsUnCheckedCommandProperty); }
            set { SetValue(IsUnCheckedCommandProperty, value); }
        }

        public CheckBoxControl()
        {
            InitializeComponent();

            // The recognizers go onto the image fields that InitializeComponent has just set, so
            // this order must stay.
            InitializeCheckedTapGesture();

            InitializeUnCheckedTapGesture();
        }

        private void InitializeCheckedTapGesture()
        {
            var tapGestureRecogniser = new TapGestureRecognizer();

            tapGestureRecogniser.Tapped += (s, e) =>
            {
                // If no command is bound or CanExecute returns false, the tap does nothing here;
                // this recognizer never changes IsChecked itself.
                if (IsCheckedCommand != null && IsCheckedCommand.CanExecute())
                {
                    IsCheckedCommand.Execute();
                }
            };

            chkBxChecked.GestureRecognizers.Add(tapGestureRecogniser);
        }

        private void InitializeUnCheckedTapGesture()
        {
            var tapGestureRecogniser = new TapGestureRecognizer();

            tapGestureRecogniser.Tapped += (s, e) =>
            {
                if (IsUnCheckedCommand != null && IsUnCheckedCommand.CanExecute())
                {
                    IsUnCheckedCommand.Execute();
                }
            };

            chkBxUnchecked.GestureRecognizers.Add(tapGestureRecogniser);
        }

        /// <summary>
        /// Sets the images directly and then sets IsChecked. The resulting property change
        /// re-applies the same visibility through OnPropertyChanged, so the two paths agree.
        /// Tapping while checked leaves the control unchecked.
        /// </summary>
        private void ChkBxChecked_Tapped(object sender, EventArgs e)
        {
            chkBxChecked.IsVisible = false;
            chkBxUnchecked.IsVisible = true;
            IsChecked = false;
        }

        /// <summary>
        /// Mirror of the checked handler: tapping the unchecked image turns IsChecked from false to
        /// true, and chkBxChecked becomes the visible image.
        /// </summary>
        private void ChkBxUnchecked_Tapped(object sender, EventArgs e)
        {
            chkBxUnchecked.IsVisible = false;
            chkBxChecked.IsVisible = true;
            IsChecked = true;
        }
    }
}
