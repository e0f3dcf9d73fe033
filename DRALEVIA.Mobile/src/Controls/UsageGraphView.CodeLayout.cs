/*
 * Builds the usage chart view in code, binding its tabs, chart series and detail panels to
 * view-model properties.
 */
using Prism.Mvvm;
using DRALEVIA.Mobile.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Charts = Syncfusion.SfChart.XForms;

namespace DRALEVIA.Mobile.Controls {
    public partial class UsageGraphView : ContentViewBase {

        /// <summary>
        /// Named fields and Content are assigned last, after the whole tree is built.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);

            var resources = new ResourceDictionary();
            this.Resources = resources;
            resources.Add("ObjectToBoolConverter", new ObjectToBoolConverter());

            var dataMarkerTemplate = new DataTemplate();
            var dataMarkerTemplateLoader = new ct {
                parentValues = new object[] { dataMarkerTemplate, resources, this },
                root = this
            };
            ((IDataTemplate)dataMarkerTemplate).LoadTemplate = dataMarkerTemplateLoader.LoadDataTemplate;
            resources.Add("DataMarkerTemplate", dataMarkerTemplate);

            var usageDetailLabelStyle = new Style(typeof(Label));
            usageDetailLabelStyle.Setters.Add(new Setter {
                Property = View.MarginProperty,
                Value = new Thickness(5)
            });
            usageDetailLabelStyle.Setters.Add(new Setter {
                Property = Label.FontSizeProperty,
                Value = 11d
            });
            usageDetailLabelStyle.Setters.Add(new Setter {
                Property = Label.TextColorProperty,
                Value = Application.Current.Resources["PrimaryTextColorDark"]
            });
            usageDetailLabelStyle.Setters.Add(new Setter {
                Property = Label.FontFamilyProperty,
                Value = new OnPlatform<string> {
                    iOS = "MyriadPro-Regular",
                    Android = "fonts/myriadpro-regular.otf#Myriad Pro",
                }
            });
            resources.Add("UsageDetailLabelStyle", usageDetailLabelStyle);

            var usageDetailTitleLabelStyle = new Style(typeof(Label)) {
                BasedOn = usageDetailLabelStyle
            };
            usageDetailTitleLabelStyle.Setters.Add(new Setter {
                Property = Label.FontFamilyProperty,
                Value = new OnPlatform<string> {
                    iOS = "MyriadPro-Semibold",
                    Android = "fonts/myriadpro-semibold.ttf#Myriad Pro",
                }
            });
            resources.Add("UsageDetailTitleLabelStyle", usageDetailTitleLabelStyle);

            this.SetValue(ViewModelLocator.AutowireViewModelProperty, true);

