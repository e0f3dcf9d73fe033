/*
 * A horizontal progress bar that shows a percentage as the filled share of a bar, split into two
 * proportional grid columns. Seven bindable properties hold the settings, and each setter stores
 * its value through SetValue. The OnPropertyChanged override then copies each changed value onto
 * named elements created by InitializeComponent: two box segments, a grid row and two grid
 * columns. A property left at its default never triggers that copy, so the matching element keeps
 * its markup value until the property is set to something else.
 */
using System.Runtime.CompilerServices;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PercentageHorizontalRoundedBarView : ContentView
    {
        /// <summary>
        /// Every property here is registered TwoWay, and its default is 0, false or Color.Default
        /// depending on type.
        /// </summary>
        public static readonly BindableProperty PercentageProperty =
            BindableProperty.Create(nameof(Percentage), typeof(double), typeof(PercentageHorizontalRoundedBarView), default(double), BindingMode.TwoWay);

        public static readonly BindableProperty BarHeightProperty =
            BindableProperty.Create(nameof(BarHeight), typeof(double), typeof(PercentageHorizontalRoundedBarView), default(double), BindingMode.TwoWay);


        public static readonly BindableProperty BarBackgroundColorProperty =
            BindableProperty.Create(nameof(BarBackgroundColor), typeof(Color), typeof(PercentageHorizontalRoundedBarView), Color.Default, BindingMode.TwoWay);


        public static readonly BindableProperty BarColorProperty =
            BindableProperty.Create(nameof(BarColor), typeof(Color), typeof(PercentageHorizontalRoundedBarView), Color.Default, BindingMode.TwoWay);


        public static readonly BindableProperty ShowMarkerProperty =
            BindableProperty.Create(nameof(ShowMarker), typeof(bool), typeof(PercentageHorizontalRoundedBarView), default(bool), BindingMode.TwoWay);


        public static readonly BindableProperty MarkerCornerRadiusProperty =
            BindableProperty.Create(nameof(MarkerCornerRadius), typeof(double), typeof(PercentageHorizontalRoundedBarView), default(double), BindingMode.TwoWay);

        public static readonly BindableProperty MarkerOffsetProperty =
           BindableProperty.Create(nameof(MarkerOffset), typeof(double), typeof(PercentageHorizontalRoundedBarView), default(double), BindingMode.TwoWay);

        public double Percentage
        {
            get => (double)GetValue(PercentageProperty);
            set => SetValue(PercentageProperty, value);
        }

        /// <summary>
        /// Zero or negative percentages are shown as 0.1 so a thin sliver of fill stays visible
        /// instead of a zero-width column; percentages above 100 are shown as 100.
        /// </summary>
        private double ActualDisplayPercentage => Percentage > 100 ? 100 : Percentage > 0 ? Percentage : 0.1;

        public double BarHeight
        {
            get => (double)GetValue(BarHeightProperty);
            set => SetValue(BarHeightProperty, value);
        }

        public Color BarBackgroundColor
        {
            get => (Color)GetValue(BarBackgroundColorProperty);
            set => SetValue(BarBackgroundColorProperty, value);
        }

        public Color BarColor
        {
            get => (Color)GetValue(BarColorProperty);
            set => SetValue(BarColorProperty, value);
        }

        public bool ShowMarker
        {
            get => (bool)GetValue(ShowMarkerProperty);
            set => SetValue(ShowMarkerProperty, value);
        }

        public double MarkerCornerRadius
        {
            get => (double)GetValue(MarkerCornerRadiusProperty);
            set => SetValue(MarkerCornerRadiusProperty, value);
        }

        public double MarkerOffset
        {
            get => (double)GetValue(MarkerOffsetProperty);
            set => SetValue(MarkerOffsetProperty, value);
        }

        public PercentageHorizontalRoundedBarView()
        {
            InitializeComponent();
        }

        private double CalculateOffset(double offsetValue) => offsetValue > 0 ? offsetValue * -1 : 0;
        
        /// <summary>
        /// This runs after the base class has raised the change, and it keys on the property name
        /// passed in. Names that are not listed fall through to the default case and are ignored.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            switch (propertyName)
            {
                case nameof(MarkerCornerRadius):
                    // The background segment takes the same radius so both ends of the bar are
                    // rounded alike.
                    boxMarkerSegment.CornerRadius = MarkerCornerRadius;
                    boxBackgroundSegment.CornerRadius = MarkerCornerRadius;
                    break;
                case nameof(ShowMarker):
                    boxMarkerSegment.IsVisible = ShowMarker;
                    break;
                case nameof(BarColor):
                    boxMarkerSegment.BackgroundColor = BarColor;
                    break;
                case nameof(BarBackgroundColor):
                    boxBackgroundSegment.BackgroundColor = BarBackgroundColor;
                    break;
                case nameof(BarHeight):
                    gridRow.Height = BarHeight;
                    break;
                case nameof(MarkerOffset):
                    // The offset becomes equal top and bottom margins, with zero left and right
                    // margins, for both segments. A positive offset makes each segment thinner
                    // within the row height set by BarHeight.
                    boxBackgroundSegment.Margin = new Thickness(0, MarkerOffset,0, MarkerOffset);
                    boxMarkerSegment.Margin = new Thickness(0, MarkerOffset, 0, MarkerOffset);
                    break;
                case nameof(Percentage):
                    // This guards against the column fields not being assigned yet, so a
                    // Percentage change at that point updates nothing.
                    if (gridFirstColumn != null && gridSecondColumn != null)
                    {
                        // The two star widths always add up to 100, so the first column's share
                        // equals the display percentage. For example, 30 gives 30* and 70*. An
                        // input of 0 gives 0.1* and 99.9*, and an input of 150 gives 100* and 0*,
                        // which leaves the second column empty.
                        gridFirstColumn.Width = new GridLength(ActualDisplayPercentage, GridUnitType.Star);
                        gridSecondColumn.Width = new GridLength(100 - ActualDisplayPercentage, GridUnitType.Star);
                    }
                    break;
                default:
                    break;
            }

        }
    }
}
