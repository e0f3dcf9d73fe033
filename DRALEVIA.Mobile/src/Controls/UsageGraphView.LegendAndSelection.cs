/*
 * Builds and updates the usage graph's legend, its column selection highlighting and the breakdown
 * list for a selected usage entry. The legend puts colour swatches into rows under
 * layChartColorsReference. Chart selection events are cancelled and routed by series type to two
 * handlers. Those handlers toggle the shared selectedColumnIndex, dim every column except the
 * selected one and set the view model's SelectedUsageDetailItem. The breakdown method rebuilds
 * layBreakdownItems from a UsageDetails item, one row per AppendDetailLayout call, and then shades
 * alternate rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    /// <summary>
    /// Represents the view that displays a usage graph.
    /// </summary>
    public partial class UsageGraphView : ContentViewBase
    {
        #region Private members
        #region Methods

        /// <summary>
        /// Creates the line items color schema.
        /// </summary>
        /// <param name="lineItemsColorTuples">The line items color tuples.</param>
        private void CreateLineItemsColorSchema(List<Tuple<Color, string>> lineItemsColorTuples)
        {
            // A legend row holds at most three swatch entries; further entries start a new row.
            int columnSizeThreshold = 3;
            // Sorting by label makes the legend order independent of the order of the input
            // tuples.
            foreach (var tuple in lineItemsColorTuples.OrderBy(x => x.Item2))
            {
                var color = tuple.Item1;
                // The label text has each space replaced by a line break, so a multi-word name
                // wraps one word per line inside the 100-wide entry.
                var label = tuple.Item2;
                // Symbol
                var box = new BoxView
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.Start,
                    HeightRequest = 18,
                    WidthRequest = 18,
                    BackgroundColor = color
                };
                // Label
                var nameLabel = new Label
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Text = label.Replace(" ", "\n"),
                    FontSize = (int)Application.Current.Resources["FontSizeMicro"],
                    FontFamily = Device.RuntimePlatform == "Android" ? "fonts/myriadpro-regular.otf#Myriad Pro" : "MyriadPro-Regular",
                    TextColor = (Color)Application.Current.Resources["PrimaryTextColorDark"],
                    VerticalTextAlignment = TextAlignment.Center
                };
                // Symbol Layout
                var symbolLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    WidthRequest = 100,
                    Children =
                    {
                        box,
                        nameLabel
                    }
                };
                // Add to appropriate row
                var layout = layChartColorsReference.Children.LastOrDefault(c => c is StackLayout) as StackLayout;
                // The last StackLayout already in the legend container is reused while it has
                // room. Seven entries into an empty container give rows of 3, 3 and 1. Rows are
                // never cleared here, so a later call keeps filling a row that is not full.
                if (layout is null || layout.Children.Count >= columnSizeThreshold)
                {
                    layout = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.Start,
                        Spacing = 15
                    };
                    // New rows are appended at the end, so the next entry finds them through
                    // LastOrDefault.
                    layChartColorsReference.Children.Add(layout);
                }
                // Each swatch and label pair is added as one child, so the row's child count
                // equals its entry count.
                layout.Children.Add(symbolLayout);
            }
        }

        /// <summary>
        /// Handles the chart selection changing event and delegates the event accordingly.
        /// </summary>
        /// <param name="sender">The Event sender.</param>
        /// <param name="e">The 'ChartSelectionChangingEventArgs' instance containing the event data.</param>
        private void ChartSelectionChanging(object sender, Syncfusion.SfChart.XForms.ChartSelectionChangingEventArgs e)
        {
            // Stop de-selection
            e.Cancel = true;
            // Call appropriate method for column type
            if (e.SelectedSeries is Syncfusion.SfChart.XForms.StackingColumnSeries)
            {
                // The stacking check runs before the plain column check. Series of other types get
                // only the cancellation and no colour or selection change.
                StackingColumnSelectionChanging(sender, e);
            }
            else if (e.SelectedSeries is Syncfusion.SfChart.XForms.ColumnSeries)
            {
                ColumnSelectionChanging(sender, e);
            }
        }

        /// <summary>
        /// Handles the stacking column selection changing event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Syncfusion.SfChart.XForms.ChartSelectionChangingEventArgs"/> instance containing the event data.</param>
        private void StackingColumnSelectionChanging(object sender, Syncfusion.SfChart.XForms.ChartSelectionChangingEventArgs e)
        {
            // Returns with no changes when the series is not a stacking series.
            if (!(e.SelectedSeries is Syncfusion.SfChart.XForms.StackingColumnSeries))
            {
                return;
            }
            // Handle selection indices
            selectedColumnIndex = e.SelectedDataPointIndex == selectedColumnIndex ? -1 : e.SelectedDataPointIndex;
            // Only stacking series are recoloured. Other series in the chart keep their colours.
            var stackingColumnSeries = chart.Series.Where(s => s is Syncfusion.SfChart.XForms.StackingColumnSeries).ToList();
            // Set colors
            var viewModel = ViewModel as UsageGraphViewModel;
            for (int i = 0; i < stackingColumnSeries.Count; i++)
            {
                // Each series is matched to a grouped line item by its Label and takes the Color
                // of that group's first item. A matching, non-empty group is therefore needed for
                // every stacking series. This pass always restores solid colours first, which
                // undoes any earlier dimming.
                var color = viewModel.UsageHistoryGroupedLineItems.FirstOrDefault(gli => gli.Key == stackingColumnSeries[i].Label).FirstOrDefault().Color;
                // A single custom brush paints every data point of the series in the same colour.
                stackingColumnSeries[i].ColorModel = new Syncfusion.SfChart.XForms.ChartColorModel { CustomBrushes = new List<Color> { GetColor(color) }, Palette = Syncfusion.SfChart.XForms.ChartColorPalette.Custom };
            }
            // The toggle above sets the index to -1 when the tapped column is tapped again, for
            // example 2, then 2 again, gives -1. In that case the solid colours from the previous
            // loop stay.
            if (selectedColumnIndex != -1)
            {
                for (int i = 0; i < stackingColumnSeries.Count; i++)
                {
                    // When no matching group is found, itemCount is null, the comparison j < null
                    // is false and the brush list stays empty.
                    var itemCount = viewModel?.UsageHistoryGroupedLineItems?.FirstOrDefault(gli => gli.Key == stackingColumnSeries[i].Label)?.Count();
                    var gridBrushes = new List<Color>();
                    for (int j = 0; j < itemCount; j++)
                    {
                        // This is the solid colour set by the first loop for this series.
                        var brush = stackingColumnSeries[i].ColorModel.CustomBrushes.FirstOrDefault();
                        // Only the tapped point index keeps full opacity. With 5 points and point
                        // 2 selected, points 0, 1, 3 and 4 get 30% of the colour's alpha.
                        gridBrushes.Add(((j == e.SelectedDataPointIndex) ? brush : brush.MultiplyAlpha(0.3)));
                    }
                    stackingColumnSeries[i].ColorModel = new Syncfusion.SfChart.XForms.ChartColorModel { CustomBrushes = gridBrushes, Palette = Syncfusion.SfChart.XForms.ChartColorPalette.Custom };
                }
            }
            // Handle UsageDetailsGroupedLineItem or UsageHistory selection
            var selectedUsageDetailsGroupedLineItem = viewModel?.UsageHistoryGroupedLineItems?.Where(g => g.Key == e.SelectedSeries.Label).SelectMany(g => g).ElementAtOrDefault(e.SelectedDataPointIndex);
            // The item is found by flattening the group whose key equals the tapped series' label
            // and taking the tapped point index. A detail item is selected only while a column
            // stays selected and that item carries UsageDetails.
            if (selectedColumnIndex != -1 && selectedUsageDetailsGroupedLineItem?.UsageDetails != null)
            {
                viewModel.SelectedUsageDetailItem = selectedUsageDetailsGroupedLineItem.UsageDetails;
            }
            else
            {
                // Deselection, or an item without UsageDetails, clears the selected detail.
                viewModel.SelectedUsageDetailItem = null;
            }
        }

        /// <summary>
        /// Handles the column selection changing event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Syncfusion.SfChart.XForms.ChartSelectionChangingEventArgs"/> instance containing the event data.</param>
        private void ColumnSelectionChanging(object sender, Syncfusion.SfChart.XForms.ChartSelectionChangingEventArgs e)
        {
            if (!(e.SelectedSeries is Syncfusion.SfChart.XForms.ColumnSeries))
            {
                return;
            }
            // Handle selection indices
            selectedColumnIndex = e.SelectedDataPointIndex == selectedColumnIndex ? -1 : e.SelectedDataPointIndex;
            // Handle color, line style updates, and selected UsageDetails
            var viewModel = ViewModel as UsageGraphViewModel;
            if (viewModel != null)
            {
                var brushes = new List<Color>();
                var colors = new List<Color>();
                // This is the lowest category index across all line items of every history entry.
                // It needs at least one line item overall, because Min throws on an empty
                // sequence.
                var minIndex = viewModel.UsageHistory.SelectMany(x => x.UsageLineItems).Min(y => y.Category.Index);
                foreach (var usageHistory in viewModel.UsageHistory)
                {
                    var usageInfo = usageHistory.UsageLineItems.FirstOrDefault();
                    if (usageInfo != null)
                    {
                        // Only an estimated entry whose first line item is in the lowest-index
                        // category uses the "EstimatedColor" key. Every other entry uses its first
                        // line item's category colour. Entries without line items add no colour.
                        var colorStr = usageInfo.Category.Index == minIndex && usageHistory.IsEstimated ? "EstimatedColor" : usageHistory.UsageLineItems.FirstOrDefault()?.Category.Color;
                        var color = GetColor(colorStr);
                        colors.Add(color);
                    }
                }
                // Colours are first reset to full opacity, so deselecting restores the undimmed
                // chart.
                usageHistoryColumnSeries.ColorModel = new Syncfusion.SfChart.XForms.ChartColorModel { CustomBrushes = colors, Palette = Syncfusion.SfChart.XForms.ChartColorPalette.Custom };
                // When the toggle cleared the selection, the detail item is cleared and no dimming
                // is applied.
                if (selectedColumnIndex == -1)
                {
                    viewModel.SelectedUsageDetailItem = null;
                    return;
                }
                // The same colour rule is applied again, and every entry except the one at the
                // tapped index is reduced to 30% alpha.
                for (int i = 0; i < viewModel.UsageHistory.Count; i++)
                {
                    var usageInfo = viewModel.UsageHistory[i].UsageLineItems.FirstOrDefault();
                    if (usageInfo != null)
                    {
                        var colorStr = usageInfo.Category.Index == minIndex && viewModel.UsageHistory[i].IsEstimated ? GetColor("EstimatedColor") : GetColor(usageInfo.Category.Color);
                        var color = (i == e.SelectedDataPointIndex) ? colorStr : colorStr.MultiplyAlpha(0.3);
                        brushes.Add(color);
                    }
                }
                usageHistoryColumnSeries.ColorModel = new Syncfusion.SfChart.XForms.ChartColorModel { CustomBrushes = brushes, Palette = Syncfusion.SfChart.XForms.ChartColorPalette.Custom };
                // The selected detail is the history entry at the tapped point index.
                viewModel.SelectedUsageDetailItem = viewModel.UsageHistory.ElementAt(e.SelectedDataPointIndex);
            }
        }

        /// <summary>
        /// Appends the detail layout.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="value">The value.</param>
        /// <param name="valueFormat">The value format.</param>
        private void AppendDetailLayout(string label, object value, string valueFormat)
        {
            // A null or empty label adds no row, so a label text that resolves to nothing hides
            // its row.
            if (string.IsNullOrEmpty(label))
            {
                return;
            }
            var labelStyle = Resources["UsageDetailLabelStyle"] as Style;
            var titleLabelStyle = Resources["UsageDetailTitleLabelStyle"] as Style;
            // Replace removes every colon in the label, not only the trailing one.
            if (label.EndsWith(":"))
            {
                label = label.Replace(":", string.Empty);
            }
            // A null value formats as an empty string. For example "{0:0.##} kWh" with 12.345
            // gives "12.35 kWh", and with null gives " kWh".
            string formattedValue = string.Format(valueFormat, value ?? string.Empty);
            var row = new Frame
            {
                Margin = 0,
                Padding = 0,
                CornerRadius = 5,
                HasShadow = false,
                Content = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children =
                    {
                        new Label
                        {
                            Text = label,
                            Style = labelStyle,
                            HorizontalOptions = LayoutOptions.Start,
                            HorizontalTextAlignment = TextAlignment.Start,
                            VerticalOptions = LayoutOptions.CenterAndExpand
                        },
                        new Label
                        {
                            Style = labelStyle,
                            Text = formattedValue,
                            HorizontalOptions = LayoutOptions.EndAndExpand,
                            HorizontalTextAlignment = TextAlignment.End,
                            VerticalOptions = LayoutOptions.CenterAndExpand
                        }
                    }
                }
            };
            // Rows appear in call order, and the alternating shading afterwards depends on that
            // position.
            layBreakdownItems.Children.Add(row);
        }

        /// <summary>
        /// Adds the selected usage item details to the grid
        /// </summary>
        /// <param name="selectedItem">The selected UsageDetails item.</param>
        private void AddSelectedUsageItemDetailsToGrid(UsageDetails selectedItem)
        {
            var viewModel = ViewModel as UsageGraphViewModel;
            if (viewModel != null)
            {
                // Clear prior layout
                if (layBreakdownItems.Children != null && layBreakdownItems.Children.Any())
                {
                    // Rows are cleared first so that repeated selections replace the breakdown
                    // instead of adding to it.
                    layBreakdownItems.Children.Clear();
                }
                // Row titles come from CurrentItem through GetValue keys, and the numeric values
                // come from the selected item.
                var contentDictionary = viewModel.CurrentItem;
                // Ordered line items for proper displaying
                var lineItemsToDisplay = selectedItem.TooltipLineItems.OrderByDescending(uli => uli.Category.Index).ToList();
                // Cost graphs show no per-category rows. Usage graphs list categories from the
                // highest category index down.
                if (viewModel.IsCostGraph)
                    lineItemsToDisplay = new List<UsageLineItem>();
                // Rows are built in this order: total usage, category shares, cost, high, average
                // and low temperature, then NYMEX when present.
                AppendDetailLayout(contentDictionary.GetValue("LabelUsageDetailsMED"), selectedItem.TotalUsage, "{0:0.##} kWh");
                foreach (var lineItem in lineItemsToDisplay)
                {
                    // A missing ActualPortion is shown as 0, giving "0% kWh".
                    AppendDetailLayout(lineItem.Category.Label, lineItem.ActualPortion.GetValueOrDefault(0), "{0}% kWh");
                }
                AppendDetailLayout(contentDictionary.GetValue("LabelCostDetailsMED"), selectedItem.TotalCost, "${0:0.00}");
                AppendDetailLayout(contentDictionary.GetValue("LabelHighDetailsTemp"), selectedItem.HighTemperature, "{0:0.##}° F");
                AppendDetailLayout(contentDictionary.GetValue("LabelAverageDetailsTemp"), selectedItem.AverageTemperature, "{0:0.##}° F");
                AppendDetailLayout(contentDictionary.GetValue("LabelLowDetailsTemp"), selectedItem.LowTemperature, "{0:0.##}° F");

                // The NYMEX row is added only for a nonzero value.
                if(selectedItem.NYMEX != 0)
                {
                    AppendDetailLayout("NYMEX", selectedItem.NYMEX, "${0:0.00}");
                }
                foreach (var child in layBreakdownItems.Children)
                {
                    if (child is Frame frame) // Update color for alternating rows
                    {
                        if (frame.Content is StackLayout itemContent)
                        {
                            // Shading uses the zero-based child index, so with six rows the rows
                            // at positions 1, 3 and 5 are shaded and the others keep their default
                            // background.
                            var isOddRow = layBreakdownItems.Children.IndexOf(child) % 2 > 0;
                            if (isOddRow)
                            {
                                // The colour is set on the inner StackLayout, not on the Frame.
                                itemContent.BackgroundColor = Color.FromHex("#f8f8f8");
                            }
                        }

                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