            var rootLayout = new StackLayout {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 10,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var granularityTabsView = new TabsView {
                Padding = new Thickness(0, 10, 0, 0),
                BackgroundColor = Color.White,
                HighlightColor = (Color)Application.Current.Resources["SecondaryTextColorDark"],
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                SelectedTextColor = (Color)Application.Current.Resources["SecondaryTextColorDark"],
                UnselectedTextColor = (Color)Application.Current.Resources["PrimaryTextColorDark"]
            };
            granularityTabsView.SetValue(TabsView.FontSizeProperty, 16d);
            granularityTabsView.SetValue(TabsView.SpacingProperty, 30d);
            granularityTabsView.SetValue(TabsView.TabItemsWidthProperty, 120d);
            granularityTabsView.SetBinding(TabsView.ItemTappedCommandProperty, new Binding("OnFiltersChangeCommand"));
            granularityTabsView.SetBinding(TabsView.SelectedItemProperty, new Binding("SelectedGranularityTabItem"));
            granularityTabsView.SetBinding(TabsView.TabItemsProperty, new Binding("GranularityTabItems"));
            rootLayout.Children.Add(granularityTabsView);

            var chartTypeTabsView = new TabsView {
                Padding = new Thickness(15, 15, 15, 0),
                HighlightColor = (Color)Application.Current.Resources["SecondaryTextColorDark"],
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                SelectedTextColor = (Color)Application.Current.Resources["PrimaryTextColor"],
                UnselectedTextColor = (Color)Application.Current.Resources["PrimaryTextColorDark"]
            };
            chartTypeTabsView.SetValue(TabsView.FontSizeProperty, 12d);
            chartTypeTabsView.SetValue(TabsView.SelectedTextFontAttributesProperty, FontAttributes.Bold);
            chartTypeTabsView.SetValue(TabsView.SpacingProperty, 20d);
            chartTypeTabsView.SetValue(TabsView.TabItemsWidthProperty, 80d);
            chartTypeTabsView.SetBinding(TabsView.ItemTappedCommandProperty, new Binding("OnFiltersChangeCommand"));
            chartTypeTabsView.SetBinding(TabsView.SelectedItemProperty, new Binding("SelectedChartTypeTabItem"));
            chartTypeTabsView.SetBinding(TabsView.TabItemsProperty, new Binding("ChartTypeTabItems"));
            rootLayout.Children.Add(chartTypeTabsView);

            var loadingTileLayout = new LoadingTileLayout();

            var chartTypeTitleLabel = new Label {
                Margin = new Thickness(25, 0, 0, 0),
                FontSize = 10,
                TextColor = new Color(0.2705882489681244, 0.29411765933036804, 0.32156863808631897, 1),
                FontFamily = new OnPlatform<string> {
                    iOS = "MyriadPro-Regular",
                    Android = "fonts/myriadpro-regular.otf#Myriad Pro",
                }
            };
            chartTypeTitleLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowUsageGraph"));
            chartTypeTitleLabel.SetBinding(Label.TextProperty, new Binding("ChartTypeTitle"));
            loadingTileLayout.Children.Add(chartTypeTitleLabel);

            var chart = new Charts.SfChart {
                Margin = new Thickness(20, 0, 20, 0),
                BackgroundColor = (Color)Application.Current.Resources["BackgroundColor"],
                HeightRequest = 180,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Start,
                PrimaryAxis = new Charts.CategoryAxis {
                    ShowMajorGridLines = false
                },
                SecondaryAxis = new Charts.NumericalAxis {
                    Minimum = 0
                }
            };
            chart.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowUsageGraph"));

            var usageHistoryColumnSeries = new Charts.ColumnSeries {
                EnableAnimation = true,
                EnableDataPointSelection = true,
                XBindingPath = "PeriodAsText",
                YBindingPath = "TotalValue"
            };
            usageHistoryColumnSeries.SetValue(Charts.ColumnSeries.WidthProperty, chartColumnsWidth);
            usageHistoryColumnSeries.SetBinding(Charts.ChartSeries.ItemsSourceProperty, new Binding("UsageHistory"));
            var usageHistoryColorModel = new Charts.ChartColorModel {
                Palette = Charts.ChartColorPalette.Custom
            };
            usageHistoryColorModel.CustomBrushes.Add(new Color(0.572549045085907, 0.572549045085907, 0.572549045085907, 1));
            usageHistoryColumnSeries.ColorModel = usageHistoryColorModel;
            chart.Series.Add(usageHistoryColumnSeries);

            var temperatureLineSeries = new Charts.LineSeries {
                EnableAnimation = true,
                XBindingPath = "PeriodAsText",
                YBindingPath = "AverageTemperature",
                Color = new Color(0.5529412031173706, 0.21176470816135406, 0.23137255012989044, 1),
                YAxis = new Charts.NumericalAxis {
                    IsVisible = false,
                    Maximum = 110,
                    Minimum = 0,
                    ShowMajorGridLines = false
                }
            };
            temperatureLineSeries.SetBinding(Charts.ChartSeries.IsVisibleProperty, new Binding("ShowTemperatureData", BindingMode.TwoWay));
            temperatureLineSeries.SetBinding(Charts.ChartSeries.ItemsSourceProperty, new Binding("Temperatures"));
            chart.Series.Add(temperatureLineSeries);

            var temperatureScatterSeries = new Charts.ScatterSeries {
                EnableAnimation = true,
                ScatterHeight = 4.5,
                ScatterWidth = 4.5,
                StrokeColor = new Color(0.5529412031173706, 0.21176470816135406, 0.23137255012989044, 1),
                StrokeWidth = 4.5,
                XBindingPath = "PeriodAsText",
                YBindingPath = "AverageTemperature",
                Color = Color.Transparent,
                YAxis = new Charts.NumericalAxis {
                    IsVisible = false,
                    Maximum = 110,
                    Minimum = 0,
                    ShowMajorGridLines = false
                },
                DataMarker = new Charts.ChartDataMarker {
                    LabelTemplate = dataMarkerTemplate,
                    MarkerColor = Color.Transparent,
                    LabelStyle = new Charts.DataMarkerLabelStyle {
                        BackgroundColor = Color.Transparent,
                        LabelPosition = Charts.DataMarkerLabelPosition.Auto
                    }
                }
            };
            temperatureScatterSeries.SetBinding(Charts.ChartSeries.IsVisibleProperty, new Binding("ShowTemperatureData", BindingMode.TwoWay));
            temperatureScatterSeries.SetBinding(Charts.ChartSeries.ItemsSourceProperty, new Binding("Temperatures"));
            chart.Series.Add(temperatureScatterSeries);
            loadingTileLayout.Children.Add(chart);

            var noUsageGraphLabel = new Label {
                Margin = new Thickness(30, 20, 30, 20),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = (Style)Application.Current.Resources["PrimaryHeaderSmallMediumLightStyle"],
                VerticalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Center
            };
            noUsageGraphLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowUsageGraph", converter: (IValueConverter)Application.Current.Resources["InverseBooleanConverter"]));
            noUsageGraphLabel.SetBinding(Label.TextProperty, new Binding("NoUsageGraphMessage"));
            loadingTileLayout.Children.Add(noUsageGraphLabel);

            var frmDetailFrame = new Frame {
                Margin = new Thickness(20, 0, 20, 10),
                Padding = new Thickness(10),
                BackgroundColor = Color.White,
                CornerRadius = 5,
                HasShadow = false,
                VerticalOptions = LayoutOptions.Start
            };
            frmDetailFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("SelectedUsageDetailItem", converter: (IValueConverter)resources["ObjectToBoolConverter"]));

