/*
 * Draws a horizontal bar as a one-row, two-column grid. The first BoxView fills its share in
 * BarColor, and the second fills the rest in BarBackgroundColor, with star widths taken from
 * Percentage. A change to Percentage, BarHeight, BarColor or BarBackgroundColor calls UpdateBar,
 * and the constructor calls it once so the defaults are drawn. ShowMarker and ShowTooltip have no
 * change handler here and do not affect the drawing.
 */
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    /// <summary>
    /// A horizontal bar filled to Percentage (0 to 100) in BarColor over BarBackgroundColor,
    /// BarHeight high. ShowMarker and ShowTooltip are held for the platform to read.
    /// </summary>
    public class PercentageHorizontalBarView : ContentView
    {
        public static readonly BindableProperty PercentageProperty =
            BindableProperty.Create(nameof(Percentage), typeof(double), typeof(PercentageHorizontalBarView), 0d, propertyChanged: OnBarChanged);

        public static readonly BindableProperty BarHeightProperty =
            BindableProperty.Create(nameof(BarHeight), typeof(double), typeof(PercentageHorizontalBarView), 8d, propertyChanged: OnBarChanged);

        public static readonly BindableProperty BarColorProperty =
            BindableProperty.Create(nameof(BarColor), typeof(Color), typeof(PercentageHorizontalBarView), Color.Default, propertyChanged: OnBarChanged);

        public static readonly BindableProperty BarBackgroundColorProperty =
            BindableProperty.Create(nameof(BarBackgroundColor), typeof(Color), typeof(PercentageHorizontalBarView), Color.Default, propertyChanged: OnBarChanged);

        public static readonly BindableProperty ShowMarkerProperty =
            BindableProperty.Create(nameof(ShowMarker), typeof(bool), typeof(PercentageHorizontalBarView), false);

        public static readonly BindableProperty ShowTooltipProperty =
            BindableProperty.Create(nameof(ShowTooltip), typeof(bool), typeof(PercentageHorizontalBarView), false);

        /// <summary>
        /// The grid and both boxes are built once. UpdateBar changes only their height, colors and
        /// column widths, never the children.
        /// </summary>
        private readonly Grid bar;
        private readonly BoxView filled = new BoxView();
        private readonly BoxView rest = new BoxView();

        public PercentageHorizontalBarView()
        {
            // Zero spacing keeps the two columns touching, so the bar reads as one strip.
            bar = new Grid { ColumnSpacing = 0, RowSpacing = 0 };
            bar.ColumnDefinitions.Add(new ColumnDefinition());
            bar.ColumnDefinitions.Add(new ColumnDefinition());
            bar.Children.Add(filled, 0, 0);
            bar.Children.Add(rest, 1, 0);
            Content = bar;
            // This call draws the defaults (0 percent, height 8, default colors), because default
            // values never trigger the change callbacks.
            UpdateBar();
        }

        public double Percentage
        {
            get => (double)GetValue(PercentageProperty);
            set => SetValue(PercentageProperty, value);
        }

        public double BarHeight
        {
            get => (double)GetValue(BarHeightProperty);
            set => SetValue(BarHeightProperty, value);
        }

        public Color BarColor
        {
            get => (Color)GetValue(BarColorProperty);
            set => SetValue(BarColorProperty, value);
        }

        public Color BarBackgroundColor
        {
            get => (Color)GetValue(BarBackgroundColorProperty);
            set => SetValue(BarBackgroundColorProperty, value);
        }

        public bool ShowMarker
        {
            get => (bool)GetValue(ShowMarkerProperty);
            set => SetValue(ShowMarkerProperty, value);
        }

        public bool ShowTooltip
        {
            get => (bool)GetValue(ShowTooltipProperty);
            set => SetValue(ShowTooltipProperty, value);
        }

        private static void OnBarChanged(BindableObject bindable, object oldValue, object newValue) =>
            ((PercentageHorizontalBarView)bindable).UpdateBar();

        private void UpdateBar()
        {
            // Out-of-range values are held to 0..100 so both columns keep a valid width.
            var percentage = Percentage < 0 ? 0 : Percentage > 100 ? 100 : Percentage;
            bar.HeightRequest = BarHeight;
            bar.BackgroundColor = BarBackgroundColor;
            filled.Color = BarColor;
            // The unfilled box takes the background color too, so the rest of the bar matches the
            // grid behind it.
            rest.Color = BarBackgroundColor;
            // Star widths split the bar in proportion. For example, 30 gives 30* and 70*, so the
            // filled box takes 30% of the width, and 0 gives 0* and 100*, an empty bar.
            bar.ColumnDefinitions[0].Width = new GridLength(percentage, GridUnitType.Star);
            bar.ColumnDefinitions[1].Width = new GridLength(100 - percentage, GridUnitType.Star);
        }
    }
}
