/*
 * Builds the second account-creation step page in code, registering page-local styles first and
 * then binding each field, choice and button to view-model properties and localized CurrentItem
 * text.
 */
using Prism.Mvvm;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Views
{
    public partial class AccountInformationStepTwoPage : ContentPageBase
    {
        private void InitializeComponent()
        {
            var pageResources = new ResourceDictionary();
            Resources = pageResources;

            pageResources.Add("registerationBlueTitleStyle", new Style(typeof(Label))
            {
                BasedOn = FindStyle("GlobalSecondaryColoredTitleStyle"),
                Setters =
                {
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(0, 20, 0, 0) }
                }
            });

            pageResources.Add("BottomStackStlye", new Style(typeof(StackLayout))
            {
                Setters =
                {
                    new Setter { Property = View.MarginProperty, Value = new Thickness(0, 23, 0, 0) },
                    new Setter { Property = StackLayout.SpacingProperty, Value = Device.RuntimePlatform == Device.Android ? 8d : 10d }
                }
            });

            pageResources.Add("COAPageTitleStyle", new Style(typeof(Label))
            {
                BasedOn = FindStyle("PrimaryTextMediumLightSemiboldStyle"),
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#C0DAE4") },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = Label.TextProperty, Value = "Create Online Account" },
                    new Setter { Property = Grid.ColumnSpanProperty, Value = 2 }
                }
            });

            pageResources.Add("toolTipTextStyle", new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.FontFamilyProperty,
                        Value = Device.RuntimePlatform == Device.Android ? "fonts/myriadpro-regular.otf#Myriad Regular" : "MyriadPro-Regular"
                    },
                    new Setter { Property = Label.FontSizeProperty, Value = Device.RuntimePlatform == Device.Android ? 15d : 16d },
                    new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#39526E") },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(3, 0, 3, 2) }
                }
            });

            SetValue(ViewModelLocator.AutowireViewModelProperty, true);
            NavigationPage.SetHasNavigationBar(this, false);
            Style = FindStyle("GlobalPageStyle");

            var pageStack = new StackLayout
            {
                IsClippedToBounds = true,
                Spacing = -1
            };

            // Header bar
            var headerGrid = new Grid
            {
                BackgroundColor = Color.FromHex("#065683"),
                HeightRequest = 60
            };
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });
            var headerTitle = new Label { Style = FindStyle("COAPageTitleStyle") };
            headerGrid.Children.Add(headerTitle);
            pageStack.Children.Add(headerGrid);

            var stepsControl = new StepsControl
            {
                Margin = new Thickness(0, 30, 0, 0),
                HeightRequest = 80
            };
            stepsControl.SetValue(StepsControl.IsStepTwoProperty, true);
            pageStack.Children.Add(stepsControl);

            var formStack = new StackLayout { Margin = new Thickness(25) };

            var loginInformationLabel = new Label { Style = FindStyle("SecondaryHeaderLargeDarkStyle") };
            loginInformationLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelLoginInformation]");
            formStack.Children.Add(loginInformationLabel);

            var createUserPasswordLabel = new Label { Style = FindStyle("PrimaryTextSmallLightStyle") };
            createUserPasswordLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelCreateUserPassword]");
            formStack.Children.Add(createUserPasswordLabel);

            // User name and password
            TxtUserName = new GlobalEntryControl { AutomationId = "txtUserName" };
            TxtUserName.SetBinding(GlobalEntryControl.PlaceHolderTextProperty, "CurrentItem[TextUsername]");
            TxtUserName.SetBinding(GlobalEntryControl.TextProperty, "UserName");
            formStack.Children.Add(TxtUserName);

            var userNameInfoLabel = new Label { Style = FindStyle("PrimaryHeaderMicroDarkStyle") };
            userNameInfoLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelCreateUserNameInfo]");
            formStack.Children.Add(userNameInfoLabel);

            TxtPassword = new GlobalEntryControl
            {
                Margin = new Thickness(0, 5, 0, 0),
                AutomationId = "txtPassword"
            };
            TxtPassword.SetValue(GlobalEntryControl.IsPasswordProperty, true);
            TxtPassword.SetBinding(GlobalEntryControl.PlaceHolderTextProperty, "CurrentItem[TextPassword]");
            TxtPassword.SetBinding(GlobalEntryControl.TextProperty, "Password");
            formStack.Children.Add(TxtPassword);

            var passwordInfoLabel = new Label { Style = FindStyle("PrimaryHeaderMicroDarkStyle") };
            passwordInfoLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelCreatePasswordInfo]");
            formStack.Children.Add(passwordInfoLabel);

            TxtConfirmPassword = new GlobalEntryControl();
            TxtConfirmPassword.SetValue(GlobalEntryControl.IsPasswordProperty, true);
            TxtConfirmPassword.SetBinding(GlobalEntryControl.PlaceHolderTextProperty, "CurrentItem[TextConfirmPassword]");
            TxtConfirmPassword.SetBinding(GlobalEntryControl.TextProperty, "ConfirmPassword");
            formStack.Children.Add(TxtConfirmPassword);

            // E-mail choice
            var emailSelectorStack = new StackLayout();
            emailSelectorStack.SetBinding(VisualElement.IsVisibleProperty, "IsEmailSelectorShow");

            var followingChoicesLabel = new Label { Style = FindStyle("PrimaryTextSmallLightStyle") };
            followingChoicesLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelFollowingChoices]");
            emailSelectorStack.Children.Add(followingChoicesLabel);

            var currentEmailGrid = new Grid { Margin = new Thickness(0, 5, 0, 5) };
            currentEmailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
            currentEmailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(88, GridUnitType.Star) });

            var currentEmailRadio = new RadioButtonControl();
            currentEmailRadio.SetBinding(RadioButtonControl.IsCheckedProperty, "IsCurrentEmailAddress");
            currentEmailGrid.Children.Add(currentEmailRadio);

            var currentEmailStack = new StackLayout
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(currentEmailStack, 1);

            var keepCurrentEmailLabel = new Label { Style = FindStyle("PrimaryTextSmallLightStyle") };
            keepCurrentEmailLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelKeepCurrentEmail]");
            keepCurrentEmailLabel.VerticalTextAlignment = TextAlignment.Center;
            currentEmailStack.Children.Add(keepCurrentEmailLabel);

            var currentEmailLabel = new Label();
            currentEmailLabel.SetBinding(VisualElement.IsVisibleProperty, "IsCurrentEmailAddress");
            currentEmailLabel.Style = FindStyle("PrimaryHeaderSmallMediumDarkStyle");
            currentEmailLabel.SetBinding(Label.TextProperty, "CurrentEmailAddress");
            currentEmailStack.Children.Add(currentEmailLabel);

            currentEmailGrid.Children.Add(currentEmailStack);
            emailSelectorStack.Children.Add(currentEmailGrid);

            var otherEmailGrid = new Grid { Margin = new Thickness(0, 5, 0, 5) };
            otherEmailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
            otherEmailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(88, GridUnitType.Star) });

            var otherEmailRadio = new RadioButtonControl();
            otherEmailRadio.SetBinding(RadioButtonControl.IsCheckedProperty,
                new Binding("IsCurrentEmailAddress", converter: (IValueConverter)FindResource("InverseBooleanConverter")));
            otherEmailGrid.Children.Add(otherEmailRadio);

            var enterAnotherEmailLabel = new Label();
            Grid.SetColumn(enterAnotherEmailLabel, 1);
            enterAnotherEmailLabel.Style = FindStyle("PrimaryTextSmallLightStyle");
            enterAnotherEmailLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelEnterAnotherEmail]");
            enterAnotherEmailLabel.VerticalTextAlignment = TextAlignment.Center;
            otherEmailGrid.Children.Add(enterAnotherEmailLabel);

            emailSelectorStack.Children.Add(otherEmailGrid);
            formStack.Children.Add(emailSelectorStack);

            TxtEmailAddress = new GlobalEntryControl { AutomationId = "txtEnterEmailAddress" };
            TxtEmailAddress.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsCurrentEmailAddress", converter: (IValueConverter)FindResource("InverseBooleanConverter")));
            TxtEmailAddress.SetBinding(GlobalEntryControl.PlaceHolderTextProperty, "CurrentItem[TextEnterEmailAddress]");
            TxtEmailAddress.SetBinding(GlobalEntryControl.TextProperty, "AlterNativeEmailAddress");
            formStack.Children.Add(TxtEmailAddress);

            TxtConfirmEmailAddress = new GlobalEntryControl { AutomationId = "txtConfirmEmailAddress" };
            TxtConfirmEmailAddress.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsCurrentEmailAddress", converter: (IValueConverter)FindResource("InverseBooleanConverter")));
            TxtConfirmEmailAddress.SetBinding(GlobalEntryControl.PlaceHolderTextProperty, "CurrentItem[TextConfirmEmailAddress]");
            TxtConfirmEmailAddress.SetBinding(GlobalEntryControl.TextProperty, "AlterNativeConfirmEmailAddress");
            formStack.Children.Add(TxtConfirmEmailAddress);

            // Security question
            var securityQuestionLabel = new Label { Margin = new Thickness(0, 15, 0, 10) };
            securityQuestionLabel.Style = FindStyle("PrimaryTextSmallLightStyle");
            securityQuestionLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelSecurityQuestion]");
            formStack.Children.Add(securityQuestionLabel);

            var securityQuestionPicker = new GlobalPickerControl();
            securityQuestionPicker.SetBinding(GlobalPickerControl.ItemsSourceProperty, "SecurityQuestion");
            securityQuestionPicker.SetBinding(GlobalPickerControl.PlaceHolderTextProperty, "CurrentItem[TextSelectSecurityQuestion]");
            securityQuestionPicker.SetBinding(GlobalPickerControl.SelectedItemProperty, "SelectedSecurityQuestion");
            formStack.Children.Add(securityQuestionPicker);

            TxtSecurityAnswer = new GlobalEntryControl { AutomationId = "txtSecurityAnswer" };
            TxtSecurityAnswer.SetBinding(GlobalEntryControl.PlaceHolderTextProperty, "CurrentItem[TextSecurityAnswer]");
            TxtSecurityAnswer.SetBinding(GlobalEntryControl.TextProperty, "SecurityAnswer");
            formStack.Children.Add(TxtSecurityAnswer);

            // Offers, paperless billing and terms
            var optionsGrid = new Grid
            {
                Margin = new Thickness(0, 15, 0, 5),
                RowSpacing = 10
            };
            optionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(12, GridUnitType.Star) });
            optionsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(88, GridUnitType.Star) });
            optionsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            optionsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            optionsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var specialOffersCheckBox = new CheckBoxControl();
            specialOffersCheckBox.SetValue(CheckBoxControl.CheckedImageSourceProperty, ImageSource.FromFile("selectedtick.png"));
            specialOffersCheckBox.SetBinding(CheckBoxControl.IsCheckedProperty, "HasSpecialOffers");
            specialOffersCheckBox.SetValue(CheckBoxControl.UnCheckedImageSourceProperty, ImageSource.FromFile("unselectedtick.png"));
            optionsGrid.Children.Add(specialOffersCheckBox);

            var specialOffersLabel = new Label();
            Grid.SetColumn(specialOffersLabel, 1);
            specialOffersLabel.Style = FindStyle("PrimaryTextSmallLightStyle");
            specialOffersLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelInfoSpecialOffers]");
            specialOffersLabel.VerticalOptions = LayoutOptions.Center;
            optionsGrid.Children.Add(specialOffersLabel);

            var paperlessCheckBox = new CheckBoxControl();
            Grid.SetRow(paperlessCheckBox, 1);
            paperlessCheckBox.SetValue(CheckBoxControl.CheckedImageSourceProperty, ImageSource.FromFile("selectedtick.png"));
            paperlessCheckBox.SetBinding(CheckBoxControl.IsCheckedProperty, "IspaperlessBilling");
            paperlessCheckBox.SetValue(CheckBoxControl.UnCheckedImageSourceProperty, ImageSource.FromFile("unselectedtick.png"));
            optionsGrid.Children.Add(paperlessCheckBox);

            var paperlessStack = new StackLayout
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(paperlessStack, 1);
            Grid.SetColumn(paperlessStack, 1);

            var noPaperlessLabel = new Label { Style = FindStyle("PrimaryTextSmallLightStyle") };
            noPaperlessLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelNoPaperlessBilling]");
            paperlessStack.Children.Add(noPaperlessLabel);

            paperlessLbl = new Label
            {
                FontSize = 16,
                HorizontalOptions = LayoutOptions.Start
            };
            paperlessLbl.Style = FindStyle("SecondaryLinkMediumLightStyle");
            paperlessLbl.SetBinding(Label.TextProperty, "CurrentItem[LabelWhyPaperlessBillingTooltip]");
            var paperlessTap = new TapGestureRecognizer();
            paperlessTap.SetBinding(TapGestureRecognizer.CommandProperty, "PaperlessLabelTappedCommand");
            paperlessLbl.GestureRecognizers.Add(paperlessTap);
            paperlessStack.Children.Add(paperlessLbl);

            optionsGrid.Children.Add(paperlessStack);

            paperlessInfoSection = new Frame
            {
                Margin = new Thickness(2, -6, 2, 0),
                Padding = new Thickness(5, 2, 5, 2),
                BackgroundColor = Color.White,
                HasShadow = true,
                BorderColor = Color.Black,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRowSpan(paperlessInfoSection, 3);
            Grid.SetColumnSpan(paperlessInfoSection, 2);
            paperlessInfoSection.SetBinding(VisualElement.IsVisibleProperty, "PaperLessInfoIsVisible");

            var paperlessInfoLabel = new Label { FontSize = 14 };
            paperlessInfoLabel.Style = FindStyle("toolTipTextStyle");
            paperlessInfoLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelWhyPaperlessBillingDesc]");
            paperlessInfoSection.Content = paperlessInfoLabel;
            optionsGrid.Children.Add(paperlessInfoSection);

            var termsCheckBox = new CheckBoxControl();
            Grid.SetRow(termsCheckBox, 2);
            Grid.SetColumn(termsCheckBox, 0);
            termsCheckBox.SetValue(CheckBoxControl.CheckedImageSourceProperty, ImageSource.FromFile("selectedtick.png"));
            termsCheckBox.SetBinding(CheckBoxControl.IsCheckedProperty, "HasAcceptedTermsAndConditions");
            termsCheckBox.SetValue(CheckBoxControl.UnCheckedImageSourceProperty, ImageSource.FromFile("unselectedtick.png"));
            optionsGrid.Children.Add(termsCheckBox);

            var termsStack = new StackLayout();
            Grid.SetRow(termsStack, 2);
            Grid.SetColumn(termsStack, 1);

            var acceptLabel = new Label { Style = FindStyle("PrimaryTextSmallLightStyle") };
            acceptLabel.SetBinding(Label.TextProperty, "CurrentItem[LabelIAccept]");
            acceptLabel.VerticalOptions = LayoutOptions.Center;
            termsStack.Children.Add(acceptLabel);

            TermsAndConditionslbl = new Label { FontSize = 16 };
            TermsAndConditionslbl.Style = FindStyle("SecondaryLinkMediumLightStyle");
            TermsAndConditionslbl.SetBinding(Label.TextProperty, "CurrentItem[LabelTermsAndConditions]");
            termsStack.Children.Add(TermsAndConditionslbl);

            optionsGrid.Children.Add(termsStack);
            formStack.Children.Add(optionsGrid);

            // Bottom buttons
            var bottomStack = new StackLayout { Style = FindStyle("BottomStackStlye") };

            btnContinue = new Button
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 0, 0, 5),
                Padding = new Thickness(15, 0, 15, 0),
                WidthRequest = 295
            };
            btnContinue.SetBinding(Button.CommandProperty, "ContinueCommand");
            btnContinue.Style = FindStyle("RoundedFilledButton");
            btnContinue.SetBinding(Button.TextProperty, "CurrentItem[ButtonTextContinue]");
            bottomStack.Children.Add(btnContinue);

            btnBack = new TButton { Margin = new Thickness(0, 0, 0, 15) };
            btnBack.SetValue(TButton.PaddingProperty, new Thickness(15, 0, 15, 10));
            btnBack.SetBinding(Button.CommandProperty, "BackCommand");
            btnBack.Style = FindStyle("RoundedOutlinedButton");
            btnBack.SetBinding(Button.TextProperty, "CurrentItem[ButtonTextBack]");
            btnBack.WidthRequest = 295;
            bottomStack.Children.Add(btnBack);

            btnNo = new FlexLayout
            {
                Margin = new Thickness(0, 0, 0, 20),
                AlignItems = FlexAlignItems.Center,
                Direction = FlexDirection.Row,
                JustifyContent = FlexJustify.Center
            };
            var cancelTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            cancelTap.SetBinding(TapGestureRecognizer.CommandProperty, "CancelCommand");
            btnNo.GestureRecognizers.Add(cancelTap);

            var cancelIcon = new FFSvgImageView { HeightRequest = 16 };
            cancelIcon.Style = FindStyle("CancelIconStyle");
            btnNo.Children.Add(cancelIcon);

            btnCancel = new Label
            {
                Margin = new Thickness(8, 0, 0, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center
            };
            btnCancel.Style = FindStyle("CancelPaymentLinkStyle");
            btnCancel.VerticalOptions = LayoutOptions.CenterAndExpand;
            btnCancel.SetBinding(Label.TextProperty, "CurrentItem[ButtonTextCancel]");
            btnCancel.VerticalTextAlignment = TextAlignment.Center;
            btnNo.Children.Add(btnCancel);

            bottomStack.Children.Add(btnNo);
            formStack.Children.Add(bottomStack);
            pageStack.Children.Add(formStack);

            Content = new ScrollView { Content = pageStack };
        }

        /// <summary>
        /// Checks the page's own dictionary before application resources, so page styles added
        /// earlier in InitializeComponent are found. A key missing from both throws from the
        /// application dictionary's indexer.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }

        private Style FindStyle(string key)
        {
            return (Style)FindResource(key);
        }
    }
}