            var layDetailContainer = new StackLayout {
                Orientation = StackOrientation.Vertical
            };

            var detailHeaderLayout = new StackLayout {
                Orientation = StackOrientation.Horizontal,
                Spacing = 5,
                VerticalOptions = LayoutOptions.Start
            };

            var detailedPeriodLabel = new Label {
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                Style = (Style)Application.Current.Resources["PrimaryHeaderMicroDarkSemiboldStyle"],
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            detailedPeriodLabel.SetBinding(Label.TextProperty, new Binding("SelectedUsageDetailItem.DetailedPeriodAsText"));
            detailHeaderLayout.Children.Add(detailedPeriodLabel);

            var viewDetailedUsageLabel = new Label {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                Style = (Style)Application.Current.Resources["SecondaryHeaderMicroDarkStyle"],
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            viewDetailedUsageLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowViewDetailedUsageLink"));
            viewDetailedUsageLabel.SetBinding(Label.TextProperty, new Binding("CurrentItem[LabelViewDetailUsage]"));
            var viewDetailedUsageTapGesture = new TapGestureRecognizer {
                NumberOfTapsRequired = 1
            };
            viewDetailedUsageTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OnViewDetailedUsageTappedCommand"));
            viewDetailedUsageLabel.GestureRecognizers.Add(viewDetailedUsageTapGesture);
            detailHeaderLayout.Children.Add(viewDetailedUsageLabel);

            var viewDetailedUsageArrow = new FFImageView {
                HeightRequest = 12,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 12
            };
            viewDetailedUsageArrow.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowViewDetailedUsageLink"));
            viewDetailedUsageArrow.SetValue(FFImageLoading.Forms.CachedImage.SourceProperty, new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("arrow"));
            detailHeaderLayout.Children.Add(viewDetailedUsageArrow);
            layDetailContainer.Children.Add(detailHeaderLayout);

            var separator = new BoxView {
                Style = (Style)Application.Current.Resources["SeparatorStyle"],
                VerticalOptions = LayoutOptions.Start
            };
            layDetailContainer.Children.Add(separator);

            var layBreakdownItems = new StackLayout {
                Spacing = 0
            };
            layDetailContainer.Children.Add(layBreakdownItems);
            frmDetailFrame.Content = layDetailContainer;
            loadingTileLayout.Children.Add(frmDetailFrame);

            var periodsIntervalView = new AbsoluteLayout {
                BackgroundColor = (Color)Application.Current.Resources["BackgroundColor"],
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            periodsIntervalView.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasBillingPeriods"));

            var layPeriodInterval = new StackLayout();
            AbsoluteLayout.SetLayoutBounds(layPeriodInterval, new Rectangle(0.3, 0.5, 1, 1));
            AbsoluteLayout.SetLayoutFlags(layPeriodInterval, AbsoluteLayoutFlags.All);

            var lblViewingUsageFor = new Label {
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = (Color)Application.Current.Resources["PrimaryTextColor"],
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            lblViewingUsageFor.SetBinding(Label.TextProperty, new Binding("CurrentItem[LabelViewingUsageFor]"));
            layPeriodInterval.Children.Add(lblViewingUsageFor);

            var lblPeriodsInterval = new Label {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = (Color)Application.Current.Resources["PrimaryTextColor"],
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            lblPeriodsInterval.SetBinding(Label.TextProperty, new Binding("SelectedPeriodIntervalText"));
            layPeriodInterval.Children.Add(lblPeriodsInterval);
            periodsIntervalView.Children.Add(layPeriodInterval);

            var leftArrowContainer = new ContentView {
                Padding = new Thickness(20, 0, 0, 0),
                BackgroundColor = (Color)Application.Current.Resources["BackgroundColor"]
            };
            AbsoluteLayout.SetLayoutBounds(leftArrowContainer, new Rectangle(0, 0.5, 0.3, 1));
            AbsoluteLayout.SetLayoutFlags(leftArrowContainer, AbsoluteLayoutFlags.All);
            var imgLeftPeriodInerval = new FFImageView();
            imgLeftPeriodInerval.SetValue(FFImageLoading.Forms.CachedImage.AspectProperty, Aspect.AspectFit);
            imgLeftPeriodInerval.SetValue(FFImageLoading.Forms.CachedImage.SourceProperty, new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("usage_arrow_left"));
            leftArrowContainer.Content = imgLeftPeriodInerval;
            periodsIntervalView.Children.Add(leftArrowContainer);

            var rightArrowContainer = new ContentView {
                Padding = new Thickness(0, 0, 20, 0),
                BackgroundColor = (Color)Application.Current.Resources["BackgroundColor"]
            };
            AbsoluteLayout.SetLayoutBounds(rightArrowContainer, new Rectangle(1, 0.5, 0.3, 1));
            AbsoluteLayout.SetLayoutFlags(rightArrowContainer, AbsoluteLayoutFlags.All);
            var imgRightPeriodInerval = new FFImageView();
            imgRightPeriodInerval.SetValue(FFImageLoading.Forms.CachedImage.AspectProperty, Aspect.AspectFit);
            imgRightPeriodInerval.SetValue(FFImageLoading.Forms.CachedImage.SourceProperty, new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("usage_arrow_right"));
            rightArrowContainer.Content = imgRightPeriodInerval;
            periodsIntervalView.Children.Add(rightArrowContainer);
            loadingTileLayout.Children.Add(periodsIntervalView);

            var layChartColorsReference = new StackLayout {
                Margin = new Thickness(40, 0, 0, 0),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 10,
                VerticalOptions = LayoutOptions.End
            };
            layChartColorsReference.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowUsageGraph"));
            loadingTileLayout.Children.Add(layChartColorsReference);
            rootLayout.Children.Add(loadingTileLayout);

            nameScope.RegisterName("granularityTabsView", granularityTabsView);
            if (granularityTabsView.StyleId == null)
                granularityTabsView.StyleId = "granularityTabsView";
            nameScope.RegisterName("chartTypeTabsView", chartTypeTabsView);
            if (chartTypeTabsView.StyleId == null)
                chartTypeTabsView.StyleId = "chartTypeTabsView";
            nameScope.RegisterName("chart", chart);
            if (chart.StyleId == null)
                chart.StyleId = "chart";
            nameScope.RegisterName("usageHistoryColumnSeries", usageHistoryColumnSeries);
            if (usageHistoryColumnSeries.StyleId == null)
                usageHistoryColumnSeries.StyleId = "usageHistoryColumnSeries";
            nameScope.RegisterName("frmDetailFrame", frmDetailFrame);
            if (frmDetailFrame.StyleId == null)
                frmDetailFrame.StyleId = "frmDetailFrame";
            nameScope.RegisterName("layDetailContainer", layDetailContainer);
            if (layDetailContainer.StyleId == null)
                layDetailContainer.StyleId = "layDetailContainer";
            nameScope.RegisterName("layBreakdownItems", layBreakdownItems);
            if (layBreakdownItems.StyleId == null)
                layBreakdownItems.StyleId = "layBreakdownItems";
            nameScope.RegisterName("periodsIntervalView", periodsIntervalView);
            if (periodsIntervalView.StyleId == null)
                periodsIntervalView.StyleId = "periodsIntervalView";
            nameScope.RegisterName("layPeriodInterval", layPeriodInterval);
            if (layPeriodInterval.StyleId == null)
                layPeriodInterval.StyleId = "layPeriodInterval";
            nameScope.RegisterName("lblViewingUsageFor", lblViewingUsageFor);
            if (lblViewingUsageFor.StyleId == null)
                lblViewingUsageFor.StyleId = "lblViewingUsageFor";
            nameScope.RegisterName("lblPeriodsInterval", lblPeriodsInterval);
            if (lblPeriodsInterval.StyleId == null)
                lblPeriodsInterval.StyleId = "lblPeriodsInterval";
            nameScope.RegisterName("imgLeftPeriodInerval", imgLeftPeriodInerval);
            if (imgLeftPeriodInerval.StyleId == null)
                imgLeftPeriodInerval.StyleId = "imgLeftPeriodInerval";
            nameScope.RegisterName("imgRightPeriodInerval", imgRightPeriodInerval);
            if (imgRightPeriodInerval.StyleId == null)
                imgRightPeriodInerval.StyleId = "imgRightPeriodInerval";
            nameScope.RegisterName("layChartColorsReference", layChartColorsReference);
            if (layChartColorsReference.StyleId == null)
                layChartColorsReference.StyleId = "layChartColorsReference";
            this.granularityTabsView = granularityTabsView;
            this.chartTypeTabsView = chartTypeTabsView;
            this.chart = chart;
            this.usageHistoryColumnSeries = usageHistoryColumnSeries;
            this.frmDetailFrame = frmDetailFrame;
            this.layDetailContainer = layDetailContainer;
            this.layBreakdownItems = layBreakdownItems;
            this.periodsIntervalView = periodsIntervalView;
            this.layPeriodInterval = layPeriodInterval;
            this.lblViewingUsageFor = lblViewingUsageFor;
            this.lblPeriodsInterval = lblPeriodsInterval;
            this.imgLeftPeriodInerval = imgLeftPeriodInerval;
            this.imgRightPeriodInerval = imgRightPeriodInerval;
            this.layChartColorsReference = layChartColorsReference;

            this.Content = rootLayout;
        }
    }
}
