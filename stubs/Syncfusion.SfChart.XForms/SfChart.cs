// Stand-in for Syncfusion's chart (Syncfusion.SfChart.XForms): a view that keeps its series (each
// holding its items and settings), axes, colour model, legend and behaviours, passes its binding
// context down to them, and raises SelectionChanging when a series' SelectedDataPointIndex is set
// (the selection is dropped again when a handler cancels it). It draws nothing.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    /// <summary>
    /// This stub's palette enum holds only Custom, and ChartColorModel defaults to it here;
    /// Syncfusion's palette also offers built-in palettes such as Metro, which is its default.
    /// </summary>
    public enum ChartColorPalette
    {
        Custom
    }

    public enum DataMarkerLabelPosition
    {
        Auto,
        Center
    }

    /// <summary>
    /// This stub's placement enum holds only Bottom, while Syncfusion's LegendPlacement also has
    /// Top, Left and Right.
    /// </summary>
    public enum LegendPlacement
    {
        Bottom
    }

    public enum ChartLegendOverflowMode
    {
        Wrap
    }

    public class ChartColorCollection : List<Color>
    {
    }

    public class ChartSeriesCollection : ObservableCollection<ChartSeries>
    {
    }

    public class ChartBehaviorCollection : ObservableCollection<ChartBehavior>
    {
    }

    public class ChartSelectionChangingEventArgs : EventArgs
    {
        public ChartSelectionChangingEventArgs(ChartSeries selectedSeries, int selectedDataPointIndex)
        {
            SelectedSeries = selectedSeries;
            SelectedDataPointIndex = selectedDataPointIndex;
        }

        public ChartSeries SelectedSeries { get; }

        public int SelectedDataPointIndex { get; }

        public bool Cancel { get; set; }
    }


    /// <summary>
    /// Syncfusion's chart lays out and renders its series, axes and legend, and animates and shows
    /// tooltips when these are enabled. This stub renders nothing. Its series, axes, legend and
    /// behaviours only store their values and receive the chart's binding context, and
    /// SelectionChanging fires only when code sets SelectedDataPointIndex, not from a tap on the
    /// chart.
    /// </summary>
    public class SfChart : View
    {
        public static readonly BindableProperty SeriesProperty = BindableProperty.Create(nameof(Series), typeof(ChartSeriesCollection), typeof(SfChart), null, propertyChanged: (b, o, n) => ((SfChart)b).OnSeriesChanged((ChartSeriesCollection)o, (ChartSeriesCollection)n), defaultValueCreator: b => ((SfChart)b).Attach(new ChartSeriesCollection()));
        public static readonly BindableProperty PrimaryAxisProperty = BindableProperty.Create(nameof(PrimaryAxis), typeof(ChartAxis), typeof(SfChart), null, propertyChanged: (b, o, n) => SfChart.Inherit(b, n));
        public static readonly BindableProperty SecondaryAxisProperty = BindableProperty.Create(nameof(SecondaryAxis), typeof(ChartAxis), typeof(SfChart), null, propertyChanged: (b, o, n) => SfChart.Inherit(b, n));
        public static readonly BindableProperty ColorModelProperty = BindableProperty.Create(nameof(ColorModel), typeof(ChartColorModel), typeof(SfChart), null, propertyChanged: (b, o, n) => SfChart.Inherit(b, n));
        public static readonly BindableProperty LegendProperty = BindableProperty.Create(nameof(Legend), typeof(ChartLegend), typeof(SfChart), null, propertyChanged: (b, o, n) => SfChart.Inherit(b, n));

        public event EventHandler<ChartSelectionChangingEventArgs> SelectionChanging;

        public ChartBehaviorCollection ChartBehaviors { get; } = new ChartBehaviorCollection();

        public ChartSeriesCollection Series
        {
            get => (ChartSeriesCollection)GetValue(SeriesProperty);
            set => SetValue(SeriesProperty, value);
        }

        public ChartAxis PrimaryAxis
        {
            get => (ChartAxis)GetValue(PrimaryAxisProperty);
            set => SetValue(PrimaryAxisProperty, value);
        }

        public ChartAxis SecondaryAxis
        {
            get => (ChartAxis)GetValue(SecondaryAxisProperty);
            set => SetValue(SecondaryAxisProperty, value);
        }

        public ChartColorModel ColorModel
        {
            get => (ChartColorModel)GetValue(ColorModelProperty);
            set => SetValue(ColorModelProperty, value);
        }

        public ChartLegend Legend
        {
            get => (ChartLegend)GetValue(LegendProperty);
            set => SetValue(LegendProperty, value);
        }

        internal static void Inherit(BindableObject owner, object child)
        {
            if (child is BindableObject bindable)
                SetInheritedBindingContext(bindable, owner.BindingContext);
        }

        internal bool RaiseSelectionChanging(ChartSeries series, int index)
        {
            var args = new ChartSelectionChangingEventArgs(series, index);
            SelectionChanging?.Invoke(this, args);
            return !args.Cancel;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var series in Series)
                Inherit(this, series);
            foreach (var behavior in ChartBehaviors)
                Inherit(this, behavior);
            Inherit(this, PrimaryAxis);
            Inherit(this, SecondaryAxis);
            Inherit(this, ColorModel);
            Inherit(this, Legend);
        }

        private ChartSeriesCollection Attach(ChartSeriesCollection series)
        {
            series.CollectionChanged += OnSeriesCollectionChanged;
            return series;
        }

        private void OnSeriesChanged(ChartSeriesCollection oldSeries, ChartSeriesCollection newSeries)
        {
            if (oldSeries != null)
            {
                oldSeries.CollectionChanged -= OnSeriesCollectionChanged;
                foreach (var series in oldSeries)
                    series.Parent = null;
            }
            if (newSeries != null)
            {
                Attach(newSeries);
                foreach (var series in newSeries)
                    series.Parent = this;
            }
        }

        private void OnSeriesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (ChartSeries series in e.OldItems)
                    series.Parent = null;
            if (e.NewItems != null)
                foreach (ChartSeries series in e.NewItems)
                    series.Parent = this;
        }
    }

    public abstract class ChartSeries : Element
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(ChartSeries), null);
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(ChartSeries), true);
        public static readonly BindableProperty LabelProperty = BindableProperty.Create(nameof(Label), typeof(string), typeof(ChartSeries), null);
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(ChartSeries), Color.Default);
        public static readonly BindableProperty ColorModelProperty = BindableProperty.Create(nameof(ColorModel), typeof(ChartColorModel), typeof(ChartSeries), null, propertyChanged: (b, o, n) => SfChart.Inherit(b, n));
        public static readonly BindableProperty DataMarkerProperty = BindableProperty.Create(nameof(DataMarker), typeof(ChartDataMarker), typeof(ChartSeries), null, propertyChanged: (b, o, n) => SfChart.Inherit(b, n));
        public static readonly BindableProperty EnableAnimationProperty = BindableProperty.Create(nameof(EnableAnimation), typeof(bool), typeof(ChartSeries), false);
        public static readonly BindableProperty EnableDataPointSelectionProperty = BindableProperty.Create(nameof(EnableDataPointSelection), typeof(bool), typeof(ChartSeries), false);
        public static readonly BindableProperty EnableTooltipProperty = BindableProperty.Create(nameof(EnableTooltip), typeof(bool), typeof(ChartSeries), false);
        public static readonly BindableProperty IsVisibleOnLegendProperty = BindableProperty.Create(nameof(IsVisibleOnLegend), typeof(bool), typeof(ChartSeries), true);
        public static readonly BindableProperty XBindingPathProperty = BindableProperty.Create(nameof(XBindingPath), typeof(string), typeof(ChartSeries), null);
        public static readonly BindableProperty YBindingPathProperty = BindableProperty.Create(nameof(YBindingPath), typeof(string), typeof(ChartSeries), null);
        public static readonly BindableProperty YAxisProperty = BindableProperty.Create(nameof(YAxis), typeof(ChartAxis), typeof(ChartSeries), null, propertyChanged: (b, o, n) => SfChart.Inherit(b, n));
        public static readonly BindableProperty SelectedDataPointIndexProperty = BindableProperty.Create(nameof(SelectedDataPointIndex), typeof(int), typeof(ChartSeries), -1, propertyChanged: (b, o, n) => ((ChartSeries)b).OnSelectedDataPointIndexChanged((int)o, (int)n));

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public ChartColorModel ColorModel
        {
            get => (ChartColorModel)GetValue(ColorModelProperty);
            set => SetValue(ColorModelProperty, value);
        }

        public ChartDataMarker DataMarker
        {
            get => (ChartDataMarker)GetValue(DataMarkerProperty);
            set => SetValue(DataMarkerProperty, value);
        }

        public bool EnableAnimation
        {
            get => (bool)GetValue(EnableAnimationProperty);
            set => SetValue(EnableAnimationProperty, value);
        }

        public bool EnableDataPointSelection
        {
            get => (bool)GetValue(EnableDataPointSelectionProperty);
            set => SetValue(EnableDataPointSelectionProperty, value);
        }

        public bool EnableTooltip
        {
            get => (bool)GetValue(EnableTooltipProperty);
            set => SetValue(EnableTooltipProperty, value);
        }

        public bool IsVisibleOnLegend
        {
            get => (bool)GetValue(IsVisibleOnLegendProperty);
            set => SetValue(IsVisibleOnLegendProperty, value);
        }

        public string XBindingPath
        {
            get => (string)GetValue(XBindingPathProperty);
            set => SetValue(XBindingPathProperty, value);
        }

        public string YBindingPath
        {
            get => (string)GetValue(YBindingPathProperty);
            set => SetValue(YBindingPathProperty, value);
        }

        public ChartAxis YAxis
        {
            get => (ChartAxis)GetValue(YAxisProperty);
            set => SetValue(YAxisProperty, value);
        }

        public int SelectedDataPointIndex
        {
            get => (int)GetValue(SelectedDataPointIndexProperty);
            set => SetValue(SelectedDataPointIndexProperty, value);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            SfChart.Inherit(this, ColorModel);
            SfChart.Inherit(this, DataMarker);
            SfChart.Inherit(this, YAxis);
        }

        private bool undoingSelection;

        private void OnSelectedDataPointIndexChanged(int oldIndex, int newIndex)
        {
            if (undoingSelection || newIndex < 0)
                return;
            if (EnableDataPointSelection && Parent is SfChart chart && chart.RaiseSelectionChanging(this, newIndex))
                return;
            // A selection that is not allowed, or that a SelectionChanging handler cancels, is undone.
            undoingSelection = true;
            SelectedDataPointIndex = oldIndex;
            undoingSelection = false;
        }
    }

    public class ColumnSeries : ChartSeries
    {
        public static readonly BindableProperty WidthProperty = BindableProperty.Create(nameof(Width), typeof(double), typeof(ColumnSeries), 0.8d);
        public static readonly BindableProperty SpacingProperty = BindableProperty.Create(nameof(Spacing), typeof(double), typeof(ColumnSeries), 0d);
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(ColumnSeries), default(CornerRadius));

        public double Width
        {
            get => (double)GetValue(WidthProperty);
            set => SetValue(WidthProperty, value);
        }

        public double Spacing
        {
            get => (double)GetValue(SpacingProperty);
            set => SetValue(SpacingProperty, value);
        }

        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
    }

    public class StackingColumnSeries : ChartSeries
    {
        public static readonly BindableProperty WidthProperty = BindableProperty.Create(nameof(Width), typeof(double), typeof(StackingColumnSeries), 0.8d);

        public double Width
        {
            get => (double)GetValue(WidthProperty);
            set => SetValue(WidthProperty, value);
        }
    }

    public class LineSeries : ChartSeries
    {
    }

    public class ScatterSeries : ChartSeries
    {
        public static readonly BindableProperty ScatterHeightProperty = BindableProperty.Create(nameof(ScatterHeight), typeof(double), typeof(ScatterSeries), 0d);
        public static readonly BindableProperty ScatterWidthProperty = BindableProperty.Create(nameof(ScatterWidth), typeof(double), typeof(ScatterSeries), 0d);
        public static readonly BindableProperty StrokeColorProperty = BindableProperty.Create(nameof(StrokeColor), typeof(Color), typeof(ScatterSeries), Color.Default);
        public static readonly BindableProperty StrokeWidthProperty = BindableProperty.Create(nameof(StrokeWidth), typeof(double), typeof(ScatterSeries), 0d);

        public double ScatterHeight
        {
            get => (double)GetValue(ScatterHeightProperty);
            set => SetValue(ScatterHeightProperty, value);
        }

        public double ScatterWidth
        {
            get => (double)GetValue(ScatterWidthProperty);
            set => SetValue(ScatterWidthProperty, value);
        }

        public Color StrokeColor
        {
            get => (Color)GetValue(StrokeColorProperty);
            set => SetValue(StrokeColorProperty, value);
        }

        public double StrokeWidth
        {
            get => (double)GetValue(StrokeWidthProperty);
            set => SetValue(StrokeWidthProperty, value);
        }
    }

    public class ChartColorModel : BindableObject
    {
        public static readonly BindableProperty PaletteProperty = BindableProperty.Create(nameof(Palette), typeof(ChartColorPalette), typeof(ChartColorModel), ChartColorPalette.Custom);
        public static readonly BindableProperty CustomBrushesProperty = BindableProperty.Create(nameof(CustomBrushes), typeof(List<Color>), typeof(ChartColorModel), null, defaultValueCreator: b => new List<Color>());

        public ChartColorPalette Palette
        {
            get => (ChartColorPalette)GetValue(PaletteProperty);
            set => SetValue(PaletteProperty, value);
        }

        public List<Color> CustomBrushes
        {
            get => (List<Color>)GetValue(CustomBrushesProperty);
            set => SetValue(CustomBrushesProperty, value);
        }
    }

    public class ChartDataMarker : BindableObject
    {
        public static readonly BindableProperty LabelStyleProperty = BindableProperty.Create(nameof(LabelStyle), typeof(DataMarkerLabelStyle), typeof(ChartDataMarker), null);
        public static readonly BindableProperty LabelTemplateProperty = BindableProperty.Create(nameof(LabelTemplate), typeof(DataTemplate), typeof(ChartDataMarker), null);
        public static readonly BindableProperty MarkerColorProperty = BindableProperty.Create(nameof(MarkerColor), typeof(Color), typeof(ChartDataMarker), Color.Default);

        public DataMarkerLabelStyle LabelStyle
        {
            get => (DataMarkerLabelStyle)GetValue(LabelStyleProperty);
            set => SetValue(LabelStyleProperty, value);
        }

        public DataTemplate LabelTemplate
        {
            get => (DataTemplate)GetValue(LabelTemplateProperty);
            set => SetValue(LabelTemplateProperty, value);
        }

        public Color MarkerColor
        {
            get => (Color)GetValue(MarkerColorProperty);
            set => SetValue(MarkerColorProperty, value);
        }
    }

    public class ChartLabelStyle : BindableObject
    {
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(ChartLabelStyle), Color.Default);
        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(ChartLabelStyle), FontAttributes.None);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(ChartLabelStyle), null);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(ChartLabelStyle), 0d);
        public static readonly BindableProperty LabelFormatProperty = BindableProperty.Create(nameof(LabelFormat), typeof(string), typeof(ChartLabelStyle), null);
        public static readonly BindableProperty MarginProperty = BindableProperty.Create(nameof(Margin), typeof(Thickness), typeof(ChartLabelStyle), default(Thickness));

        public Color BackgroundColor
        {
            get => (Color)GetValue(BackgroundColorProperty);
            set => SetValue(BackgroundColorProperty, value);
        }

        public FontAttributes FontAttributes
        {
            get => (FontAttributes)GetValue(FontAttributesProperty);
            set => SetValue(FontAttributesProperty, value);
        }

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public string LabelFormat
        {
            get => (string)GetValue(LabelFormatProperty);
            set => SetValue(LabelFormatProperty, value);
        }

        public Thickness Margin
        {
            get => (Thickness)GetValue(MarginProperty);
            set => SetValue(MarginProperty, value);
        }
    }

    public class ChartAxisLabelStyle : ChartLabelStyle
    {
    }

    public class DataMarkerLabelStyle : ChartLabelStyle
    {
        public static readonly BindableProperty LabelPositionProperty = BindableProperty.Create(nameof(LabelPosition), typeof(DataMarkerLabelPosition), typeof(DataMarkerLabelStyle), DataMarkerLabelPosition.Auto);

        public DataMarkerLabelPosition LabelPosition
        {
            get => (DataMarkerLabelPosition)GetValue(LabelPositionProperty);
            set => SetValue(LabelPositionProperty, value);
        }
    }

    public class ChartLineStyle : BindableObject
    {
        public static readonly BindableProperty StrokeColorProperty = BindableProperty.Create(nameof(StrokeColor), typeof(Color), typeof(ChartLineStyle), Color.Default);
        public static readonly BindableProperty StrokeWidthProperty = BindableProperty.Create(nameof(StrokeWidth), typeof(double), typeof(ChartLineStyle), 1d);

        public Color StrokeColor
        {
            get => (Color)GetValue(StrokeColorProperty);
            set => SetValue(StrokeColorProperty, value);
        }

        public double StrokeWidth
        {
            get => (double)GetValue(StrokeWidthProperty);
            set => SetValue(StrokeWidthProperty, value);
        }
    }

    public class ChartAxisTickStyle : ChartLineStyle
    {
        public static readonly BindableProperty TickSizeProperty = BindableProperty.Create(nameof(TickSize), typeof(double), typeof(ChartAxisTickStyle), 0d);

        public double TickSize
        {
            get => (double)GetValue(TickSizeProperty);
            set => SetValue(TickSizeProperty, value);
        }
    }

    public class ChartAxisTitle : BindableObject
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(ChartAxisTitle), null);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }

    public abstract class ChartAxis : BindableObject
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(ChartAxis), true);
        public static readonly BindableProperty LabelStyleProperty = BindableProperty.Create(nameof(LabelStyle), typeof(ChartAxisLabelStyle), typeof(ChartAxis), null, defaultValueCreator: b => new ChartAxisLabelStyle());
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(ChartAxisTitle), typeof(ChartAxis), null);
        public static readonly BindableProperty AxisLineStyleProperty = BindableProperty.Create(nameof(AxisLineStyle), typeof(ChartLineStyle), typeof(ChartAxis), null);
        public static readonly BindableProperty MajorTickStyleProperty = BindableProperty.Create(nameof(MajorTickStyle), typeof(ChartAxisTickStyle), typeof(ChartAxis), null);
        public static readonly BindableProperty MinorTickStyleProperty = BindableProperty.Create(nameof(MinorTickStyle), typeof(ChartAxisTickStyle), typeof(ChartAxis), null);
        public static readonly BindableProperty ShowMajorGridLinesProperty = BindableProperty.Create(nameof(ShowMajorGridLines), typeof(bool), typeof(ChartAxis), true);
        public static readonly BindableProperty ShowMinorGridLinesProperty = BindableProperty.Create(nameof(ShowMinorGridLines), typeof(bool), typeof(ChartAxis), true);

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        public ChartAxisLabelStyle LabelStyle
        {
            get => (ChartAxisLabelStyle)GetValue(LabelStyleProperty);
            set => SetValue(LabelStyleProperty, value);
        }

        public ChartAxisTitle Title
        {
            get => (ChartAxisTitle)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public ChartLineStyle AxisLineStyle
        {
            get => (ChartLineStyle)GetValue(AxisLineStyleProperty);
            set => SetValue(AxisLineStyleProperty, value);
        }

        public ChartAxisTickStyle MajorTickStyle
        {
            get => (ChartAxisTickStyle)GetValue(MajorTickStyleProperty);
            set => SetValue(MajorTickStyleProperty, value);
        }

        public ChartAxisTickStyle MinorTickStyle
        {
            get => (ChartAxisTickStyle)GetValue(MinorTickStyleProperty);
            set => SetValue(MinorTickStyleProperty, value);
        }

        public bool ShowMajorGridLines
        {
            get => (bool)GetValue(ShowMajorGridLinesProperty);
            set => SetValue(ShowMajorGridLinesProperty, value);
        }

        public bool ShowMinorGridLines
        {
            get => (bool)GetValue(ShowMinorGridLinesProperty);
            set => SetValue(ShowMinorGridLinesProperty, value);
        }
    }

    public class CategoryAxis : ChartAxis
    {
    }

    public class NumericalAxis : ChartAxis
    {
        public static readonly BindableProperty MinimumProperty = BindableProperty.Create(nameof(Minimum), typeof(double), typeof(NumericalAxis), double.NaN);
        public static readonly BindableProperty MaximumProperty = BindableProperty.Create(nameof(Maximum), typeof(double), typeof(NumericalAxis), double.NaN);
        public static readonly BindableProperty IntervalProperty = BindableProperty.Create(nameof(Interval), typeof(double), typeof(NumericalAxis), double.NaN);

        public double Minimum
        {
            get => (double)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public double Maximum
        {
            get => (double)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public double Interval
        {
            get => (double)GetValue(IntervalProperty);
            set => SetValue(IntervalProperty, value);
        }
    }

    public class ChartLegend : BindableObject
    {
        public static readonly BindableProperty DockPositionProperty = BindableProperty.Create(nameof(DockPosition), typeof(LegendPlacement), typeof(ChartLegend), LegendPlacement.Bottom);
        public static readonly BindableProperty IconHeightProperty = BindableProperty.Create(nameof(IconHeight), typeof(double), typeof(ChartLegend), 0d);
        public static readonly BindableProperty IconWidthProperty = BindableProperty.Create(nameof(IconWidth), typeof(double), typeof(ChartLegend), 0d);
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ChartLegend), null);
        public static readonly BindableProperty MarginProperty = BindableProperty.Create(nameof(Margin), typeof(Thickness), typeof(ChartLegend), default(Thickness));
        public static readonly BindableProperty OverflowModeProperty = BindableProperty.Create(nameof(OverflowMode), typeof(ChartLegendOverflowMode), typeof(ChartLegend), ChartLegendOverflowMode.Wrap);

        public LegendPlacement DockPosition
        {
            get => (LegendPlacement)GetValue(DockPositionProperty);
            set => SetValue(DockPositionProperty, value);
        }

        public double IconHeight
        {
            get => (double)GetValue(IconHeightProperty);
            set => SetValue(IconHeightProperty, value);
        }

        public double IconWidth
        {
            get => (double)GetValue(IconWidthProperty);
            set => SetValue(IconWidthProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public Thickness Margin
        {
            get => (Thickness)GetValue(MarginProperty);
            set => SetValue(MarginProperty, value);
        }

        public ChartLegendOverflowMode OverflowMode
        {
            get => (ChartLegendOverflowMode)GetValue(OverflowModeProperty);
            set => SetValue(OverflowModeProperty, value);
        }
    }

    public abstract class ChartBehavior : BindableObject
    {
    }

    /// <summary>
    /// Syncfusion's tooltip behaviour shows a tooltip over a touched data point; in this stub
    /// Duration is only stored, and no tooltip is ever shown.
    /// </summary>
    public class ChartTooltipBehavior : ChartBehavior
    {
        public static readonly BindableProperty DurationProperty = BindableProperty.Create(nameof(Duration), typeof(double), typeof(ChartTooltipBehavior), 0d);

        public double Duration
        {
            get => (double)GetValue(DurationProperty);
            set => SetValue(DurationProperty, value);
        }
    }
}
