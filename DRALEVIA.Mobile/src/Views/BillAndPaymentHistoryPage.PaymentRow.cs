/*
 * Builds, in code, the visual tree for one row of the payment history list. Each row is a grid
 * with a summary line (date, the fixed text "Payment", amount and a caret), a details area shown
 * only while the row is expanded, and a one-unit separator. Most bindings read from the row's own
 * payment item. The tap command and the status texts are instead bound through the BindingContext
 * of BillPayments, so they come from the page's view model. Small helpers build the repeated
 * method icons and status labels, and GetResource looks up styles and converters first in the
 * page's resources, then in the application's.
 */
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.ViewModels.MyAccount;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillAndPaymentHistoryPage : ContentPageBase
    {
        public BillAndPaymentHistoryPage()
        {
            // Loads the XAML half of the page, including any page-level resources that GetResource
            // checks before falling back to the application dictionary.
            InitializeComponent();
        }

        /// <summary>
        /// Each call returns a brand-new Grid, so no controls are shared between rows; every value
        /// shown is set by binding, not copied in at build time.
        /// </summary>
        private object LoadPaymentHistoryItemTemplate()
        {
            var itemGrid = new Grid
            {
                Margin = new Thickness(5, 0, 5, 0),
                Padding = new Thickness(5, 0, 5, 0),
                ColumnSpacing = 3,
                RowSpacing = 5
            };
            // Row 0 has a fixed height of 40 for the summary, row 1 takes the remaining height for
            // details, and row 2 is a 1-unit line for the separator.
            itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            // The star widths 21:30:24:5 split whatever space is left after the fixed 21-unit last
            // column. With 100 units left, the columns get 26.25, 37.5, 30 and 6.25.
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(21, GridUnitType.Star) });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(24, GridUnitType.Star) });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(21) });

            var tapGesture = new TapGestureRecognizer();
            // The row's BindingContext is the payment item, so the command is reached through
            // BillPayments' BindingContext instead; the "." parameter hands the tapped item itself
            // to that command.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding("BindingContext.PaymentHistoryItemSelectedCommand", source: BillPayments));
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            itemGrid.GestureRecognizers.Add(tapGesture);

            var dateLabel = new Label { Style = (Style)GetResource("NormalLabelStyle") };
            // Prints the month without padding, the day as two digits and a two-digit year.
            dateLabel.SetBinding(Label.TextProperty, new Binding("OperationDate", stringFormat: "{0:M/dd/yy}"));
            itemGrid.Children.Add(dateLabel);

            var paymentLabel = new Label
            {
                Style = (Style)GetResource("NormalLabelStyle"),
                Text = "Payment"
            };
            Grid.SetColumn(paymentLabel, 1);
            itemGrid.Children.Add(paymentLabel);

            var amountLabel = new Label { Style = (Style)GetResource("AmountLblStyle") };
            Grid.SetColumn(amountLabel, 2);
            // The custom format always shows two decimals after a dollar sign, so 12.5 becomes
            // "$12.50" and -3 becomes "$-3.00".
            amountLabel.SetBinding(Label.TextProperty, new Binding("Amount", stringFormat: "${0:0.00}"));
            itemGrid.Children.Add(amountLabel);

            // The two carets share column 4 and bind to IsExpanded and its inverse, so exactly one
            // of them is visible at a time.
            var caretDownImage = new FFSvgImageView { Style = (Style)GetResource("IconCaretDown") };
            Grid.SetColumn(caretDownImage, 4);
            caretDownImage.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsExpanded", converter: (IValueConverter)GetResource("InverseBooleanConverter")));
            itemGrid.Children.Add(caretDownImage);

            var caretUpImage = new FFSvgImageView { Style = (Style)GetResource("IconCaretUp") };
            Grid.SetColumn(caretUpImage, 4);
            caretUpImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsExpanded"));
            itemGrid.Children.Add(caretUpImage);

            // Sits in row 1, spanning columns 1 to 4 and leaving the date column empty. It is
            // hidden unless the item's IsExpanded is true, so a collapsed row shows only its
            // summary and separator.
            var detailsLayout = new FlexLayout
            {
                AlignContent = FlexAlignContent.Center,
                Direction = FlexDirection.Column,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(detailsLayout, 1);
            Grid.SetColumn(detailsLayout, 1);
            Grid.SetColumnSpan(detailsLayout, 4);
            detailsLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsExpanded"));

            var typeLayout = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 8),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            typeLayout.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Style = (Style)GetResource("HistoryColumnHeaderStyle"),
                Text = "Type:"
            });

            // "Autopay" and "One Time Payment" are toggled by IsAutoPay and its inverse, so only
            // one type label shows.
            var autoPayLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = (Style)GetResource("NormalLabelStyle"),
                Text = "Autopay"
            };
            autoPayLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsAutoPay"));
            typeLayout.Children.Add(autoPayLabel);

            var oneTimePaymentLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = (Style)GetResource("NormalLabelStyle"),
                Text = "One Time Payment"
            };
            oneTimePaymentLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsAutoPay", converter: (IValueConverter)GetResource("InverseBooleanConverter")));
            typeLayout.Children.Add(oneTimePaymentLabel);
            detailsLayout.Children.Add(typeLayout);

            var methodLayout = new StackLayout { Margin = new Thickness(0, 0, 0, 8) };

            // The account layout and the wallet layout are mutually exclusive through IsWallet and
            // its inverse. Both show the same PaymentMethodDescription text, next to different
            // icons.
            var accountMethodLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            accountMethodLayout.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsWallet", converter: (IValueConverter)GetResource("InverseBooleanConverter")));
            accountMethodLayout.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Style = (Style)GetResource("HistoryColumnHeaderStyle"),
                Text = "Method:"
            });
            // Card, bank and rewards icons each follow their own flag with no inverse pairing. If
            // the item sets more than one of these flags, several icons appear side by side; if it
            // sets none, only the header and description show.
            accountMethodLayout.Children.Add(CreateMethodIcon("IsCard",
                "resource://DRALEVIA.Mobile.Assets.Images.icon-card-generic-txublue.svg", 21));
            accountMethodLayout.Children.Add(CreateMethodIcon("IsBank",
                "resource://DRALEVIA.Mobile.Assets.Images.icon-card-bank-txublue.svg", 21));
            accountMethodLayout.Children.Add(CreateMethodIcon("IsRewards",
                "resource://DRALEVIA.Mobile.Assets.Images.icon-freedom-rewards.svg", 21));

            var accountMethodLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = (Style)GetResource("NormalLabelStyle")
            };
            accountMethodLabel.SetBinding(Label.TextProperty, new Binding("PaymentMethodDescription"));
            accountMethodLayout.Children.Add(accountMethodLabel);
            methodLayout.Children.Add(accountMethodLayout);

            var walletMethodLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            walletMethodLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsWallet"));
            walletMethodLayout.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Style = (Style)GetResource("HistoryColumnHeaderStyle"),
                Text = "Method:"
            });

            // Apple Pay and Google Pay are chosen by IsApple alone, so any wallet payment not
            // flagged as Apple shows the Google Pay icon. The two images use different aspect,
            // scale and width values.
            var applePayImage = new FFSvgImageView
            {
                Aspect = Aspect.AspectFit,
                Scale = 1.1,
                Source = FromResourceUri("resource://DRALEVIA.Mobile.Assets.Images.icon-apple-pay.svg"),
                WidthRequest = 25
            };
            applePayImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsApple"));
            walletMethodLayout.Children.Add(applePayImage);

            var googlePayImage = new FFSvgImageView
            {
                Aspect = Aspect.AspectFill,
                Scale = 1.5,
                Source = FromResourceUri("resource://DRALEVIA.Mobile.Assets.Images.icon-google-pay.svg"),
                WidthRequest = 27
            };
            googlePayImage.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsApple", converter: (IValueConverter)GetResource("InverseBooleanConverter")));
            walletMethodLayout.Children.Add(googlePayImage);

            var walletMethodLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = (Style)GetResource("NormalLabelStyle")
            };
            walletMethodLabel.SetBinding(Label.TextProperty, new Binding("PaymentMethodDescription"));
            walletMethodLayout.Children.Add(walletMethodLabel);
            methodLayout.Children.Add(walletMethodLayout);
            detailsLayout.Children.Add(methodLayout);

            var statusLayout = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 18),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            statusLayout.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Style = (Style)GetResource("HistoryColumnHeaderStyle"),
                Text = "Status:"
            });
            // Each status label's visibility comes from its own flag on the row item. Nothing here
            // makes them exclusive, so two true flags show two labels side by side.
            statusLayout.Children.Add(CreateStatusLabel("HasPaymentScheduled", "ScheduledStatusText"));
            statusLayout.Children.Add(CreateStatusLabel("HasPaymentCancelled", "CancelledStatusText"));
            statusLayout.Children.Add(CreateStatusLabel("HasPaymentReceived", "ReceivedStatusText"));
            statusLayout.Children.Add(CreateStatusLabel("HasPendingPayment", "PendingStatusText"));
            statusLayout.Children.Add(CreateStatusLabel("HasUnknownPayment", "UnknownStatusText"));
            detailsLayout.Children.Add(statusLayout);
            itemGrid.Children.Add(detailsLayout);

            // Placed in row 2 and spanning all five columns, so the line runs the full width of
            // the row.
            var separator = new BoxView { Style = (Style)GetResource("RowSeparatorStyle") };
            Grid.SetRow(separator, 2);
            Grid.SetColumnSpan(separator, 5);
            itemGrid.Children.Add(separator);

            return itemGrid;
        }

        /// <summary>
        /// Builds an icon whose visibility follows the boolean at visibilityPath on the row item;
        /// the width is a requested size, not a fixed one.
        /// </summary>
        private FFSvgImageView CreateMethodIcon(string visibilityPath, string resourceUri, double width)
        {
            var icon = new FFSvgImageView
            {
                Aspect = Aspect.AspectFit,
                Source = FromResourceUri(resourceUri),
                WidthRequest = width
            };
            icon.SetBinding(VisualElement.IsVisibleProperty, new Binding(visibilityPath));
            return icon;
        }

        /// <summary>
        /// Visibility is bound to the row item, while the text comes from the page's view model.
        /// For example, the key "ScheduledStatusText" yields the path
        /// "BindingContext.CurrentItem[ScheduledStatusText]" on BillPayments, an indexer lookup by
        /// that key. Every row therefore shows the same wording for a given status.
        /// </summary>
        private Label CreateStatusLabel(string visibilityPath, string statusTextKey)
        {
            var statusLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = (Style)GetResource("NormalLabelStyle")
            };
            statusLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(visibilityPath));
            statusLabel.SetBinding(Label.TextProperty,
                new Binding("BindingContext.CurrentItem[" + statusTextKey + "]", source: BillPayments));
            return statusLabel;
        }

        private static ImageSource FromResourceUri(string resourceUri)
        {
            return (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString(resourceUri);
        }

        /// <summary>
        /// The page dictionary wins over the application dictionary for the same key. If the key is
        /// in neither, the application dictionary's indexer throws instead of returning null.
        /// Callers cast the result, so a resource of the wrong type also fails at the point of the
        /// cast.
        /// </summary>
        private object GetResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
