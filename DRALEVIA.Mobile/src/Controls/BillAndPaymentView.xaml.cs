/*
 * Builds the bill-and-payment tile in code, with amount, due date, usage, notices and payment
 * buttons whose visibility is bound to the view model or to this view.
 */
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillAndPaymentView : ContentViewBase
    {
        private LoadingTileLayout BillAndPaymentRootStack;
        private Button btnMakePayment;
        private TButton btnTurnOnAutoPay;

        public BillAndPaymentView()
        {
            InitializeComponent();
        }

        private static T GetResource<T>(string key)
        {
            // Returns default(T) when no application is running, the key is absent or the value
            // has another type.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value) && value is T typed)
            {
                return typed;
            }
            return default(T);
        }

        private void InitializeComponent()
        {
            var spacingOneStackStyle = new Style(typeof(StackLayout))
            {
                Setters =
                {
                    new Setter { Property = StackLayout.OrientationProperty, Value = StackOrientation.Horizontal },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = StackLayout.SpacingProperty, Value = 2d }
                }
            };

            var warningTitleStyle = new Style(typeof(Label))
            {
                BasedOn = GetResource<Style>("PrimaryHeaderMediumLightStyle"),
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = GetResource<Color>("WarningTextColor") },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.End },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center }
                }
            };

            string warningFontFamily = new OnPlatform<string>
            {
                Platforms =
                {
                    new On { Platform = new[] { Device.iOS }, Value = "MyriadPro-Semibold" },
                    new On { Platform = new[] { Device.Android }, Value = "fonts/myriadpro-semibold.ttf#Myriad Pro" }
                }
            };

            var warningTitleBoldStyle = new Style(typeof(Label))
            {
                BasedOn = warningTitleStyle,
                Setters =
                {
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.End },
                    new Setter { Property = Label.FontFamilyProperty, Value = warningFontFamily }
                }
            };

            var resources = new ResourceDictionary();
            resources.Add("BillAndPaymentSpacingOneStackStyle", spacingOneStackStyle);
            resources.Add("BillAndPaymentWarningTitleStyle", warningTitleStyle);
            resources.Add("BillAndPaymentWarningTitleBoldStyle", warningTitleBoldStyle);
            Resources = resources;

            ViewModelLocator.SetAutowireViewModel(this, true);
            Style = GetResource<Style>("GlobalDashBoardViewStyle");

            var inverseBooleanConverter = GetResource<IValueConverter>("InverseBooleanConverter");
            var headerColorDark = GetResource<Color>("PrimaryHeaderColorDark");
            var charcoalColor = GetResource<Color>("CharcoalColor");

            // Amount due / account balance
            var amountDueLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = GetResource<Style>("PrimaryHeaderLargeDarkSemiboldStyle"),
                TextColor = headerColorDark
            };
            amountDueLabel.SetBinding(Label.TextProperty, "CurrentItem[AmountDueLabel]");
            amountDueLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowAmountDue", source: this));

            var accountBalanceLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = GetResource<Style>("PrimaryHeaderLargeDarkSemiboldStyle"),
                TextColor = headerColorDark
            };
            accountBalanceLabel.SetBinding(Label.TextProperty, "CurrentItem[AccountBalanceLabel]");
            accountBalanceLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowAmountDue", converter: inverseBooleanConverter, source: this));

            var amountCaptionStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { amountDueLabel, accountBalanceLabel }
            };

            var dueAmountLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = GetResource<Style>("PrimaryHeaderLargeDarkStyle"),
                TextColor = charcoalColor
            };
            dueAmountLabel.SetBinding(Label.TextProperty, new MultiBinding
            {
                StringFormat = "{0}{1}",
                Bindings =
                {
                    new Binding("CurrentItem[BillAndPaymentDollar]"),
                    new Binding("DueAmountIntegerPart")
                }
            });

            var dueAmountStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children = { dueAmountLabel }
            };

            var amountStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Children = { amountCaptionStack, dueAmountStack }
            };

            // Due date, past due date and usage
            var dueDateCaptionSpan = new Span
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 16,
                TextColor = headerColorDark
            };
            dueDateCaptionSpan.SetBinding(Span.TextProperty, "CurrentItem[BillAndPaymentDueDate]");

            var dueDateSpan = new Span
            {
                FontSize = 16,
                TextColor = charcoalColor
            };
            dueDateSpan.SetBinding(Span.TextProperty, new Binding("DueDate", stringFormat: " {0:MM/dd/yy}"));

            var dueDateLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                Style = GetResource<Style>("PrimaryHeaderSmallMediumLightStyle"),
                FormattedText = new FormattedString { Spans = { dueDateCaptionSpan, dueDateSpan } }
            };
            dueDateLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPastDue", converter: inverseBooleanConverter));

            var pastDueCaptionSpan = new Span
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 16,
                TextColor = headerColorDark
            };
            pastDueCaptionSpan.SetBinding(Span.TextProperty, "CurrentItem[BillAndPaymentPastDueDate]");

            var pastDueDateSpan = new Span
            {
                FontSize = 16,
                TextColor = charcoalColor
            };
            pastDueDateSpan.SetBinding(Span.TextProperty, new Binding("DueDate", stringFormat: " {0:MM/dd/yy}"));

            var pastDueLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                LineBreakMode = LineBreakMode.MiddleTruncation,
                Style = GetResource<Style>("PrimaryHeaderSmallMediumLightStyle"),
                FormattedText = new FormattedString { Spans = { pastDueCaptionSpan, pastDueDateSpan } }
            };
            pastDueLabel.SetBinding(VisualElement.IsVisibleProperty, "IsPastDue");

            var usageCaptionSpan = new Span
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 16,
                Text = "Usage: ",
                TextColor = headerColorDark
            };

            var usageSpan = new Span
            {
                FontSize = 16,
                TextColor = charcoalColor
            };
            usageSpan.SetBinding(Span.TextProperty, new Binding("KWh", stringFormat: "{0} kWh"));

            var usageLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                Style = GetResource<Style>("PrimaryHeaderMediumLightStyle"),
                FormattedText = new FormattedString { Spans = { usageCaptionSpan, usageSpan } }
            };

            var dueDateFlex = new FlexLayout
            {
                Margin = new Thickness(15, 15, 15, 0),
                AlignContent = FlexAlignContent.SpaceEvenly,
                Direction = FlexDirection.Row,
                JustifyContent = FlexJustify.SpaceEvenly,
                Children = { dueDateLabel, pastDueLabel, usageLabel }
            };
            dueDateFlex.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowBillingCycleEnd", converter: inverseBooleanConverter));

            // Billing cycle end
            var cycleEndCaptionSpan = new Span
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 16,
                Text = "Billing Cycle Ends: ",
                TextColor = headerColorDark
            };

            var cycleEndSpan = new Span
            {
                FontSize = 16,
                TextColor = charcoalColor
            };
            cycleEndSpan.SetBinding(Span.TextProperty, new Binding("BillingCycleEnd", stringFormat: " {0:MM/dd/yy}"));

            var cycleEndLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = GetResource<Style>("PrimaryHeaderMediumLightStyle"),
                FormattedText = new FormattedString { Spans = { cycleEndCaptionSpan, cycleEndSpan } }
            };

            var cycleEndFlex = new FlexLayout
            {
                Margin = new Thickness(18, 15, 18, 0),
                AlignContent = FlexAlignContent.SpaceAround,
                Direction = FlexDirection.Row,
                JustifyContent = FlexJustify.SpaceEvenly,
                Children = { cycleEndLabel }
            };
            cycleEndFlex.SetBinding(VisualElement.IsVisibleProperty, "ShowBillingCycleEnd");

            var summaryStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { amountStack, dueDateFlex, cycleEndFlex }
            };

            // Disconnection warning
            var disconnectCaptionLabel = new Label
            {
                Style = warningTitleBoldStyle
            };
            disconnectCaptionLabel.SetBinding(Label.TextProperty, "CurrentItem[BillAndPaymentDisconnectDate]");

            var disconnectDateLabel = new Label
            {
                Style = warningTitleStyle
            };
            disconnectDateLabel.SetBinding(Label.TextProperty, "DisconnectionDate");

            var disconnectStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Style = spacingOneStackStyle,
                Children = { disconnectCaptionLabel, disconnectDateLabel }
            };
            disconnectStack.SetBinding(VisualElement.IsVisibleProperty, "DisplayDisconnectionDate");

            // Autopay status
            var autoPayScheduledLabel = new Label
            {
                Style = GetResource<Style>("PrimaryHeaderMediumLightStyle"),
                Text = "AutoPay Scheduled",
                TextColor = GetResource<Color>("ButtonGreenColor")
            };

            var autoPayStack = new StackLayout
            {
                Margin = new Thickness(0, 20, 0, -20),
                Style = spacingOneStackStyle,
                Children = { autoPayScheduledLabel }
            };
            autoPayStack.SetBinding(VisualElement.IsVisibleProperty, "IsAutopayScheduled");

            // Buttons
            var expirationWarningLabel = new Label
            {
                Style = warningTitleStyle
            };
            expirationWarningLabel.SetBinding(VisualElement.IsVisibleProperty, "DisplayExpirationWarning");
            expirationWarningLabel.SetBinding(Label.TextProperty, "CurrentItem[BillAndPaymentExpirationWarning]");

            btnMakePayment = new Button
            {
                StyleId = "btnMakePayment",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 0, 0, 5),
                Padding = new Thickness(15, 0, 15, 0),
                WidthRequest = 295,
                AutomationId = "btnMakePayment",
                Style = GetResource<Style>("RoundedFilledButton")
            };
            btnMakePayment.SetBinding(Button.CommandProperty, "MakePaymentCommand");
            btnMakePayment.SetBinding(Button.TextProperty, "TypeOfMakePaymentButton");

            btnTurnOnAutoPay = new TButton
            {
                StyleId = "btnTurnOnAutoPay",
                Margin = new Thickness(0, 0, 0, 15),
                AutomationId = "btnTurnOnAutoPay",
                Style = GetResource<Style>("RoundedOutlinedButton"),
                WidthRequest = 295
            };
            btnTurnOnAutoPay.SetValue(TButton.PaddingProperty, new Thickness(15, 0, 15, 0));
            btnTurnOnAutoPay.SetBinding(Button.CommandProperty, "EditAutoPayCommand");
            btnTurnOnAutoPay.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowAutoPayStack", source: this));
            btnTurnOnAutoPay.SetBinding(Button.TextProperty, "TypeOfAutoPayButton");

            var buttonStack = new StackLayout
            {
                Margin = new Thickness(0, 30, 0, 0),
                Children = { expirationWarningLabel, btnMakePayment, btnTurnOnAutoPay }
            };
            buttonStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowButton", source: this));

            BillAndPaymentRootStack = new LoadingTileLayout
            {
                StyleId = "BillAndPaymentRootStack",
                Margin = new Thickness(0, 25, 0, 30)
            };
            BillAndPaymentRootStack.Children.Add(summaryStack);
            BillAndPaymentRootStack.Children.Add(disconnectStack);
            BillAndPaymentRootStack.Children.Add(autoPayStack);
            BillAndPaymentRootStack.Children.Add(buttonStack);

            Content = BillAndPaymentRootStack;
        }
    }
}
