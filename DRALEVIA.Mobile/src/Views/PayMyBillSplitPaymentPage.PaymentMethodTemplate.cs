using System.Collections.Generic;
using DRALEVIA.Mobile.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Shapes;

namespace DRALEVIA.Mobile.Views
{
    public partial class PayMyBillSplitPaymentPage : ContentPageBase
    {
        private sealed partial class PaymentMethodTemplate
        {
            internal object LoadDataTemplate()
            {
                var paymentGrid = new Grid
                {
                    StyleId = "paymentGrid",
                    Style = FindStyle("PaymentMethodsGrid"),
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(48) },
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = new GridLength(30) }
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Star },
                        new RowDefinition { Height = new GridLength(1) }
                    }
                };
                var nameScope = new NameScope();
                NameScope.SetNameScope(paymentGrid, nameScope);
                ((INameScope)nameScope).RegisterName("paymentGrid", paymentGrid);

                var bankIcon = new FFSvgImageView();
                Grid.SetRowSpan(bankIcon, 2);
                bankIcon.SetBinding(VisualElement.IsVisibleProperty, "IsBank");
                bankIcon.Style = FindStyle("BankIconStyle");
                paymentGrid.Children.Add(bankIcon);

                var cardIcon = new FFSvgImageView();
                Grid.SetRowSpan(cardIcon, 2);
                cardIcon.SetBinding(VisualElement.IsVisibleProperty, "IsCard");
                cardIcon.Style = FindStyle("CardIconStyle");
                paymentGrid.Children.Add(cardIcon);

                var nicknameLabel = new Label();
                Grid.SetColumn(nicknameLabel, 1);
                nicknameLabel.Style = FindStyle("InnerSectionTitleStyle");
                nicknameLabel.SetBinding(Label.TextProperty, "Nickname");
                paymentGrid.Children.Add(nicknameLabel);

                var cardNumberLabel = new Label
                {
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                Grid.SetRow(cardNumberLabel, 1);
                Grid.SetColumn(cardNumberLabel, 1);
                cardNumberLabel.SetBinding(VisualElement.IsVisibleProperty, "IsCard");
                cardNumberLabel.Style = FindStyle("RegularDescriptionLightStyle");
                cardNumberLabel.SetBinding(Label.TextProperty, "DisplayAccountNumber", stringFormat: "Card ending in {0}");
                paymentGrid.Children.Add(cardNumberLabel);

                var accountNumberLabel = new Label
                {
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                Grid.SetRow(accountNumberLabel, 1);
                Grid.SetColumn(accountNumberLabel, 1);
                accountNumberLabel.SetBinding(VisualElement.IsVisibleProperty, "IsBank");
                accountNumberLabel.Style = FindStyle("RegularDescriptionLightStyle");
                accountNumberLabel.SetBinding(Label.TextProperty, "DisplayAccountNumber", stringFormat: "Account ending in {0}");
                paymentGrid.Children.Add(accountNumberLabel);

                var separator = new BoxView { Margin = new Thickness(0) };
                Grid.SetRow(separator, 2);
                Grid.SetColumnSpan(separator, 3);
                separator.Style = FindStyle("SeparatorStyle");
                paymentGrid.Children.Add(separator);

                var badgeGrid = new Grid
                {
                    ColumnDefinitions = { new ColumnDefinition { Width = new GridLength(25) } },
                    RowDefinitions = { new RowDefinition { Height = new GridLength(25) } }
                };
                Grid.SetRowSpan(badgeGrid, 3);
                Grid.SetColumn(badgeGrid, 2);

                var badgeEllipse = new Ellipse { Style = FindStyle("SelectedEllipseStyle") };
                badgeGrid.Children.Add(badgeEllipse);

                var badgeLabel = new Label { Style = FindStyle("SelectedBadgeTextStyle") };
                badgeLabel.SetBinding(Label.TextProperty, "IsSelected");
                badgeGrid.Children.Add(badgeLabel);

                paymentGrid.Children.Add(badgeGrid);
                return paymentGrid;
            }

            private Style FindStyle(string key)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources.TryGetValue(key, out var value))
                        return (Style)value;
                    if (parent is Application app && app.Resources.TryGetValue(key, out var appValue))
                        return (Style)appValue;
                }

                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var currentValue))
                    return (Style)currentValue;

                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
