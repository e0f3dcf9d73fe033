 /*
  * Builds the row template for the selected payment methods on the bill total page. Each row binds
  * to an item exposing Item1, a payment method with IsBank, IsCard and DisplayAccountNumber, and
  * Item2, an amount. Bank and card variants of the icon and label are both placed in the row, and
  * visibility bindings decide which show. Styles come from FindStyle, which checks page resources
  * before application resources.
  */
 using DRALEVIA.Mobile.Controls;
 using Xamarin.Forms;

 namespace DRALEVIA.Mobile.Views
 {
     public partial class PayMyBillTotalPage : ContentPageBase
     {
         private DataTemplate CreatePaymentMethodTemplate()
         {
             // The factory runs once for each row the list creates, so every row gets its own
             // controls, and bindings resolve against that row's item.
             return new DataTemplate(() =>
             {
                 var layout = new StackLayout
                 {
                     Padding = new Thickness(0, 8, 0, 5),
                     HorizontalOptions = LayoutOptions.FillAndExpand,
                     Orientation = StackOrientation.Horizontal,
                     VerticalOptions = LayoutOptions.FillAndExpand
                 };

                 // Both icons are always added. The IsBank and IsCard bindings choose what shows,
                 // so an item with both false shows no icon and an item with both true shows both.
                 var bankIcon = new FFSvgImageView { HeightRequest = 15 };
                 bankIcon.SetBinding(VisualElement.IsVisibleProperty, "Item1.IsBank");
                 bankIcon.Style = FindStyle("BankIconStyle");
                 layout.Children.Add(bankIcon);

                 var cardIcon = new FFSvgImageView { HeightRequest = 15 };
                 cardIcon.SetBinding(VisualElement.IsVisibleProperty, "Item1.IsCard");
                 cardIcon.Style = FindStyle("CardIconStyle");
                 layout.Children.Add(cardIcon);

                 var bankLabel = new Label
                 {
                     HorizontalOptions = LayoutOptions.FillAndExpand,
                     HorizontalTextAlignment = TextAlignment.Start
                 };
                 bankLabel.SetBinding(VisualElement.IsVisibleProperty, "Item1.IsBank");
                 bankLabel.Style = FindStyle("NormalLabelStyle");
                 // Each inner binding formats its own value before the outer format joins them.
                 // For example, Item2 12.5 and DisplayAccountNumber "1234" give "$12.50 on Account
                 // ending in 1234".
                 bankLabel.SetBinding(Label.TextProperty, new MultiBinding
                 {
                     StringFormat = "{0} on {1}",
                     Bindings =
                     {
                         new Binding("Item2", stringFormat: "${0:0.00}"),
                         new Binding("Item1.DisplayAccountNumber", stringFormat: "Account ending in {0}")
                     }
                 });
                 layout.Children.Add(bankLabel);

                 var cardLabel = new Label
                 {
                     HorizontalOptions = LayoutOptions.FillAndExpand,
                     HorizontalTextAlignment = TextAlignment.Start
                 };
                 cardLabel.SetBinding(VisualElement.IsVisibleProperty, "Item1.IsCard");
                 cardLabel.Style = FindStyle("NormalLabelStyle");
                 // Built the same way as the bank label, except the prefix reads "Card ending in".
                 cardLabel.SetBinding(Label.TextProperty, new MultiBinding
                 {
                     StringFormat = "{0} on {1}",
                     Bindings =
                     {
                         new Binding("Item2", stringFormat: "${0:0.00}"),
                         new Binding("Item1.DisplayAccountNumber", stringFormat: "Card ending in {0}")
                     }
                 });
                 layout.Children.Add(cardLabel);

                 return layout;
             });
         }

         private Style FindStyle(string key)
         {
             // Page resources are checked first, so a page style overrides an application style
             // with the same key.
             if (Resources != null && Resources.TryGetValue(key, out var value))
             {
                 return (Style)value;
             }

             // The application dictionary's indexer throws if the key is absent there, and the
             // cast throws if the value is not a Style.
             return (Style)Application.Current.Resources[key];
         }
     }
 }
