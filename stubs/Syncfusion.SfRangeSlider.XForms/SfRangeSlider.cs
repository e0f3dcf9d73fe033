// Stand-in for Syncfusion's range slider (Syncfusion.SfRangeSlider.XForms.SfRangeSlider): a view
// holding its value and settings.
using Xamarin.Forms;

namespace Syncfusion.SfRangeSlider.XForms
{
    /// <summary>
    /// Only Horizontal is defined here, while Syncfusion's Orientation also offers Vertical.
    /// </summary>
    public enum Orientation
    {
        Horizontal
    }

    public enum TickPlacement
    {
        Inline
    }

    public enum ToolTipPlacement
    {
        None
    }

    /// <summary>
    /// This view has no renderer, so it only holds the values it is given and draws nothing, unlike
    /// Syncfusion's slider, which renders its track, knobs and ticks on each platform.
    /// </summary>
    public class SfRangeSlider : View
    {
        public static readonly BindableProperty KnobColorProperty = BindableProperty.Create(nameof(KnobColor), typeof(Color), typeof(SfRangeSlider), Color.Default);
        public static readonly BindableProperty MaximumProperty = BindableProperty.Create(nameof(Maximum), typeof(double), typeof(SfRangeSlider), 100d);
        public static readonly BindableProperty MinimumProperty = BindableProperty.Create(nameof(Minimum), typeof(double), typeof(SfRangeSlider), 0d);
        public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(Orientation), typeof(SfRangeSlider), Orientation.Horizontal);
        public static readonly BindableProperty RangeEndProperty = BindableProperty.Create(nameof(RangeEnd), typeof(double), typeof(SfRangeSlider), 100d);
        public static readonly BindableProperty RangeStartProperty = BindableProperty.Create(nameof(RangeStart), typeof(double), typeof(SfRangeSlider), 0d);
        public static readonly BindableProperty ShowRangeProperty = BindableProperty.Create(nameof(ShowRange), typeof(bool), typeof(SfRangeSlider), false);
        public static readonly BindableProperty ShowValueLabelProperty = BindableProperty.Create(nameof(ShowValueLabel), typeof(bool), typeof(SfRangeSlider), false);
        public static readonly BindableProperty StepFrequencyProperty = BindableProperty.Create(nameof(StepFrequency), typeof(double), typeof(SfRangeSlider), 1d);
        public static readonly BindableProperty TickFrequencyProperty = BindableProperty.Create(nameof(TickFrequency), typeof(double), typeof(SfRangeSlider), 1d);
        public static readonly BindableProperty TickPlacementProperty = BindableProperty.Create(nameof(TickPlacement), typeof(TickPlacement), typeof(SfRangeSlider), TickPlacement.Inline);
        public static readonly BindableProperty ToolTipPlacementProperty = BindableProperty.Create(nameof(ToolTipPlacement), typeof(ToolTipPlacement), typeof(SfRangeSlider), ToolTipPlacement.None);
        public static readonly BindableProperty TrackColorProperty = BindableProperty.Create(nameof(TrackColor), typeof(Color), typeof(SfRangeSlider), Color.Default);
        public static readonly BindableProperty TrackSelectionColorProperty = BindableProperty.Create(nameof(TrackSelectionColor), typeof(Color), typeof(SfRangeSlider), Color.Default);
        public static readonly BindableProperty TrackSelectionThicknessProperty = BindableProperty.Create(nameof(TrackSelectionThickness), typeof(double), typeof(SfRangeSlider), 0d);
        public static readonly BindableProperty TrackThicknessProperty = BindableProperty.Create(nameof(TrackThickness), typeof(double), typeof(SfRangeSlider), 0d);
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double), typeof(SfRangeSlider), 0d, BindingMode.TwoWay);

        public Color KnobColor
        {
            get => (Color)GetValue(KnobColorProperty);
            set => SetValue(KnobColorProperty, value);
        }

        public double Maximum
        {
            get => (double)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public double Minimum
        {
            get => (double)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public Orientation Orientation
        {
            get => (Orientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        public double RangeEnd
        {
            get => (double)GetValue(RangeEndProperty);
            set => SetValue(RangeEndProperty, value);
        }

        public double RangeStart
        {
            get => (double)GetValue(RangeStartProperty);
            set => SetValue(RangeStartProperty, value);
        }

        public bool ShowRange
        {
            get => (bool)GetValue(ShowRangeProperty);
            set => SetValue(ShowRangeProperty, value);
        }

        public bool ShowValueLabel
        {
            get => (bool)GetValue(ShowValueLabelProperty);
            set => SetValue(ShowValueLabelProperty, value);
        }

        public double StepFrequency
        {
            get => (double)GetValue(StepFrequencyProperty);
            set => SetValue(StepFrequencyProperty, value);
        }

        public double TickFrequency
        {
            get => (double)GetValue(TickFrequencyProperty);
            set => SetValue(TickFrequencyProperty, value);
        }

        public TickPlacement TickPlacement
        {
            get => (TickPlacement)GetValue(TickPlacementProperty);
            set => SetValue(TickPlacementProperty, value);
        }

        public ToolTipPlacement ToolTipPlacement
        {
            get => (ToolTipPlacement)GetValue(ToolTipPlacementProperty);
            set => SetValue(ToolTipPlacementProperty, value);
        }

        public Color TrackColor
        {
            get => (Color)GetValue(TrackColorProperty);
            set => SetValue(TrackColorProperty, value);
        }

        public Color TrackSelectionColor
        {
            get => (Color)GetValue(TrackSelectionColorProperty);
            set => SetValue(TrackSelectionColorProperty, value);
        }

        public double TrackSelectionThickness
        {
            get => (double)GetValue(TrackSelectionThicknessProperty);
            set => SetValue(TrackSelectionThicknessProperty, value);
        }

        public double TrackThickness
        {
            get => (double)GetValue(TrackThicknessProperty);
            set => SetValue(TrackThicknessProperty, value);
        }

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }
    }
}
