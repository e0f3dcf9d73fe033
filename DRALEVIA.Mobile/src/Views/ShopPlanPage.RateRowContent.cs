/*
 * Builds a rate row in code and returns it. The row is a two-column grid: average monthly use with
 * its unit on the left, average price per kWh with its currency on the right, and a thin divider
 * below. The figures bind to each row's own binding context. The unit and currency texts come from
 * the binding context of ShopPlan, so every row shows the same labels.
 */
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopPlanPage : ContentPageBase
    {
        object LoadDataTemplate()
        {
            // Both Auto rows size to their content. The equal star widths (50 and 50) split the
            // width in half, so each label gets 50 / (50 + 50) of the row.
            Grid grid = new Grid()
            {
                RowDefinitions =
                {
                    new RowDefinition() {Height = GridLength.Auto},
                    new RowDefinition() {Height = GridLength.Auto}
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition() {Width = new GridLength(50, GridUnitType.Star)},
                    new ColumnDefinition() {Width = new GridLength(50, GridUnitType.Star)}
                }
            };
            Label averageUsageLabel = new Label();
            averageUsageLabel.SetValue(Grid.ColumnProperty, 0);
            averageUsageLabel.SetValue(Grid.RowProperty, 0);
            averageUsageLabel.SetValue(Label.HorizontalOptionsProperty, LayoutOptions.Start);
            FormattedString averageUsageString = new FormattedString();
            Span averageUsageSpan = new Span
            {
                FontSize = 14,
            };
            averageUsageSpan.SetBinding(Span.TextProperty, "AverageMonthlyUse");
            averageUsageString.Spans.Add(averageUsageSpan);
            Span consumptionUnitSpan = new Span
            {
                FontSize = 14,
            };
            // The source is set to ShopPlan, so this path ignores the row's context. It reads the
            // indexer of CurrentItem with the key "KwhConsumptionText".
            consumptionUnitSpan.SetBinding(Span.TextProperty,
                new Binding("BindingContext.CurrentItem[KwhConsumptionText]", source: ShopPlan));
            averageUsageString.Spans.Add(consumptionUnitSpan);
            averageUsageLabel.SetValue(Label.FormattedTextProperty, averageUsageString);
            grid.Children.Add(averageUsageLabel);

            Label costLabel = new Label();
            costLabel.SetValue(Grid.ColumnProperty, 1);
            costLabel.SetValue(Grid.RowProperty, 0);
            costLabel.SetValue(Label.HorizontalOptionsProperty, LayoutOptions.Start);
            FormattedString costString = new FormattedString();
            Span priceSpan = new Span
            {
                FontSize = 14,
            };
            // The converter is looked up by key and cast. If the resource exists but is not an
            // IValueConverter, the cast throws.
            priceSpan.SetBinding(Span.TextProperty,
                new Binding("AveragePriceperkWh", converter: (IValueConverter)FindResource("DecimalToCurrencyConverter")));
            costString.Spans.Add(priceSpan);
            Span currencySpan = new Span
            {
                FontSize = 14
            };
            // This binds the same way as the unit span, using the key "CurrencyText".
            currencySpan.SetBinding(Span.TextProperty,
                new Binding("BindingContext.CurrentItem[CurrencyText]", source: ShopPlan));
            costString.Spans.Add(currencySpan);
            costLabel.SetValue(Label.FormattedTextProperty, costString);
            grid.Children.Add(costLabel);
            // The cast to Color throws if the resource under this key is not a Color.
            BoxView bottomDivider = new BoxView()
            {
                Color = (Color)FindResource("NeutralCharcoalColor"),
            };
            bottomDivider.SetValue(Grid.ColumnProperty, 0);
            bottomDivider.SetValue(Grid.RowProperty, 1);
            bottomDivider.SetValue(Grid.ColumnSpanProperty, 2);
            // A height of 1 plus margins of 10 above and below makes the Auto second row 21 units
            // tall.
            bottomDivider.SetValue(HeightRequestProperty, 1.0);
            bottomDivider.SetValue(View.MarginProperty, new Thickness(0, 10, 0, 10));
            grid.Children.Add(bottomDivider);

            return grid;
        }
    }
}
