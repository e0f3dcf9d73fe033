/*
 * Builds the row template for a list on the shop plan page. Each row is a two-column grid: usage
 * text on the left, currency and price on the right, and a thin line below spanning both columns.
 * Some spans bind to the row's own item. Others bind through the page element named "ShopPlan".
 * GetStaticResource supplies the converter and the separator colour, checking page resources
 * before application resources.
 */
namespace DRALEVIA.Mobile.Views
{
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;

    /// <summary>
    /// The shop plan page for Plan and Shop.
    /// </summary>
    public partial class ShopPlanPage : ContentPageBase
    {
        /// <summary>
        /// Loads the data template with the following layout.
        /// </summary>
        /// <returns>The data template.</returns>
        private DataTemplate LoadDataTemplate()
        {
            // The factory lambda runs once for each row built from the template, so every row gets
            // its own grid, spans and bindings, and the plain-path bindings resolve against that
            // row's BindingContext.
            return new DataTemplate(() =>
            {
            var grid = new Grid
            {
                ColumnDefinitions = {
                            new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) },
                            new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) }
                        },
                RowDefinitions = {
                            new RowDefinition { Height = GridLength.Auto },
                            new RowDefinition { Height = GridLength.Auto }
                        }
            };

            // Giving each row grid its own name scope keeps names registered inside a row apart
            // from the page's scope.
            NameScope.SetNameScope(grid, new NameScope());

            // The element is looked up on the page each time a row is built and becomes the
            // explicit source for the two text bindings, so they read that element's
            // BindingContext instead of the row item.
            var shopPlan = FindByName("ShopPlan");

            var label1 = new Label
            {
                HorizontalOptions=LayoutOptions.Start,
            };
            Grid.SetColumn(label1, 0);
            Grid.SetRow(label1, 0);
            label1.FormattedText = new FormattedString();
            var averageUseSpan = new Span
            {
                FontSize = 14
            };
            averageUseSpan.SetBinding(Span.TextProperty, new Binding("AverageMonthlyUse"));
            label1.FormattedText.Spans.Add(averageUseSpan);
            var consumptionTextSpan = new Span
            {
                FontSize = 14
            };
            // The indexer path reads the KwhConsumptionText entry of CurrentItem, placing it right
            // after the row's AverageMonthlyUse value in the same label.
            consumptionTextSpan.SetBinding(Span.TextProperty, new Binding("BindingContext.CurrentItem[KwhConsumptionText]", source: shopPlan));
            label1.FormattedText.Spans.Add(consumptionTextSpan);

            grid.Children.Add(label1);

            var label2 = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
            };
            Grid.SetColumn(label2, 1);
            Grid.SetRow(label2, 0);
            label2.FormattedText = new FormattedString();
            var currencyTextSpan = new Span
            {
                FontSize = 14
            };
            currencyTextSpan.SetBinding(Span.TextProperty, new Binding("BindingContext.CurrentItem[CurrencyText]", source: shopPlan));
            label2.FormattedText.Spans.Add(currencyTextSpan);
            var averagePriceSpan = new Span
            {
                FontSize = 14
            };
            // If the converter key resolves to nothing, the cast yields null and the binding
            // passes AveragePriceperkWh through unconverted.
            averagePriceSpan.SetBinding(Span.TextProperty, new Binding("AveragePriceperkWh", converter: (IValueConverter)GetStaticResource("DecimalToCurrencyConverter")));
            label2.FormattedText.Spans.Add(averagePriceSpan);

            grid.Children.Add(label2);

            var boxView = new BoxView
            {
                HeightRequest = 1,
                Color = (Color)GetStaticResource("NeutralCharcoalColor"),
                Margin = new Thickness(0,10,0,10)
            };
            Grid.SetColumn(boxView, 0);
            Grid.SetRow(boxView, 1);
            // Spanning both columns of the second row turns the one-unit-high box into a separator
            // under both labels, with 10-unit margins above and below.
            Grid.SetColumnSpan(boxView, 2);

            grid.Children.Add(boxView);

            return grid;
            });
        }

        /// <summary>
        /// Looks up a resource on the page first, then on the application.
        /// </summary>
        /// <param name="key">The resource key.</param>
        /// <returns>The resource, or null when it is not found.</returns>
        private object GetStaticResource(string key)
        {
            // Checking the page first lets a page-level entry override an application entry with
            // the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            return null;
        }
    }
}
