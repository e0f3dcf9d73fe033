/*
 * Builds the account settings page in code: it registers page-local styles first, then nests
 * stacks, grids and frames whose labels and commands bind to view-model properties and to
 * localized strings under CurrentItem. Resources is assigned before any lookup, so the local
 * styles resolve through GetStaticResource.
 */
using Prism.Behaviors;
using Prism.Mvvm;
using DRALEVIA.Mobile.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    public partial class AccountSettingsPage : ContentPageBase
    {
        private LoadingTileLayout DefaultAccount;
        private StackLayout SwitchContractAccount;

        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            Resources = resources;

            var switchStyle = new Style(typeof(Switch));
            switchStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            switchStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.EndAndExpand });
            switchStyle.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = ForPlatform(1d, 1.1) });
            resources.Add(switchStyle);

            var cancelWhiteButtonStyle = new Style(typeof(Button))
            {
                BasedOn = (Style)GetStaticResource("GlobalPrimaryColoredButtonStyle")
            };
            cancelWhiteButtonStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#ffffff") });
            cancelWhiteButtonStyle.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = GetStaticResource("PrimaryTextColorMediumDark") });
            resources.Add("CancelWhiteBtnStyle", cancelWhiteButtonStyle);

            var buttonStackStyle = new Style(typeof(StackLayout));
            buttonStackStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(15, 35, 15, 15) });
            buttonStackStyle.Setters.Add(new Setter { Property = StackLayout.SpacingProperty, Value = 1d });
            resources.Add("CntBtnStackStyle", buttonStackStyle);

            var sectionTitleStyle = new Style(typeof(Label))
            {
                BasedOn = (Style)GetStaticResource("GlobalSecondaryColoredBoldTextStyle")
            };
            sectionTitleStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 15, 0, 0) });
            resources.Add("SectionTitleLabelStyle", sectionTitleStyle);

            var mainArrowStyle = new Style(typeof(FFImageView))
            {
                BasedOn = (Style)GetStaticResource("ArrowExpandStyle")
            };
            mainArrowStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 8d });
            mainArrowStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 8d });
            mainArrowStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.End });
            resources.Add("MainArrowExpandStyle", mainArrowStyle);

            var mainFrameStyle = new Style(typeof(Frame));
            mainFrameStyle.Setters.Add(new Setter { Property = Frame.CornerRadiusProperty, Value = 0f });
            mainFrameStyle.Setters.Add(new Setter { Property = Frame.HasShadowProperty, Value = false });
            mainFrameStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
            mainFrameStyle.Setters.Add(new Setter { Property = Frame.OutlineColorProperty, Value = Color.LightGray });
            resources.Add("MainFrameStyle", mainFrameStyle);

            Title = "Account Settings";
            ViewModelLocator.SetAutowireViewModel(this, true);
            Style = (Style)GetStaticResource("GlobalPageStyle");

            var mainStack = new StackLayout
            {
                Padding = new Thickness(20, 0, 20, 20),
                Spacing = 15
            };
            Grid.SetRow(mainStack, 0);

            // Default account
            var defaultAccountRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            var defaultAccountLabel = new Label
            {
                Style = (Style)GetStaticResource("PrimaryHeaderMediumDarkSemiboldStyle"),
                VerticalOptions = LayoutOptions.Center
            };
            defaultAccountLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelSetDefaultAccount]");
            defaultAccountRow.Children.Add(defaultAccountLabel);

            DefaultAccount = new LoadingTileLayout
            {
                Margin = new Thickness(0, 20, 0, 20),
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            DefaultAccount.StyleId = "DefaultAccount";
            var defaultSwitch = new Switch();
            defaultSwitch.SetBinding(VisualElement.IsEnabledProperty, "IsDefaultAccountEnable");
            defaultSwitch.SetBinding(Switch.IsToggledProperty, "IsDefault");
            var toggledBehavior = new EventToCommandBehavior { EventName = "Toggled" };
            toggledBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "SetDefaultAccountCommand");
            toggledBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, ".");
            defaultSwitch.Behaviors.Add(toggledBehavior);
            DefaultAccount.Children.Add(defaultSwitch);
            defaultAccountRow.Children.Add(DefaultAccount);
            mainStack.Children.Add(defaultAccountRow);

            // Service details
            var serviceStack = new StackLayout
            {
                Margin = new Thickness(0, 20, 0, 20),
                Spacing = 10
            };

            var esiidRow = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 15),
                Orientation = StackOrientation.Horizontal
            };
            var esiidLabel = new Label { Style = (Style)GetStaticResource("PrimaryTextSmallDarkStyle") };
            esiidLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelESIID]");
            esiidRow.Children.Add(esiidLabel);
            var esiidValue = new Label { Style = (Style)GetStaticResource("PrimaryTextSmallDarkStyle") };
            esiidValue.SetBinding(Label.TextProperty, "ESI");
            esiidRow.Children.Add(esiidValue);
            serviceStack.Children.Add(esiidRow);

            var serviceAddressStack = new StackLayout { Orientation = StackOrientation.Vertical };
            var serviceAddressHeader = new StackLayout { Orientation = StackOrientation.Horizontal };
            var serviceAddressLabel = new Label { Style = (Style)GetStaticResource("PrimaryTextSmallDarkStyle") };
            serviceAddressLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelServiceAddressSelected]");
            serviceAddressHeader.Children.Add(serviceAddressLabel);

            SwitchContractAccount = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal,
                Margin = ForPlatform(new Thickness(0, -2, 0, 2), new Thickness(0, -1, 0, 1))
            };
            SwitchContractAccount.StyleId = "SwitchContractAccount";
            SwitchContractAccount.SetBinding(VisualElement.IsVisibleProperty, "CanSwitchContractAccount");
            var switchAccountsLabel = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                HorizontalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = (Color)GetStaticResource("TertiaryTextColor"),
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            switchAccountsLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelSwitchAccounts]");
            SwitchContractAccount.Children.Add(switchAccountsLabel);
            var switchAccountsArrow = new FFImageView
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 12,
                HorizontalOptions = LayoutOptions.End,
                Source = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("downArrow"),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 12
            };
            SwitchContractAccount.Children.Add(switchAccountsArrow);
            serviceAddressHeader.Children.Add(SwitchContractAccount);
            serviceAddressStack.Children.Add(serviceAddressHeader);

            var serviceAddressValue = new Label { Style = (Style)GetStaticResource("PrimaryTextSmallLightStyle") };
            serviceAddressValue.SetBinding(Label.TextProperty, "ServiceAddress");
            serviceAddressStack.Children.Add(serviceAddressValue);
            serviceStack.Children.Add(serviceAddressStack);
            mainStack.Children.Add(serviceStack);

            // Account settings
            var accountFrame = new TFrame { Style = (Style)GetStaticResource("MainFrameStyle") };
            var accountStack = new StackLayout();

            var accountHeader = new StackLayout { Orientation = StackOrientation.Horizontal };
            var accountTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            accountTap.SetBinding(TapGestureRecognizer.CommandProperty, "EditAccountSettingsCommand");
            accountHeader.GestureRecognizers.Add(accountTap);
            var accountHeaderLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = (Style)GetStaticResource("PrimaryHeaderMediumDarkSemiboldStyle")
            };
            accountHeaderLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelAccountSettings]");
            accountHeader.Children.Add(accountHeaderLabel);
            var accountArrow = new FFImageView
            {
                HorizontalOptions = LayoutOptions.End,
                Style = (Style)GetStaticResource("MainArrowExpandStyle")
            };
            accountHeader.Children.Add(accountArrow);
            accountStack.Children.Add(accountHeader);

            var accountSeparator = new BoxView
            {
                Margin = new Thickness(0, 10, 0, 10),
                Style = (Style)GetStaticResource("SeparatorStyle")
            };
            Grid.SetRow(accountSeparator, 1);
            Grid.SetColumnSpan(accountSeparator, 2);
            accountStack.Children.Add(accountSeparator);

            var accountGrid = new Grid();
            accountGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            accountGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            accountGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            accountGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var accountNumberLabel = new Label { Style = (Style)GetStaticResource("PrimaryTextSmallLightStyle") };
            accountNumberLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelAccountNumber]");
            Grid.SetRow(accountNumberLabel, 0);
            Grid.SetColumn(accountNumberLabel, 0);
            accountGrid.Children.Add(accountNumberLabel);

            var accountNumberValue = new Label { Style = (Style)GetStaticResource("PrimaryTextSmallDarkStyle") };
            accountNumberValue.SetBinding(Label.TextProperty, "AccountNumber");
            Grid.SetRow(accountNumberValue, 0);
            Grid.SetColumn(accountNumberValue, 1);
            accountGrid.Children.Add(accountNumberValue);

            var nicknameLabel = new Label { Style = (Style)GetStaticResource("PrimaryTextSmallLightStyle") };
            nicknameLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelAccountNickname]");
            Grid.SetRow(nicknameLabel, 1);
            Grid.SetColumn(nicknameLabel, 0);
            accountGrid.Children.Add(nicknameLabel);

            var nicknameValue = new Label { Style = (Style)GetStaticResource("PrimaryTextSmallDarkStyle") };
            nicknameValue.SetBinding(Label.TextProperty, "AccountNickname");
            Grid.SetRow(nicknameValue, 1);
            Grid.SetColumn(nicknameValue, 1);
            accountGrid.Children.Add(nicknameValue);

            accountStack.Children.Add(accountGrid);
            accountFrame.Content = accountStack;
            mainStack.Children.Add(accountFrame);

            // Mailing address
            var mailingFrame = new TFrame { Style = (Style)GetStaticResource("MainFrameStyle") };
            var mailingGrid = new Grid();
            mailingGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
            mailingGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
            mailingGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mailingGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mailingGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mailingGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var mailingHeader = new StackLayout { Orientation = StackOrientation.Horizontal };
            Grid.SetRow(mailingHeader, 0);
            Grid.SetColumnSpan(mailingHeader, 2);
            var mailingTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            mailingTap.SetBinding(TapGestureRecognizer.CommandProperty, "EditAccountSettingsCommand");
            mailingHeader.GestureRecognizers.Add(mailingTap);
            var mailingHeaderLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = (Style)GetStaticResource("PrimaryHeaderMediumDarkSemiboldStyle")
            };
            mailingHeaderLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelMailingAddress]");
            mailingHeader.Children.Add(mailingHeaderLabel);
            var mailingArrow = new FFImageView
            {
                HorizontalOptions = LayoutOptions.End,
                Style = (Style)GetStaticResource("MainArrowExpandStyle")
            };
            mailingHeader.Children.Add(mailingArrow);
            mailingGrid.Children.Add(mailingHeader);

            var mailingSeparator = new BoxView
            {
                Margin = new Thickness(0, 10, 0, 10),
                Style = (Style)GetStaticResource("SeparatorStyle")
            };
            Grid.SetRow(mailingSeparator, 1);
            Grid.SetColumnSpan(mailingSeparator, 2);
            mailingGrid.Children.Add(mailingSeparator);

            var sameAddressLabel = new Label { Style = (Style)GetStaticResource("PrimaryHeaderSmallMediumDarkSemiboldStyle") };
            Grid.SetRow(sameAddressLabel, 2);
            Grid.SetColumnSpan(sameAddressLabel, 2);
            sameAddressLabel.SetBinding(VisualElement.IsVisibleProperty, "UsingSameMailingAddress");
            sameAddressLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelSameAsServiceAddress]");
            mailingGrid.Children.Add(sameAddressLabel);

            var mailingAddressValue = new Label { Style = (Style)GetStaticResource("PrimaryTextSmallLightStyle") };
            Grid.SetRow(mailingAddressValue, 3);
            Grid.SetColumnSpan(mailingAddressValue, 2);
            mailingAddressValue.SetBinding(Label.TextProperty, "MailingAddress");
            mailingGrid.Children.Add(mailingAddressValue);

            mailingFrame.Content = mailingGrid;
            mainStack.Children.Add(mailingFrame);

            // Delete account notice
            var deleteStack = new StackLayout
            {
                Padding = new Thickness(20, 10, 0, 0),
                HeightRequest = 50,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 5,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            var deleteMessage = new Label { Style = (Style)GetStaticResource("PrimaryTextSmallLightStyle") };
            deleteMessage.SetBinding(Label.TextProperty, "CurrentItem[DeleteAccountMessage]");
            deleteStack.Children.Add(deleteMessage);

            var deletePhone = new Label
            {
                Style = (Style)GetStaticResource("PrimaryTextSmallDarkSemiboldStyle"),
                TextColor = (Color)GetStaticResource("BlueBonnetColor")
            };
            deletePhone.SetBinding(Label.TextProperty, "CurrentItem[DeleteAccountPhone]");
            var callTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            callTap.SetBinding(TapGestureRecognizer.CommandProperty, "CallUsCommand");
            deletePhone.GestureRecognizers.Add(callTap);
            deleteStack.Children.Add(deletePhone);
            mainStack.Children.Add(deleteStack);

            var rootGrid = new Grid();
            rootGrid.Children.Add(mainStack);

            Content = new ScrollView { Content = rootGrid };
        }

        private object GetStaticResource(string key)
        {
            // Page resources win over application resources with the same key; null is returned
            // when neither has the key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }

        private static T ForPlatform<T>(T iOSValue, T androidValue)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    return iOSValue;
                case Device.Android:
                    return androidValue;
                default:
                    // Platforms other than iOS and Android get default(T), for example 0.0 for a
                    // double or a zero Thickness.
                    return default(T);
            }
        }
    }
}
