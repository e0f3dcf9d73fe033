/*
 * Drives a usage chart bound to a UsageGraphViewModel. When the usage history or its grouped line
 * items change, it rebuilds the chart's series: one colored column series at Month granularity,
 * and one stacked column series per group otherwise. GetColor maps category color names to fixed
 * hex colors, and each rebuild passes color/label pairs to CreateLineItemsColorSchema for the
 * reference legend. Two arrow images page the period backwards or forwards through the view
 * model's paginator, sliding the period strip out and back in around the reload. The ShowFilters
 * and EnableColumnSelection bindable properties toggle the filter views and column point
 * selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Syncfusion.SfChart.XForms;
using DRALEVIA.Mobile.Controls.DynamicContentView;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.ViewModels.Helpers;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UsageGraphView : ContentViewBase
    {
        /// <summary>
        /// Shared gate read by both arrow commands' CanExecute lambdas; a tap handler clears it for
        /// the length of its animation and page load, then sets it again.
        /// </summary>
        bool canExecute;
        Command imgLeftPeriodInervalTapGestureCommand;
        Command imgRightPeriodIntervalTapGestureCommand;

        /// <summary>
        /// Backed by ShowFiltersProperty; OnPropertyChanged copies its value onto the granularity
        /// tabs, chart type tabs and period interval views.
        /// </summary>
        public bool ShowFilters
        {
            get { return (bool)GetValue(ShowFiltersProperty); }
            set { SetValue(ShowFiltersProperty, value); }
        }

        /// <summary>
        /// Backed by EnableColumnSelectionProperty; OnPropertyChanged pushes it onto every column
        /// and stacking column series and attaches or detaches ChartSelectionChanging.
        /// </summary>
        public bool EnableColumnSelection
        {
            get { return (bool)GetValue(EnableColumnSelectionProperty); }
            set { SetValue(EnableColumnSelectionProperty, value); }
        }

        private int selectedColumnIndex = -1;

        /// <summary>
        /// Relative column width given to each stacked series built in AddStackingColumnsToChart.
        /// </summary>
        private const double chartColumnsWidth = 0.35;

        /// <summary>
        /// Category name to color cache; GetCategoryColor reads it and SetCategoryColor writes it.
        /// </summary>
        private IDictionary<string, Color> CategoryColors { get; set; }

        public UsageGraphView()
        {
            InitializeComponent();
            CategoryColors = new Dictionary<string, Color>();
            var imgLeftPeriodInervalTapGestureRecognizer = new TapGestureRecognizer();
            // The execute lambda awaits the handler, which re-enables the gate itself when it
            // finishes.
            imgLeftPeriodInervalTapGestureCommand = new Command(
                execute: async () => await HandleImgLeftPeriodInervalTapped(),
                canExecute: () => canExecute
                );
            imgLeftPeriodInervalTapGestureRecognizer.Command = imgLeftPeriodInervalTapGestureCommand;
            imgLeftPeriodInerval.GestureRecognizers.Add(imgLeftPeriodInervalTapGestureRecognizer);

            var imgRightPeriodIntervalTapGestureRecognizer = new TapGestureRecognizer();
            imgRightPeriodIntervalTapGestureCommand = new Command(
                execute: async () => await HandleImgRightPeriodInervalTapped(),
                canExecute: () => canExecute
                );
            imgRightPeriodIntervalTapGestureRecognizer.Command = imgRightPeriodIntervalTapGestureCommand;
            imgRightPeriodInerval.GestureRecognizers.Add(imgRightPeriodIntervalTapGestureRecognizer);
            // Set only after both commands exist, so the arrows accept taps from here on.
            canExecute = true;
            if(EnableColumnSelection)
            {
                chart.SelectionChanging += ChartSelectionChanging;
            }
            // Subscribes to whatever ViewModel holds at construction; the handler ignores senders
            // that are not a UsageGraphViewModel.
            ViewModel.PropertyChanged += ViewModelPropertyChanged;
        }

        /// <summary>
        /// Reacts to the view model's property changes by reshaping the chart or, for a selected
        /// detail item, filling the details grid.
        /// </summary>
        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is UsageGraphViewModel)
            {
                if (e.PropertyName == "UsageHistory" || e.PropertyName == "UsageHistoryGroupedLineItems")
                {
                    // Snapshots the current series, then refills a new ChartSeriesCollection with
                    // them in the same order.
                    var series = chart.Series.ToList();
                    chart.Series = new ChartSeriesCollection();
                    chart.Series.Clear();
                    series.ForEach(series =>
                    {
                        chart.Series.Add(series);
                    });
                    // The single column series is shown only for Month granularity; every other
                    // granularity uses stacked series built from the grouped line items.
                    usageHistoryColumnSeries.IsVisible = (ViewModel as UsageGraphViewModel).SelectedGranularity == GetUsageInfoRequest.GranularityEnum.Month;
                    layChartColorsReference.Children.Clear();
                    // Stacked series from the previous data are removed before any new ones are
                    // added, so groups do not pile up across reloads.
                    RemoveOldStackedColumnsFromChart();
                    // Grouped items are used only when the column series is hidden; at Month
                    // granularity the column series is recolored instead. If the grouped items are
                    // null at another granularity, neither branch runs, and the chart keeps only
                    // its non-stacked series.
                    if ((ViewModel as UsageGraphViewModel).UsageHistoryGroupedLineItems != null && !usageHistoryColumnSeries.IsVisible)
                    {
                        AddStackingColumnsToChart((ViewModel as UsageGraphViewModel).UsageHistoryGroupedLineItems);
                    }
                    else if (usageHistoryColumnSeries.IsVisible)
                    {
                        SetColumnsColors();
                    }
                }
                else if (e.PropertyName == "SelectedUsageDetailItem" && (ViewModel as UsageGraphViewModel).IsUsageDetailItemSelected)
                {
                    AddSelectedUsageItemDetailsToGrid((ViewModel as UsageGraphViewModel).SelectedUsageDetailItem);
                }
            }
        }

        /// <summary>
        /// Runs for every property change on the view; only the two bindable properties below get
        /// extra handling.
        /// </summary>
        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == ShowFiltersProperty.PropertyName)
            {
                granularityTabsView.IsVisible = this.ShowFilters;
                chartTypeTabsView.IsVisible = this.ShowFilters;
                periodsIntervalView.IsVisible = this.ShowFilters;
            }
            else if (propertyName == EnableColumnSelectionProperty.PropertyName)
            {
                // When the chart has no column or stacking series, the new value is not applied
                // and the selection handler is left as it was.
                if (this.chart.Series.Any(s => s is ColumnSeries || s is StackingColumnSeries))
                {
                    foreach (var serie in this.chart.Series.Where(s => s is ColumnSeries || s is StackingColumnSeries))
                    {
                        serie.EnableDataPointSelection = this.EnableColumnSelection;
                    }
                    if (this.EnableColumnSelection)
                    {
                        this.chart.SelectionChanging += ChartSelectionChanging;
                    }
                    else
                    {
                        this.chart.SelectionChanging -= ChartSelectionChanging;
                    }
                }
            }
        }

        /// <summary>
        /// Pages to the previous period. With X=20 and Width=300, the strip slides right to 320
        /// over 250 ms, jumps to -640 (off the left side), and the paginator moves back and the
        /// graph reloads. It then slides in from the left to 0. With no previous page, it only
        /// nudges 10 units right and back.
        /// </summary>
        private async Task HandleImgLeftPeriodInervalTapped()
        {
            // Disables this command while the animation and reload run, so repeated taps cannot
            // page twice before the strip returns.
            canExecute = false;
            imgLeftPeriodInervalTapGestureCommand.ChangeCanExecute();
            var viewModel = ViewModel as UsageGraphViewModel;
            if (viewModel != null)
            {
                // The false argument is passed through unchanged; the paginator returned depends
                // on the current granularity.
                var paginator = viewModel
                    .GetSelectedPaginator(viewModel.SelectedGranularity, false);
                if (paginator != null && paginator.HasPreviousPage)
                {
                    double width = layPeriodInterval.Width + layPeriodInterval.X;
                    await layPeriodInterval.TranslateTo(width, 0, 250);
                    // Repositions the strip off the opposite side so the reloaded period appears
                    // to enter from the left.
                    layPeriodInterval.TranslationX = -2 * (layPeriodInterval.X + layPeriodInterval.Width);
                    paginator.MoveToPreviousPage();
                    // Called without await, so the slide-in below starts right after the reload is
                    // requested.
                    viewModel.LoadUsageGraph(paginator);
                    await layPeriodInterval.TranslateTo(0, 0, 250);
                }
                else
                {
                    await layPeriodInterval.TranslateTo(10, 0, 250);
                    await layPeriodInterval.TranslateTo(0, 0, 250);
                }
            }
            // Reached on every path, including a null view model, so the arrow is always
            // re-enabled.
            canExecute = true;
            imgLeftPeriodInervalTapGestureCommand.ChangeCanExecute();
        }

        /// <summary>
        /// Mirror of the left handler: the strip slides left, jumps to +2*(X+Width), the paginator
        /// moves forward, and the strip slides back to 0. A missing next page gives a 10-unit
        /// bounce to the left.
        /// </summary>
        private async Task HandleImgRightPeriodInervalTapped()
        {
            canExecute = false;
            imgRightPeriodIntervalTapGestureCommand.ChangeCanExecute();
            var viewModel = ViewModel as UsageGraphViewModel;
            if (viewModel != null)
            {
                // Temperature data is hidden for the whole page change and shown again afterwards,
                // only when a view model is present.
                viewModel.ShowTemperatureData = false;
                var paginator = viewModel.GetSelectedPaginator(viewModel.SelectedGranularity, false);
                if (paginator != null && paginator.HasNextPage)
                {
                    double width = -layPeriodInterval.Width - layPeriodInterval.X;
                    
                    await layPeriodInterval.TranslateTo(width, 0, 250);
                    layPeriodInterval.TranslationX = 2 * (layPeriodInterval.X + layPeriodInterval.Width);

                    paginator.MoveToNextPage();
                    viewModel.LoadUsageGraph(paginator);
                    
                    await layPeriodInterval.TranslateTo(0, 0, 250);
                }
                else
                {
                    await layPeriodInterval.TranslateTo(-10, 0, 250);
                    await layPeriodInterval.TranslateTo(0, 0, 250);
                }
                viewModel.ShowTemperatureData = true;
            }
            canExecute = true;
            imgRightPeriodIntervalTapGestureCommand.ChangeCanExecute();
        }

        /// <summary>
        /// Adds one StackingColumnSeries per group, each bound to the group's line items and
        /// colored from its first item's Color name. Groups are walked from last to first and each
        /// is inserted at index 0, so with groups A, B, C the chart ends up A, B, C ahead of the
        /// existing series. The legend pairs are collected in reverse order, C, B, A.
        /// </summary>
        private void AddStackingColumnsToChart(IList<IGrouping<string, UsageDetailsGroupedLineItem>> usageHistoryGroupedLineItems)
        {
            var count = usageHistoryGroupedLineItems.Count;
            var colorsList = new List<Tuple<Color, string>>();
            for (int i = 0; i < count; i++)
            {
                var lineItems = usageHistoryGroupedLineItems[count - 1 - i];
                // An empty group gives a null first item; GetColor(null) falls through to the
                // default color.
                var firstLineItem = lineItems.FirstOrDefault();
                var series = chart.Series;
                int index = 0;
                var seriesObject = new StackingColumnSeries()
                {
                    Label = lineItems.Key,
                    ItemsSource = lineItems.ToList(),
                    XBindingPath = "UsageDetails.PeriodAsText",
                    YBindingPath = "ActualPortion",
                    Width = chartColumnsWidth,
                    EnableAnimation = true,
                    EnableDataPointSelection = this.EnableColumnSelection,
                    ColorModel = new ChartColorModel
                    {
                        CustomBrushes = new List<Color>
                        {
                        GetColor(firstLineItem?.Color)
                        },
                        Palette = ChartColorPalette.Custom
                    }
                    
                };
                series.Insert(index, seriesObject);
                // The legend pair uses the same color as the series brush, keyed by the group's
                // key.
                colorsList.Add(new Tuple<Color, string>(GetColor((firstLineItem?.Color)), lineItems.Key));
            }
            // OrderBy on a bool is stable and sorts false before true, so an "Estimated" entry
            // moves to the end while the rest keep their order.
            CreateLineItemsColorSchema(colorsList
                .OrderBy(x => x.Item2 == "Estimated").ToList());
        }

        /// <summary>
        /// Returns the cached color for the category, or Transparent when the name has not been
        /// stored.
        /// </summary>
        private Color GetCategoryColor(string categoryName)
        {
            Color color;
            if (CategoryColors.TryGetValue(categoryName, out color))
            {
                return color;
            }
            return Color.Transparent;
        }

        /// <summary>
        /// Rejects null, empty or whitespace names for either argument; an existing entry for the
        /// category is overwritten.
        /// </summary>
        private void SetCategoryColor(string categoryName, string colorName)
        {
            if (string.IsNullOrWhiteSpace(categoryName))
            {
                throw new ArgumentException("Valid category name is required", nameof(categoryName));
            }

            if (string.IsNullOrWhiteSpace(colorName))
            {
                throw new ArgumentException("Valid color name is required", nameof(colorName));
            }

            CategoryColors[categoryName] = GetColor(colorName);
        }

        /// <summary>
        /// Builds a custom palette with one brush per usage detail that has at least one line item.
        /// Details without items are skipped, so the brush list can be shorter than the detail
        /// list.
        /// </summary>
        private Syncfusion.SfChart.XForms.ChartColorModel GetAdjustedColorModel(List<UsageDetails> usageDetails)
        {
            var colorsList = new List<Color>();
            var colorsLabelsList = new List<Tuple<Color, string>>();
            // The lowest category index across all line items marks the category that gets the
            // "Estimated" treatment.
            int? minVal = usageDetails.SelectMany(x => x.UsageLineItems).Min(y => y.Category.Index);
            foreach (var usageDetail in usageDetails)
            {
                var lineItem = usageDetail.UsageLineItems.FirstOrDefault();
                if (lineItem != null)
                {
                    // Only a detail that is estimated and whose first item has the lowest category
                    // index turns gray; every other detail keeps its own category color.
                    var lineItemColor = lineItem.Category.Index == minVal && usageDetail.IsEstimated ? "EstimatedColor" : lineItem.Category.Color;
                    var lineItemLabel = lineItem.Category.Index == minVal && usageDetail.IsEstimated ? "Estimated" : lineItem.Category.Label;
                    colorsLabelsList.Add(new Tuple<Color, string>(GetColor(lineItemColor), lineItemLabel));
                    colorsList.Add(GetColor(lineItemColor));
                }
            }

            return new ChartColorModel
            {
                Palette = ChartColorPalette.Custom,
                CustomBrushes = colorsList
            };
        }
        /// <summary>
        /// Same coloring as SetColumnsColors, applied to the series passed in rather than to
        /// usageHistoryColumnSeries.
        /// </summary>
        private void SetColumnColors(ColumnSeries series)
        {
            var colorsList = new List<Color>();
            var colorsLabelsList = new List<Tuple<Color, string>>();
            var viewModel = ViewModel as UsageGraphViewModel;
            int? minVal = viewModel.UsageHistory.SelectMany(x => x.UsageLineItems).Min(y => y.Category.Index);
            foreach (var usageDetail in viewModel.UsageHistory)
            {
                var lineItem = usageDetail.UsageLineItems.FirstOrDefault();
                if (lineItem != null)
                {
                    var lineItemColor = lineItem.Category.Index == minVal && usageDetail.IsEstimated ? "EstimatedColor" : lineItem.Category.Color;
                    var lineItemLabel = lineItem.Category.Index == minVal && usageDetail.IsEstimated ? "Estimated" : lineItem.Category.Label;
                    colorsLabelsList.Add(new Tuple<Color, string>(GetColor(lineItemColor), lineItemLabel));
                    colorsList.Add(GetColor(lineItemColor));
                }
            }
            series.ColorModel = new ChartColorModel
            {
                CustomBrushes = colorsList,
                Palette = ChartColorPalette.Custom
            };

            CreateLineItemsColorSchema(colorsLabelsList
                .Distinct()
                .OrderBy(x => x.Item2 == "Estimated").ToList());
        }

        /// <summary>
        /// Colors each column of usageHistoryColumnSeries from its detail's first line item, in
        /// UsageHistory order. It then sends distinct color/label pairs to the legend. For example,
        /// an estimated detail whose first item has the lowest category index becomes gray
        /// "Estimated" in both.
        /// </summary>
        private void SetColumnsColors()
        {
            var colorsList = new List<Color>();
            var colorsLabelsList = new List<Tuple<Color, string>>();
            var viewModel = ViewModel as UsageGraphViewModel;
            int? minVal = viewModel.UsageHistory.SelectMany(x => x.UsageLineItems).Min(y => y.Category.Index);
            foreach (var usageDetail in viewModel.UsageHistory)
            {
                var lineItem = usageDetail.UsageLineItems.FirstOrDefault();
                if (lineItem != null)
                {
                    var lineItemColor = lineItem.Category.Index == minVal && usageDetail.IsEstimated ? "EstimatedColor" : lineItem.Category.Color;
                    var lineItemLabel = lineItem.Category.Index == minVal && usageDetail.IsEstimated ? "Estimated" : lineItem.Category.Label;
                    colorsLabelsList.Add(new Tuple<Color, string>(GetColor(lineItemColor), lineItemLabel));
                    colorsList.Add(GetColor(lineItemColor));
                }
            }
            // Brushes are matched to columns by position, one per detail that has a line item.
            this.usageHistoryColumnSeries.ColorModel = new ChartColorModel
            {
                CustomBrushes = colorsList,
                Palette = ChartColorPalette.Custom
            };

            // Tuple equality compares both values, so repeated color/label pairs collapse to one
            // legend entry before "Estimated" is moved to the end.
            CreateLineItemsColorSchema(colorsLabelsList
                .Distinct()
                .OrderBy(x => x.Item2 == "Estimated").ToList());
        }

        /// <summary>
        /// Iterates over a copy of the series so removing items does not change the collection
        /// being enumerated; only stacking column series are removed.
        /// </summary>
        private void RemoveOldStackedColumnsFromChart()
        {
            chart.Series.ToList().ForEach(series =>
            {
                if (series is StackingColumnSeries)
                {
                    chart.Series.Remove(series);
                }
            });
        }

        /// <summary>
        /// Maps a color name to a fixed hex color. "EstimatedColor" is the gray used for estimated
        /// periods, and any unmatched name, including null, gets the default color.
        /// </summary>
        private Color GetColor(string usageLineItemColor)
        {
            switch (usageLineItemColor)
            {
                case "Purple":
                    return Color.FromHex("#422E5D");
                case "Pale Yellow":
                    return Color.FromHex("#FDF1AD");
                case "Orange":
                    return Color.FromHex("#FEA924");
                case "Lime Green":
                    return Color.FromHex("#B8CEC4");
                case "Lighter Blue":
                    return Color.FromHex("#7499BB");
                case "Light Green":
                    return Color.FromHex("#D1E8E4");
                case "Lavender":
                    return Color.FromHex("#E3D2FC");
                case "EstimatedColor":
                    return Color.FromHex("#929292");
                case "Green":
                    return Color.FromHex("#198B75");
                case "Gold":
                    return Color.FromHex("#EDAD12");
                case "Dark Red":
                    return Color.FromHex("#8D363B");
                case "Dark Blue":
                    return Color.FromHex("#195374");
                case "Zest":
                    return Color.FromHex("#d06f19");
                default:
                    return Color.FromHex("#007697");
            }
        }
    }
}
