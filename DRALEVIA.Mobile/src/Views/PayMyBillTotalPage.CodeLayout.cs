/*
 * Builds the bill-payment total screen in code: it registers element names, adds page-local
 * styles, then assembles a scrolling, view-model-bound layout with amount, date, payment
 * method(s), account and action buttons.
 */
using FFImageLoading.Forms;
using Prism.Mvvm;
using DRALEVIA.Mobile.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PancakeView;

namespace DRALEVIA.Mobile.Views
{
    public partial class PayMyBillTotalPage : ContentPageBase
    {
        private PayMyBillTotalPage PayMyBillTotal;
        private Button btnContinue;
        private TButton btnCancel;

        public PayMyBillTotalPage()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var nameScope = new NameScope();
            NameScope.SetNameScope(this, nameScope);

            var continueButton = new Button();
            var cancelButton = new TButton();

            ((INameScope)nameScope).RegisterName("PayMyBillTotal", this);
            if (StyleId == null)
            {
                StyleId = "PayMyBillTotal";
            }
            ((INameScope)nameScope).RegisterName("btnContinue", continueButton);
            if (continueButton.StyleId == null)
            {
                continueButton.StyleId = "btnContinue";
            }
            ((INameScope)nameScope).RegisterName("btnCancel", cancelButton);
            if (cancelButton.StyleId == null)
            {
                cancelButton.StyleId = "btnCancel";
            }

            PayMyBillTotal = this;
            btnContinue = continueButton;
            btnCancel = cancelButton;

            var resources = new ResourceDictionary();
            Resources = resources;

