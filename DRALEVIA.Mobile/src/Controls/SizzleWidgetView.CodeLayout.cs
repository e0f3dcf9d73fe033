/*
 * Builds the sizzle savings card in code: it registers local styles, then builds nested layouts
 * whose text and visibility bind to the view model. Local styles must be added to Resources before
 * FindResource looks them up.
 */
using Prism.Mvvm;
using System;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    public partial class SizzleWidgetView : ContentViewBase
    {
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();

            var sizzleIconStyle = new Style(typeof(FFSvgImageView))
            {
                BasedOn = (Style)FindResource("SmallCardIconStyle")
            };
            sizzleIconStyle.Setters.Add(new Setter
            {
                Property = FFImageLoading.Forms.CachedImage.SourceProperty,
                Value = new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("resource://DRALEVIA.Mobile.Assets.Images.icon-sizzle.svg")
            });
            sizzleIconStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.StartAndExpand });
            sizzleIconStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.EndAndExpand });
            Resources.Add("SizzleIconStyle", sizzleIconStyle);

            var mainFrameStyle = new Style(typeof(Frame));
            mainFrameStyle.Setters.Add(new Setter { Property = Frame.CornerRadiusProperty, Value = 0f });
            mainFrameStyle.Setters.Add(new Setter { Property = Frame.HasShadowProperty, Value = true });
            mainFrameStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
            mainFrameStyle.Setters.Add(new Setter { Property = Frame.BorderColorProperty, Value = Color.White });
            Resources.Add("MainFrameStyle", mainFrameStyle);

            var rootStackStyle = new Style(typeof(StackLayout));
            rootStackStyle.Setters.Add(new Setter
            {
                Property = View.MarginProperty,
                Value = Device.RuntimePlatform == Device.Android
                    ? new Thickness(15, 10, 15, -20)
                    : Device.RuntimePlatform == Device.iOS
                        ? new Thickness(15, -10, 15, -20)
                        : default(Thickness)
            });
            rootStackStyle.Setters.Add(new Setter { Property = StackLayout.SpacingProperty, Value = 10d });
            Resources.Add("RootStackStyle", rootStackStyle);

            var fraseDetailStyle = new Style(typeof(Label))
            {
                BasedOn = (Style)FindResource("PrimaryHeaderMediumLightStyle")
            };
            fraseDetailStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource("CharcoalColor") });
            fraseDetailStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 16d });
            Resources.Add("FraseDetailStyle", fraseDetailStyle);

            var consumptionDetailStyle = new Style(typeof(Label))
            {
                BasedOn = (Style)FindResource("PrimaryHeaderSmallMediumDarkSemiboldStyle")
            };
            consumptionDetailStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource("CharcoalColor") });
            consumptionDetailStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 16d });
            Resources.Add("ConsumptionDetailStyle", consumptionDetailStyle);

            Margin = new Thickness(0, -10, 0, -10);
            ViewModelLocator.SetAutowireViewModel(this, true);
            BackgroundColor = (Color)FindResource("WhiteColor");

            var rootLayout = new LoadingTileLayout
            {
                Margin = new Thickness(-10, 0, -5, -10),
                Padding = new Thickness(5, 10, 0, 10),
                Style = (Style)FindResource("RootStackStyle")
            };

            var card = new Xamarin.Forms.PancakeView.PancakeView
            {
                Margin = new Thickness(20, 20, 20, 25),
                Padding = new Thickness(0, 0, 0, 10)
            };
            card.SetValue(Xamarin.Forms.PancakeView.PancakeView.CornerRadiusProperty, new CornerRadius(6));
            card.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowSizzleInfo"));
            card.Style = (Style)FindResource("GlobalBlueCardStyle");

            var cardContent = new StackLayout();

            // Header
            var header = new FlexLayout
            {
                AlignItems = FlexAlignItems.Center,
                BackgroundColor = (Color)FindResource("BlueBonnetColor"),
                Direction = FlexDirection.Row,
                JustifyContent = FlexJustify.Center
            };
            header.Children.Add(new FFSvgImageView { Style = (Style)FindResource("SizzleIconStyle") });
            var headerTitle = new Label
            {
                Margin = new Thickness(5, 3, 0, 0),
                FontAttributes = FontAttributes.Bold,
                HeightRequest = 56,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = (Style)FindResource("GlobalBoxTitleStyle")
            };
            headerTitle.SetBinding(Label.TextProperty, new Binding("CurrentItem[SizzleTitle]"));
            headerTitle.TextColor = (Color)FindResource("WhiteColor");
            headerTitle.VerticalOptions = LayoutOptions.Center;
            headerTitle.VerticalTextAlignment = TextAlignment.Center;
            header.Children.Add(headerTitle);
            cardContent.Children.Add(header);

            // Savings details
            var savingsLayout = new StackLayout
            {
                Margin = new Thickness(20),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            savingsLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowSizzleSavings"));

            var descriptionLabel = new Label
            {
                Margin = new Thickness(14, 5, 14, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                LineHeight = 1.3,
                Style = (Style)FindResource("FraseDetailStyle")
            };
            var formattedDescription = new FormattedString();
            var descriptionSpan1 = new Span();
            descriptionSpan1.SetBinding(Span.TextProperty, new Binding("SummerPassDescription"));
            formattedDescription.Spans.Add(descriptionSpan1);
            var descriptionSpan2 = new Span
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 14
            };
            descriptionSpan2.SetBinding(Span.TextProperty, new Binding("SummerPassDescription2"));
            formattedDescription.Spans.Add(descriptionSpan2);
            var descriptionSpan3 = new Span();
            descriptionSpan3.SetBinding(Span.TextProperty, new Binding("SummerPassDescription3"));
            formattedDescription.Spans.Add(descriptionSpan3);
            descriptionLabel.FormattedText = formattedDescription;
            savingsLayout.Children.Add(descriptionLabel);

            var freeDaysTitle = new Label
            {
                Margin = new Thickness(0, 24, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                Style = (Style)FindResource("GlobalBoxTitleStyle")
            };
            freeDaysTitle.SetBinding(Label.TextProperty, new Binding("CurrentItem[FreeDaysTitle]"));
            freeDaysTitle.TextColor = (Color)FindResource("PrimaryHeaderColorDark");
            savingsLayout.Children.Add(freeDaysTitle);

            var daysGrid = new Grid
            {
                Margin = new Thickness(0, 5, 0, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 200
            };
            daysGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60, GridUnitType.Star) });
            daysGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40, GridUnitType.Star) });
            daysGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(24) });
            daysGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(24) });
            daysGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(24) });
            AddDayRow(daysGrid, 0, "Day1");
            AddDayRow(daysGrid, 1, "Day2");
            AddDayRow(daysGrid, 2, "Day3");
            savingsLayout.Children.Add(daysGrid);
            cardContent.Children.Add(savingsLayout);

            // Description when no savings are shown
            var noSavingsLayout = new StackLayout
            {
                Margin = new Thickness(20),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            noSavingsLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowSizzleSavings", converter: (IValueConverter)FindResource("InverseBooleanConverter")));
            var noSavingsDescription = new Label
            {
                Margin = new Thickness(5, 0, 5, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                LineHeight = 1.3,
                Style = (Style)FindResource("FraseDetailStyle")
            };
            noSavingsDescription.SetBinding(Label.TextProperty, new Binding("SummerPassDescription"));
            noSavingsLayout.Children.Add(noSavingsDescription);
            cardContent.Children.Add(noSavingsLayout);

            var separator = new BoxView
            {
                Margin = new Thickness(30, 0, 30, 0),
                BackgroundColor = (Color)FindResource("NeutralCharcoal50pColor"),
                HeightRequest = 1
            };
            cardContent.Children.Add(separator);

            // Free days coming soon
            var comingSoonLayout = new StackLayout
            {
                Margin = new Thickness(20),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            comingSoonLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowFreeDaysCommingSoon"));
            var comingSoonTitle = new Label
            {
                Margin = new Thickness(0, 4, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                Style = (Style)FindResource("GlobalBoxTitleStyle")
            };
            comingSoonTitle.SetBinding(Label.TextProperty, new Binding("CurrentItem[FreeDaysTitle]"));
            comingSoonTitle.TextColor = (Color)FindResource("PrimaryHeaderColorDark");
            comingSoonLayout.Children.Add(comingSoonTitle);
            var comingSoonDescription = new Label
            {
                Margin = new Thickness(30, 10, 30, 10),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                LineHeight = 1.3,
                Style = (Style)FindResource("FraseDetailStyle")
            };
            comingSoonDescription.SetBinding(Label.TextProperty, new Binding("CurrentItem[FreeDaysDescription]"));
            comingSoonLayout.Children.Add(comingSoonDescription);
            cardContent.Children.Add(comingSoonLayout);

            // Total savings
            var totalSavingsLayout = new StackLayout
            {
                Margin = new Thickness(20),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            totalSavingsLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowFreeDaysCommingSoon", converter: (IValueConverter)FindResource("InverseBooleanConverter")));
            var totalSavingsAmount = new Label
            {
                Margin = new Thickness(0, 4, 0, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = (Style)FindResource("RewardsActiveAmountStyle")
            };
            totalSavingsAmount.SetBinding(Label.TextProperty, new Binding("TotalSavingsAmount", stringFormat: "{0:$0.00}"));
            totalSavingsLayout.Children.Add(totalSavingsAmount);
            var totalSavingsTitle = new Label
            {
                Margin = new Thickness(0, 8, 0, 0),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                Style = (Style)FindResource("GlobalBoxTitleStyle")
            };
            totalSavingsTitle.SetBinding(Label.TextProperty, new Binding("CurrentItem[TotalSavingsTitle]"));
            totalSavingsTitle.TextColor = (Color)FindResource("PrimaryHeaderColorDark");
            totalSavingsLayout.Children.Add(totalSavingsTitle);
            var totalSavingsDescription = new Label
            {
                Margin = new Thickness(30, 5, 30, 10),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                LineHeight = 1.3,
                Style = (Style)FindResource("FraseDetailStyle")
            };
            totalSavingsDescription.SetBinding(Label.TextProperty, new Binding("CurrentItem[TotalSavingsDescription]"));
            totalSavingsDescription.WidthRequest = 240;
            totalSavingsLayout.Children.Add(totalSavingsDescription);
            cardContent.Children.Add(totalSavingsLayout);

            // Bill history button
            var buttonLayout = new StackLayout
            {
                Margin = new Thickness(20, 5, 20, 20),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            buttonLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowSizzleSavings"));
            var billHistoryButton = new TButton
            {
                Margin = new Thickness(0, 0, 0, 5)
            };
            billHistoryButton.SetValue(TButton.PaddingProperty, new Thickness(15, 0, 15, 0));
            billHistoryButton.SetBinding(Button.CommandProperty, new Binding("ViewBillHistoryCommand"));
            billHistoryButton.Style = (Style)FindResource("GlobalSmallPrimaryColoredButtonStyle2");
            billHistoryButton.SetBinding(Button.TextProperty, new Binding("CurrentItem[ViewBillHistory]"));
            buttonLayout.Children.Add(billHistoryButton);
            cardContent.Children.Add(buttonLayout);

            card.Content = cardContent;
            rootLayout.Children.Add(card);
            Content = rootLayout;
        }

        private void AddDayRow(Grid grid, int row, string dayPath)
        {
            var dayLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                Style = (Style)FindResource("FraseDetailStyle")
            };
            dayLabel.SetBinding(Label.TextProperty, new Binding(dayPath + ".Item1"));
            grid.Children.Add(dayLabel, 0, row);

            var consumptionLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.End,
                Style = (Style)FindResource("ConsumptionDetailStyle")
            };
            // With dayPath "Day2" this binds "Day2.Item2", so a value of 12 shows as "12 kWh".
            consumptionLabel.SetBinding(Label.TextProperty, new Binding(dayPath + ".Item2", stringFormat: "{0} kWh"));
            grid.Children.Add(consumptionLabel, 1, row);
        }

        private object FindResource(string key)
        {
            // Local keys take precedence over application resources. A key found in neither
            // dictionary makes the application indexer throw.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
