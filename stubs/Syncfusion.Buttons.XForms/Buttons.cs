// Stand-in for Syncfusion's buttons (Syncfusion.XForms.Buttons): a toggle button and check box
// that hold their settings and flip IsChecked when tapped, and the switch the app derives from.
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    /// <summary>
    /// Renders nothing, unlike the library's buttons; only the tap that flips IsChecked is
    /// imitated.
    /// </summary>
    public class ToggleButton : View
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(ToggleButton), false, BindingMode.TwoWay);

        public ToggleButton()
        {
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => IsChecked = !IsChecked) });
        }

        public bool IsChecked
        {
            get => (bool)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }
    }

    public class SfCheckBox : ToggleButton
    {
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(SfCheckBox), 0d);
        public static readonly BindableProperty CheckedColorProperty = BindableProperty.Create(nameof(CheckedColor), typeof(Color), typeof(SfCheckBox), Color.Default);
        public static readonly BindableProperty ControlSizeProperty = BindableProperty.Create(nameof(ControlSize), typeof(double), typeof(SfCheckBox), 0d);
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(SfCheckBox), default(CornerRadius));

        public double BorderWidth
        {
            get => (double)GetValue(BorderWidthProperty);
            set => SetValue(BorderWidthProperty, value);
        }

        public Color CheckedColor
        {
            get => (Color)GetValue(CheckedColorProperty);
            set => SetValue(CheckedColorProperty, value);
        }

        public double ControlSize
        {
            get => (double)GetValue(ControlSizeProperty);
            set => SetValue(ControlSizeProperty, value);
        }

        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
    }

    /// <summary>
    /// Empty here, unlike the library's switch, which has IsOn and toggles it on a tap.
    /// </summary>
    public class SfSwitch : ContentView
    {
    }
}