            var accountDashboardCardStyle = new Style(typeof(Xamarin.Forms.PancakeView.PancakeView));
            accountDashboardCardStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource("WhiteColor") });
            accountDashboardCardStyle.Setters.Add(new Setter { Property = Xamarin.Forms.PancakeView.PancakeView.CornerRadiusProperty, Value = new CornerRadius(4) });
            accountDashboardCardStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            accountDashboardCardStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            accountDashboardCardStyle.Setters.Add(new Setter { Property = Xamarin.Forms.PancakeView.PancakeView.OffsetAngleProperty, Value = 0d });
            accountDashboardCardStyle.Setters.Add(new Setter
            {
                Property = Xamarin.Forms.PancakeView.PancakeView.ShadowProperty,
                Value = new DropShadow
                {
                    Color = new Color(0d, 0d, 0d, 1d),
                    Opacity = 0.11f,
                    BlurRadius = 10f,
                    Offset = new Point(2, 2)
                }
            });
            resources.Add("AccountDashboardCardStyle", accountDashboardCardStyle);

            var parentStackStyle = new Style(typeof(StackLayout));
            parentStackStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(20d, 40d, 20d, 0d) });
            parentStackStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            resources.Add("ParentStackStyle", parentStackStyle);

            var innerSectionTitleStyle = new Style(typeof(Label));
            innerSectionTitleStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource("CharcoalColor") });
            innerSectionTitleStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
            innerSectionTitleStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = PlatformFontFamily("MyriadPro-Bold", "fonts/myriadpro-bold.otf#Myriad Pro") });
            resources.Add("InnerSectionTitleStyle", innerSectionTitleStyle);

            var regularDescriptionLightStyle = new Style(typeof(Label));
            regularDescriptionLightStyle.BasedOn = (Style)FindResource("PrimaryHeaderMediumLightStyle");
            regularDescriptionLightStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource("NeutralCharcoal100pColor") });
            resources.Add("RegularDescriptionLightStyle", regularDescriptionLightStyle);

            var normalLabelStyle = new Style(typeof(Label));
            normalLabelStyle.Setters.Add(new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
            normalLabelStyle.Setters.Add(new Setter { Property = Label.PaddingProperty, Value = new Thickness(0d, 0d, 0d, 0d) });
            normalLabelStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            normalLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = FindResource("FontSizeSmaller") });
            normalLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource("NeutralCharcoal100pColor") });
            normalLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = PlatformFontFamily("MyriadPro-Regular", "fonts/myriadpro-regular.otf#Myriad Pro") });
            resources.Add("NormalLabelStyle", normalLabelStyle);

            SetBinding(Page.TitleProperty, new Binding("CurrentItem[Title]"));
            SetValue(ViewModelLocator.AutowireViewModelProperty, true);

            var rootGrid = new Grid();
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            var scrollView = new ScrollView { Padding = new Thickness(0d) };
            var contentStack = new StackLayout();

            var parentStack = new StackLayout { Style = (Style)FindResource("ParentStackStyle") };

            var headerStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 10d
            };

            var totalChargedLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = (Style)FindResource("PrimaryHeaderLargeDarkSemiboldStyle"),
                TextColor = (Color)FindResource("PrimaryHeaderColorDark")
            };
            totalChargedLabel.SetBinding(Label.TextProperty, new Binding("CurrentItem[TotalChargedWillBe]"));
            headerStack.Children.Add(totalChargedLabel);

            var paymentAmountLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = (Style)FindResource("PrimaryHeaderLargeDarkStyle"),
                TextColor = (Color)FindResource("CharcoalColor")
            };
            paymentAmountLabel.SetBinding(Label.TextProperty, new Binding("PaymentAmount", stringFormat: "{0:C}"));
            headerStack.Children.Add(paymentAmountLabel);
            parentStack.Children.Add(headerStack);

            var cardContainer = new StackLayout { Padding = new Thickness(10d, 10d, 10d, 0d) };

            var card = new Xamarin.Forms.PancakeView.PancakeView
            {
                Margin = new Thickness(0d, 0d, 0d, 0d),
                Padding = new Thickness(10d),
                Style = (Style)FindResource("AccountDashboardCardStyle")
            };

            var cardStack = new StackLayout
            {
                Margin = new Thickness(10d, 0d, 10d, 0d),
                Padding = new Thickness(0d, 10d, 0d, 5d)
            };

            var paymentDateRow = new StackLayout { HeightRequest = 40d, Orientation = StackOrientation.Horizontal };
            paymentDateRow.Children.Add(new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                Style = (Style)FindResource("InnerSectionTitleStyle"),
                Text = "Payment Date",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            });
            var paymentDateLabel = new Label
            {
                FontSize = 14d,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                Style = (Style)FindResource("RegularDescriptionLightStyle"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            paymentDateLabel.SetBinding(Label.TextProperty, new Binding("PaymentDate", stringFormat: "{0:MM/dd/yyyy}"));
            paymentDateRow.Children.Add(paymentDateLabel);
            cardStack.Children.Add(paymentDateRow);

            cardStack.Children.Add(new BoxView
            {
                Margin = new Thickness(0d),
                Style = (Style)FindResource("SeparatorStyle")
            });

            var paymentMethodRow = new StackLayout { HeightRequest = 40d, Orientation = StackOrientation.Horizontal };
            paymentMethodRow.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsMultiPayment", converter: (IValueConverter)FindResource("InverseBooleanConverter")));

            var paymentMethodTitle = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                Style = (Style)FindResource("InnerSectionTitleStyle"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            paymentMethodTitle.SetBinding(Label.TextProperty, new Binding("CurrentItem[PaymentMethod]"));
            paymentMethodRow.Children.Add(paymentMethodTitle);

            var bankStack = new StackLayout { HorizontalOptions = LayoutOptions.EndAndExpand, Orientation = StackOrientation.Horizontal };
            bankStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("SelectedPaymentMethod.IsBank"));
            bankStack.Children.Add(new FFSvgImageView
            {
                Margin = new Thickness(0d, 0d, 0d, 0d),
                Aspect = Aspect.AspectFit,
                HeightRequest = 15d,
                Source = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("resource://DRALEVIA.Mobile.Assets.Images.icon-card-bank-txublue.svg"),
                VerticalOptions = LayoutOptions.Center
            });
            var bankAccountLabel = new Label
            {
                FontSize = 14d,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                Style = (Style)FindResource("RegularDescriptionLightStyle"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            bankAccountLabel.SetBinding(Label.TextProperty, new Binding("SelectedPaymentMethod.DisplayAccountNumber", stringFormat: "Account ending in {0}"));
            bankStack.Children.Add(bankAccountLabel);
            paymentMethodRow.Children.Add(bankStack);

            var cardMethodStack = new StackLayout { HorizontalOptions = LayoutOptions.EndAndExpand, Orientation = StackOrientation.Horizontal };
            cardMethodStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("SelectedPaymentMethod.IsCard"));
            cardMethodStack.Children.Add(new FFSvgImageView
            {
                Margin = new Thickness(0d, 0d, 0d, 0d),
                Aspect = Aspect.AspectFit,
                HeightRequest = 15d,
                Source = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("resource://DRALEVIA.Mobile.Assets.Images.icon-card-generic-txublue.svg"),
                VerticalOptions = LayoutOptions.Center
            });
            var cardNumberLabel = new Label
            {
                FontSize = 14d,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                Style = (Style)FindResource("RegularDescriptionLightStyle"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            cardNumberLabel.SetBinding(Label.TextProperty, new Binding("SelectedPaymentMethod.DisplayAccountNumber", stringFormat: "Card ending in {0}"));
            cardMethodStack.Children.Add(cardNumberLabel);
            paymentMethodRow.Children.Add(cardMethodStack);
            cardStack.Children.Add(paymentMethodRow);

            var paymentMethodsRow = new StackLayout { Padding = new Thickness(0d, 10d, 0d, 0d), Orientation = StackOrientation.Horizontal };
            paymentMethodsRow.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsMultiPayment"));
            var paymentMethodsTitle = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                Style = (Style)FindResource("InnerSectionTitleStyle"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            paymentMethodsTitle.SetBinding(Label.TextProperty, new Binding("CurrentItem[PaymentMethods]"));
            paymentMethodsRow.Children.Add(paymentMethodsTitle);
            cardStack.Children.Add(paymentMethodsRow);

            var selectedPaymentMethodsStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            selectedPaymentMethodsStack.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("SelectedPaymentMethods"));
            selectedPaymentMethodsStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsMultiPayment"));
            var selectedPaymentMethodTemplate = new DataTemplate();
            var templateLoader = new SelectedPaymentMethodTemplate
            {
                parentValues = new object[] { selectedPaymentMethodTemplate, selectedPaymentMethodsStack, cardStack, card, cardContainer, parentStack, contentStack, scrollView, rootGrid, this },
                root = this
            };
            ((IDataTemplate)selectedPaymentMethodTemplate).LoadTemplate = templateLoader.LoadDataTemplate;
            BindableLayout.SetItemTemplate(selectedPaymentMethodsStack, selectedPaymentMethodTemplate);
            cardStack.Children.Add(selectedPaymentMethodsStack);

            cardStack.Children.Add(new BoxView
            {
                Margin = new Thickness(0d),
                Style = (Style)FindResource("SeparatorStyle")
            });

            var accountNumberRow = new StackLayout { HeightRequest = 40d, Orientation = StackOrientation.Horizontal };
            accountNumberRow.Children.Add(new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                Style = (Style)FindResource("InnerSectionTitleStyle"),
                Text = "Account Number",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            });
            var accountNumberLabel = new Label
            {
                FontSize = 14d,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                Style = (Style)FindResource("RegularDescriptionLightStyle"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            accountNumberLabel.SetBinding(Label.TextProperty, new Binding("UserProfile.SelectedAccountNumber"));
            accountNumberRow.Children.Add(accountNumberLabel);
            cardStack.Children.Add(accountNumberRow);

            card.Content = cardStack;
            cardContainer.Children.Add(card);
            parentStack.Children.Add(cardContainer);
            contentStack.Children.Add(parentStack);

            var buttonStack = new StackLayout
            {
                Margin = new Thickness(0d, 35d, 0d, 0d),
                Spacing = 10d
            };

            continueButton.HorizontalOptions = LayoutOptions.CenterAndExpand;
            continueButton.Margin = new Thickness(0d, 0d, 0d, 5d);
            continueButton.Padding = new Thickness(15d, 0d, 15d, 0d);
            continueButton.WidthRequest = 295d;
            continueButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsPaymentProcessing", converter: (IValueConverter)FindResource("InverseBooleanConverter")));
            continueButton.SetBinding(Button.CommandProperty, new Binding("ContinueCommand"));
            continueButton.Style = (Style)FindResource("RoundedFilledButton");
            continueButton.SetBinding(Button.TextProperty, new Binding("PaymentButtonText"));
            buttonStack.Children.Add(continueButton);

            cancelButton.Margin = new Thickness(0d, 0d, 0d, 0d);
            cancelButton.SetValue(TButton.PaddingProperty, new Thickness(15d, 0d, 15d, 0d));
            cancelButton.SetBinding(Button.CommandProperty, new Binding("BackToPaymentDetailCommand"));
            cancelButton.Style = (Style)FindResource("RoundedOutlinedButton");
            cancelButton.SetBinding(Button.TextProperty, new Binding("BackButtonText"));
            cancelButton.WidthRequest = 295d;
            buttonStack.Children.Add(cancelButton);
            contentStack.Children.Add(buttonStack);

            var cancelLink = new FlexLayout
            {
                Margin = new Thickness(0d, 30d, 0d, 20d),
                AlignItems = FlexAlignItems.Center,
                Direction = FlexDirection.Row,
                JustifyContent = FlexJustify.Center
            };
            var cancelTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            cancelTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("CancelCommand"));
            cancelLink.GestureRecognizers.Add(cancelTap);

            cancelLink.Children.Add(new FFSvgImageView
            {
                HeightRequest = 16d,
                Style = (Style)FindResource("CancelIconStyle")
            });

            var cancelLabel = new Label
            {
                Margin = new Thickness(8d, 2d, 0d, 0d),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = (Style)FindResource("CancelPaymentLinkStyle"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            cancelLabel.SetBinding(Label.TextProperty, new Binding("CurrentItem[LinkCancelPayment]"));
            cancelLink.Children.Add(cancelLabel);
            contentStack.Children.Add(cancelLink);

            scrollView.Content = contentStack;
            rootGrid.Children.Add(scrollView);
            Content = rootGrid;
        }

        /// <summary>
        /// Looks in the page's own resources first, then the application's resources, and returns
        /// null when neither has the key.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// Any platform other than iOS or Android gets null.
        /// </summary>
        private static string PlatformFontFamily(string iOS, string android)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    return iOS;
                case Device.Android:
                    return android;
                default:
                    return null;
            }
        }
    }
}
