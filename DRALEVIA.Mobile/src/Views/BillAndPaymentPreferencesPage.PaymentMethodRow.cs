/*
 * Builds, in code, the row template for payment methods on this page. Each bound item becomes a
 * three-column grid with an icon chosen by the item's IsBank, IsCard or IsWallet flag, a nickname,
 * an account-number line and a check mark. The check mark shows in the Selected visual state and
 * is hidden in Normal. Each row gets its own name scope so those state setters can find the mark
 * by name. Resources are looked up first on the page and then on the application.
 */
using Syncfusion.XForms.Buttons;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.Core.Framework;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillAndPaymentPreferencesPage : ContentPageBase
    {
        public BillAndPaymentPreferencesPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The factory lambda runs once for each item the template is applied to, so every row gets
        /// its own grid, controls and name scope.
        /// </summary>
        private DataTemplate CreatePaymentMethodTemplate()
        {
            return new DataTemplate(() =>
            {
                var paymentGrid = new Grid
                {
                    StyleId = "paymentGrid",
                    Margin = new Thickness(0, 0, 0, 10),
                    Padding = new Thickness(0, 10, 0, 5),
                    ColumnSpacing = 10,
                    RowSpacing = 2
                };

                // Setters with a TargetName resolve that name through the name scope of the
                // element carrying the state group. Views built in code have no XAML scope, so
                // without this scope and these registrations "selectedMark" could not be found.
                var nameScope = new NameScope();
                NameScope.SetNameScope(paymentGrid, nameScope);
                ((INameScope)nameScope).RegisterName("paymentGrid", paymentGrid);

                // Columns are a 48-unit icon column, a star-sized text column and a 30-unit column
                // for the mark.
                paymentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(48) });
                paymentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                paymentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });
                // Rows are an auto-sized title, a star-sized account line and a 1-unit separator
                // row.
                paymentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                paymentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                paymentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });

                // Both states set the same white background, so selection is shown only by the
                // mark's visibility.
                var commonStates = new VisualStateGroup { Name = "CommonStates" };
                var normalState = new VisualState { Name = "Normal" };
                normalState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
                normalState.Setters.Add(new Setter { TargetName = "selectedMark", Property = VisualElement.IsVisibleProperty, Value = false });
                commonStates.States.Add(normalState);
                var selectedState = new VisualState { Name = "Selected" };
                selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
                selectedState.Setters.Add(new Setter { TargetName = "selectedMark", Property = VisualElement.IsVisibleProperty, Value = true });
                commonStates.States.Add(selectedState);
                VisualStateManager.GetVisualStateGroups(paymentGrid).Add(commonStates);

                // All three icons stack in column 0 and span rows 0–1; each binding to an item
                // flag decides whether that icon shows. The card and wallet entries use the same
                // image, and icons would overlap if several flags were true.
                paymentGrid.Children.Add(CreatePaymentIcon("IsBank", "resource://DRALEVIA.Mobile.Assets.Images.icon-card-bank-txublue.svg"));
                paymentGrid.Children.Add(CreatePaymentIcon("IsCard", "resource://DRALEVIA.Mobile.Assets.Images.icon-card-generic-txublue.svg"));
                paymentGrid.Children.Add(CreatePaymentIcon("IsWallet", "resource://DRALEVIA.Mobile.Assets.Images.icon-card-generic-txublue.svg"));

                var nicknameLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Start,
                    Style = (Style)FindResource("InnerSectionTitleStyle"),
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    VerticalTextAlignment = TextAlignment.Start
                };
                Grid.SetColumn(nicknameLabel, 1);
                nicknameLabel.SetBinding(Label.TextProperty, "Nickname");
                paymentGrid.Children.Add(nicknameLabel);

                // Both labels occupy row 1, column 1, and their flags pick which one shows, so a
                // wallet-only item has no account line. For example, IsCard with
                // DisplayAccountNumber "1234" gives "Card ending in 1234".
                paymentGrid.Children.Add(CreateAccountNumberLabel("IsCard", "Card ending in {0}"));
                paymentGrid.Children.Add(CreateAccountNumberLabel("IsBank", "Account ending in {0}"));

                var separator = new BoxView
                {
                    Margin = new Thickness(0),
                    Style = (Style)FindResource("SeparatorStyle")
                };
                // The separator spans all three columns of the bottom row.
                Grid.SetRow(separator, 2);
                Grid.SetColumnSpan(separator, 3);
                paymentGrid.Children.Add(separator);

                // IsChecked is fixed at true and is not bound to the item, so what changes between
                // rows is only the visibility set by the visual states.
                var selectedMark = new SfCheckBox
                {
                    StyleId = "selectedMark",
                    BorderWidth = 0,
                    CheckedColor = (Color)FindResource("ButtonGreenColor"),
                    ControlSize = 11,
                    CornerRadius = 10,
                    HeightRequest = 30,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    IsChecked = true,
                    VerticalOptions = LayoutOptions.Start,
                    WidthRequest = 25
                };
                ((INameScope)nameScope).RegisterName("selectedMark", selectedMark);
                // The mark spans every row in the last column, staying beside the whole row.
                Grid.SetRowSpan(selectedMark, 3);
                Grid.SetColumn(selectedMark, 2);
                paymentGrid.Children.Add(selectedMark);

                return paymentGrid;
            });
        }

        /// <summary>
        /// The source string goes through FFImageLoading's converter, the same path a XAML
        /// attribute value would take.
        /// </summary>
        private static View CreatePaymentIcon(string visibilityPath, string source)
        {
            var icon = new FFSvgImageView
            {
                Margin = new Thickness(0, 2, 0, 0),
                Aspect = Aspect.AspectFit,
                HeightRequest = 32,
                Source = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString(source),
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRowSpan(icon, 2);
            icon.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
            return icon;
        }

        /// <summary>
        /// This is an instance method because its style comes from FindResource.
        /// </summary>
        private View CreateAccountNumberLabel(string visibilityPath, string stringFormat)
        {
            var label = new Label
            {
                FontSize = 14,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                Style = (Style)FindResource("RegularDescriptionLightStyle")
            };
            Grid.SetRow(label, 1);
            Grid.SetColumn(label, 1);
            label.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
            label.SetBinding(Label.TextProperty, "DisplayAccountNumber", stringFormat: stringFormat);
            return label;
        }

        /// <summary>
        /// The page dictionary is checked first; the application dictionary is then indexed without
        /// a check, so a key missing from both is not handled here.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            return Application.Current.Resources[key];
        }
    }
}
