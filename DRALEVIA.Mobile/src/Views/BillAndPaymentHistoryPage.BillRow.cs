/*
 * Builds, in code, the row template for the bill history list. Each row is a grid showing the
 * operation date, the fixed text "Bill" and the balance due, with a caret and a details panel
 * (usage, service period, statement link) that follow the item's IsExpanded flag. Taps on the row
 * and on the statement link go to commands on the binding context of the element named
 * BillPayments, and the row's item is passed as the parameter. Styles and converters come from
 * FindStaticResource, which checks the page's resources before the application's.
 */
using Prism.Navigation;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;
using DRALEVIA.Mobile.Services.Interface;
using DRALEVIA.Mobile.Business;
using DRALEVIA.Mobile.Controls;

namespace DRALEVIA.Mobile.Views
{
    public partial class BillAndPaymentHistoryPage : ContentPageBase
    {
        /// <summary>
        /// The factory lambda runs each time the list needs a new row view, so every row gets its
        /// own controls, bindings and gesture recognizers.
        /// </summary>
        private DataTemplate CreateBillHistoryItemTemplate()
        {
            return new DataTemplate(() =>
            {
                // Each row's own BindingContext is the bill item, so bindings to page-level
                // commands and text must name this element as their source to reach the view
                // model. Those bindings depend on an element with this name being found.
                var billPayments = this.FindByName<object>("BillPayments");

                // Row 0 is a fixed 40-unit header, row 1 the star-sized details area and row 2 a
                // 1-unit separator. Columns 0 to 3 share the width left after the fixed 21-unit
                // caret column and spacing in a 21:30:24:5 ratio. For example, 240 units left
                // gives 63, 90, 72 and 15.
                var grid = new Grid
                {
                    Margin = new Thickness(5, 0, 5, 0),
                    Padding = new Thickness(5, 0, 5, 0),
                    ColumnSpacing = 3,
                    RowSpacing = 5,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(40) },
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                        new RowDefinition { Height = new GridLength(1) }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(21, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(24, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(21) }
                    }
                };

                var itemTap = new TapGestureRecognizer();
                // The path goes through the BindingContext of BillPayments to reach the view
                // model's command. The "." parameter binding on the next line passes the row item
                // itself.
                itemTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.BillHistoryItemSelectedCommand", source: billPayments));
                itemTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                grid.GestureRecognizers.Add(itemTap);

                // No row or column is set, so the label takes the defaults, row 0 and column 0.
                var dateLabel = new Label { Style = (Style)FindStaticResource("NormalLabelStyle") };
                dateLabel.SetBinding(Label.TextProperty, new Binding("OperationDate", stringFormat: "{0:M/dd/yy}"));
                grid.Children.Add(dateLabel);

                var typeLabel = new Label
                {
                    Style = (Style)FindStaticResource("NormalLabelStyle"),
                    Text = "Bill"
                };
                Grid.SetColumn(typeLabel, 1);
                grid.Children.Add(typeLabel);

                var amountLabel = new Label { Style = (Style)FindStaticResource("AmountLblStyle") };
                Grid.SetColumn(amountLabel, 2);
                // A balance of 12.5 is shown as "$12.50".
                amountLabel.SetBinding(Label.TextProperty, new Binding("TotalBalanceDue", stringFormat: "${0:0.00}"));
                grid.Children.Add(amountLabel);

                // Both carets sit in column 4. Because one binds IsExpanded through the inverse
                // converter and the other binds it directly, only one is visible for any given
                // IsExpanded value.
                var caretDown = new FFSvgImageView { Style = (Style)FindStaticResource("IconCaretDown") };
                Grid.SetColumn(caretDown, 4);
                caretDown.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsExpanded", converter: (IValueConverter)FindStaticResource("InverseBooleanConverter")));
                grid.Children.Add(caretDown);

                var caretUp = new FFSvgImageView { Style = (Style)FindStaticResource("IconCaretUp") };
                Grid.SetColumn(caretUp, 4);
                caretUp.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsExpanded"));
                grid.Children.Add(caretUp);

                // The panel goes in row 1, across columns 1 to 3, so it lines up under the type
                // and amount text. It is visible only while IsExpanded is true.
                var details = new FlexLayout
                {
                    AlignContent = FlexAlignContent.Center,
                    Direction = FlexDirection.Column,
                    VerticalOptions = LayoutOptions.StartAndExpand
                };
                Grid.SetRow(details, 1);
                Grid.SetColumn(details, 1);
                Grid.SetColumnSpan(details, 3);
                details.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsExpanded"));

                var usageRow = new StackLayout
                {
                    Margin = new Thickness(0, 0, 0, 8),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal
                };
                usageRow.Children.Add(new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Style = (Style)FindStaticResource("HistoryColumnHeaderStyle"),
                    Text = "Usage:"
                });
                var usageLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Style = (Style)FindStaticResource("NormalLabelStyle")
                };
                // The path is used exactly as written and must match the item's property name, or
                // the label stays empty. With the format string, a value of 350 is shown as "350
                // kWh".
                usageLabel.SetBinding(Label.TextProperty, new Binding("KwhConsumptiion", stringFormat: "{0} kWh"));
                usageRow.Children.Add(usageLabel);
                details.Children.Add(usageRow);

