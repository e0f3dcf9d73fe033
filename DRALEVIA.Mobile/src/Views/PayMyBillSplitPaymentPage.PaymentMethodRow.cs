/*
 * Builds one payment-method row in code: a grid with an icon column, a text column and a narrow
 * right column, closed by a separator line. Bank and card variants share the same cells, and
 * bindings to IsBank and IsCard decide which icon and description label are visible. Every visual
 * part takes its look from a named style in the page's Resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace DRALEVIA.Mobile.Views
{
    public partial class PayMyBillSplitPaymentPage : ContentPageBase
    {
        public PayMyBillSplitPaymentPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each call returns a new, unshared grid. Its bindings resolve against the row's
        /// BindingContext, which must expose IsBank, IsCard, Nickname and DisplayAccountNumber. A
        /// missing style key makes the Resources lookup throw KeyNotFoundException.
        /// </summary>
        private object LoadDataTemplate()
        {
            // Columns are 48 for the icon, star for the text and 30 for the side cell. Rows are
            // auto for the nickname, star for the description and a 1-unit row for the separator.
            var paymentGrid = new Grid()
            {
                Style = (Style)Resources["PaymentMethodsGrid"],
                ColumnDefinitions = {
                    new ColumnDefinition {Width = 48},
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)},
                    new ColumnDefinition { Width = 30}
                },

                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = 1 }
                }
            };

            var bankIcon = new Controls.FFSvgImageView();
            // Spanning rows 0 and 1 keeps the icon level with both text lines; the column stays at
            // the default 0.
            bankIcon.SetValue(Grid.RowSpanProperty, 2);
            bankIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBank"));
            bankIcon.Style = (Style)Resources["BankIconStyle"];

            paymentGrid.Children.Add(bankIcon);

            // Both icons share one cell, so they stay apart only while IsBank and IsCard are not
            // both true.
            var cardIcon = new Controls.FFSvgImageView();
            cardIcon.SetValue(Grid.RowSpanProperty, 2);
            cardIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsCard"));
            cardIcon.Style = (Style)Resources["CardIconStyle"];

            paymentGrid.Children.Add(cardIcon);

            var nicknameLbl = new Label();
            nicknameLbl.SetValue(Grid.ColumnProperty, 1);
            nicknameLbl.Style = (Style)Resources["InnerSectionTitleStyle"];
            nicknameLbl.SetBinding(Label.TextProperty, new Binding("Nickname"));
            paymentGrid.Children.Add(nicknameLbl);

            var bankTypeLbl = new Label
            {
                FontSize = 14,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HorizontalTextAlignment = TextAlignment.Start
            };
            // This label shows for cards; DisplayAccountNumber "1234" renders as "Card ending in
            // 1234".
            bankTypeLbl.SetValue(Grid.RowProperty, 1);
            bankTypeLbl.SetValue(Grid.ColumnProperty, 1);
            bankTypeLbl.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsCard"));
            bankTypeLbl.Style = (Style)Resources["RegularDescriptionLightStyle"];
            bankTypeLbl.SetBinding(Label.TextProperty, new Binding("DisplayAccountNumber", stringFormat: "Card ending in {0}"));
            paymentGrid.Children.Add(bankTypeLbl);

            var cardTypeLbl = new Label
            {
                FontSize = 14,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HorizontalTextAlignment = TextAlignment.Start
            };
            cardTypeLbl.SetValue(Grid.RowProperty, 1);
            cardTypeLbl.SetValue(Grid.ColumnProperty, 1);
            cardTypeLbl.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBank"));
            cardTypeLbl.Style = (Style)Resources["RegularDescriptionLightStyle"];
            cardTypeLbl.SetBinding(Label.TextProperty, new Binding("DisplayAccountNumber", stringFormat: "Account ending in {0}"));
            paymentGrid.Children.Add(cardTypeLbl);

            // The separator spans all three columns in the 1-unit bottom row. Its locally set zero
            // margin outranks any margin from the style.
            var boxView = new BoxView();
            boxView.SetValue(Grid.RowProperty, 2);
            boxView.SetValue(Grid.ColumnSpanProperty, 3);
            boxView.SetValue(View.MarginProperty, new Thickness(0));
            boxView.Style = (Style)Resources["SeparatorStyle"];

            paymentGrid.Children.Add(boxView);

            // A 25 by 25 cell spans all three rows of the 30-wide column and holds only the
            // ellipse outline.
            var gridSide = new Grid();
            gridSide.SetValue(Grid.RowSpanProperty, 3);
            gridSide.SetValue(Grid.ColumnProperty, 2);
            gridSide.ColumnDefinitions.Add(new ColumnDefinition { Width = 25 });
            gridSide.RowDefinitions.Add(new RowDefinition { Height = 25 });

            var checkOuter = new Ellipse
            {
                Style = (Style)Resources["NormalEllipseStyle"]
            };
            gridSide.Children.Add(checkOuter);

            paymentGrid.Children.Add(gridSide);

            return paymentGrid;
        }
    }
}