                var servicePeriodRow = new StackLayout
                {
                    Margin = new Thickness(0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal
                };
                servicePeriodRow.Children.Add(new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Style = (Style)FindStaticResource("HistoryColumnHeaderStyle"),
                    Text = "Service Period:"
                });
                var servicePeriodLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Style = (Style)FindStaticResource("NormalLabelStyle")
                };
                servicePeriodLabel.SetBinding(Label.TextProperty, new Binding("ServicePeriod"));
                servicePeriodRow.Children.Add(servicePeriodLabel);
                details.Children.Add(servicePeriodRow);

                // Holds two alternatives that IsPDFNotAvailable switches between: the message
                // label when it is true, and the link when it is false.
                var statementRow = new StackLayout { Margin = new Thickness(0, 15, 0, 18) };

                var noPdfLabel = new Label
                {
                    Style = (Style)FindStaticResource("NormalLabelStyle"),
                    VerticalTextAlignment = TextAlignment.Center
                };
                noPdfLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPDFNotAvailable"));
                // This indexer binding reads the NoPDFAvailable entry of the view model's
                // CurrentItem. The message text therefore comes from the page-level context, not
                // from the row item.
                noPdfLabel.SetBinding(Label.TextProperty, new Binding("BindingContext.CurrentItem[NoPDFAvailable]", source: billPayments));
                statementRow.Children.Add(noPdfLabel);

                var pdfLink = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal
                };
                pdfLink.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPDFNotAvailable", converter: (IValueConverter)FindStaticResource("InverseBooleanConverter")));
                var pdfTap = new TapGestureRecognizer();
                // This recognizer is attached to the link only, and it sends the same row item to
                // the PDF command as the row tap sends to the selection command.
                pdfTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.OpenBillPDFCommand", source: billPayments));
                pdfTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                pdfLink.GestureRecognizers.Add(pdfTap);

                var pdfIcon = new FFSvgImageView
                {
                    Aspect = Aspect.AspectFit,
                    Source = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("resource://DRALEVIA.Mobile.Assets.Images.icon-pdf.svg"),
                    VerticalOptions = LayoutOptions.Start,
                    WidthRequest = 12
                };
                pdfLink.Children.Add(pdfIcon);
                pdfLink.Children.Add(new Label
                {
                    Style = (Style)FindStaticResource("PdfLinkStyle"),
                    Text = "View Billing Statement"
                });
                statementRow.Children.Add(pdfLink);
                details.Children.Add(statementRow);
                grid.Children.Add(details);

                // Placed in row 2 across all five columns, so a line is drawn under every row.
                var separator = new BoxView { Style = (Style)FindStaticResource("RowSeparatorStyle") };
                Grid.SetRow(separator, 2);
                Grid.SetColumnSpan(separator, 5);
                grid.Children.Add(separator);

                return grid;
            });
        }

        /// <summary>
        /// Looks in the page's own Resources first, so a page entry overrides an application entry
        /// with the same key. Otherwise it falls back to the Application.Current.Resources indexer,
        /// which throws KeyNotFoundException when neither dictionary has the key. Callers cast the
        /// result, so an entry of the wrong type fails with InvalidCastException when the row is
        /// built.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
