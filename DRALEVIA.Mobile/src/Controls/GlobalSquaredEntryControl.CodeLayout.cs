/*
 * Builds the entry control's visual tree in code. InitializeComponent first installs the
 * dictionary from CreateResources as Resources. It then lays out a tappable root holding a styled
 * frame, which contains a placeholder stack, an absolute layout with a caption and a text box, and
 * an option image. Each child binds to this control's own bindable properties with source set to
 * this, so setting a property on the control updates the inner views. FindStaticResource serves
 * both steps, and PlatformValue picks per-platform margins and font names. Text changes and loss
 * of focus on the inner text box are routed to OnEntryTextChanged and UnFocus.
 */
using System.Collections.Generic;
using Prism.Mvvm;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    public partial class GlobalSquaredEntryControl : ContentView, IFocusableEntry
    {
        /// <summary>
        /// These fields are assigned only in InitializeComponent and are null before it runs.
        /// </summary>
        private PancakeView EntryFrame;
        /// <summary>
        /// Shown while IsEntryModeVisible is false. It holds only TxtEntryPlaceHolderLabel.
        /// </summary>
        private StackLayout PlaceholderLayout;
        /// <summary>
        /// Resting-state placeholder, centred vertically by its style and truncated at the tail
        /// when the text is too long.
        /// </summary>
        private Label TxtEntryPlaceHolderLabel;
        /// <summary>
        /// Caption shown above the text box in entry mode. It binds to the same PlaceHolderText as
        /// the resting label, so both show the same words.
        /// </summary>
        private Label TxtEntryPlaceHolderLabel2;
        /// <summary>
        /// The actual text input. Its Text binding sets no Mode, so it uses Entry.TextProperty's
        /// own default, TwoWay, and typing updates this control's Text.
        /// </summary>
        private EntryControl TxtEntry;

        /// <summary>
        /// Resources must be assigned before the first FindStaticResource call below. The local
        /// style keys resolve only after that point. The caption and the text box sit on the same
        /// IsEntryModeVisible binding as the placeholder, which runs through the inverse converter,
        /// so exactly one of the two is shown.
        /// </summary>
        private void InitializeComponent()
        {
            SetValue(ViewModelLocator.AutowireViewModelProperty, true);
            Resources = CreateResources();

            var rootLayout = new StackLayout();
            var rootTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            rootTap.Tapped += GlobalSquaredEntryControl_Tapped;
            rootLayout.GestureRecognizers.Add(rootTap);

            EntryFrame = new PancakeView();
            EntryFrame.SetDynamicResource(VisualElement.StyleProperty, "FrameEntryStyle");

            var contentLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            PlaceholderLayout = new StackLayout();
            PlaceholderLayout.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsEntryModeVisible",
                    converter: (IValueConverter)FindStaticResource("InverseBooleanConverter"),
                    source: this));
            PlaceholderLayout.Style = (Style)FindStaticResource("TextEntryStackLayoutStyle");

            TxtEntryPlaceHolderLabel = new Label { LineBreakMode = LineBreakMode.TailTruncation };
            TxtEntryPlaceHolderLabel.Style = (Style)FindStaticResource("TextEntryPlaceholderLabelStyle");
            TxtEntryPlaceHolderLabel.SetBinding(Label.TextProperty, new Binding("PlaceHolderText", source: this));
            PlaceholderLayout.Children.Add(TxtEntryPlaceHolderLabel);
            contentLayout.Children.Add(PlaceholderLayout);

            var entryLayout = new AbsoluteLayout();
            entryLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsEntryModeVisible", source: this));
            entryLayout.Style = (Style)FindStaticResource("TextEntryAbsoluteLayoutStyle");

            TxtEntryPlaceHolderLabel2 = new Label();
            AbsoluteLayout.SetLayoutBounds(TxtEntryPlaceHolderLabel2, new Rectangle(0, 5, 1, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(TxtEntryPlaceHolderLabel2, AbsoluteLayoutFlags.XProportional | AbsoluteLayoutFlags.WidthProportional);
            TxtEntryPlaceHolderLabel2.Style = (Style)FindStaticResource("TextEntryLabelStyle");
            TxtEntryPlaceHolderLabel2.SetBinding(Label.TextProperty, new Binding("PlaceHolderText", source: this));
            entryLayout.Children.Add(TxtEntryPlaceHolderLabel2);

            TxtEntry = new EntryControl();
            AbsoluteLayout.SetLayoutBounds(TxtEntry, new Rectangle(0, 20, 1, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(TxtEntry, AbsoluteLayoutFlags.XProportional | AbsoluteLayoutFlags.WidthProportional);
            TxtEntry.SetBinding(Entry.IsPasswordProperty, new Binding("IsPassword", source: this));
            TxtEntry.SetBinding(InputView.KeyboardProperty, new Binding("KeyboardType", source: this));
            TxtEntry.SetBinding(EntryControl.KeyboardFlagsProperty, new Binding("KeyboardFlags", source: this));
            TxtEntry.SetBinding(EntryControl.NextViewProperty, new Binding("NextView", source: this));
            TxtEntry.SetBinding(Entry.ReturnTypeProperty, new Binding("ReturnType", source: this));
            TxtEntry.Style = (Style)FindStaticResource("TextEntryStyle");
            TxtEntry.SetBinding(Entry.TextProperty, new Binding("Text", source: this));
            TxtEntry.TextChanged += OnEntryTextChanged;
            TxtEntry.Unfocused += UnFocus;
            entryLayout.Children.Add(TxtEntry);
            contentLayout.Children.Add(entryLayout);

            var optionImage = new Image
            {
                Margin = new Thickness(0, 0, 10, 0),
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.End
            };
            optionImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsOptionCommandAvailable", source: this));
            optionImage.SetBinding(Image.SourceProperty, new Binding("OptionCommandImageSource", source: this));
            optionImage.VerticalOptions = LayoutOptions.Center;
            optionImage.WidthRequest = 50;

            var optionTap = new TapGestureRecognizer();
            optionTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OptionCommand", source: this));
            optionTap.NumberOfTapsRequired = 1;
            optionImage.GestureRecognizers.Add(optionTap);
            contentLayout.Children.Add(optionImage);

            EntryFrame.Content = contentLayout;
            rootLayout.Children.Add(EntryFrame);
            Content = rootLayout;
        }

        /// <summary>
        /// The lookups in here run before this dictionary becomes Resources, so the colour and font
        /// keys must come from application resources. A missing key throws during construction.
        /// </summary>
        private ResourceDictionary CreateResources()
        {
            // Each BasedOn below refers to its base Style object directly, not by key, so the keys
            // matter only for later lookups.
            var resources = new ResourceDictionary();

            // Shared frame look: white background, 4-unit corners, a 65-unit minimum height and a
            // soft shadow. It sets no border; the variants below add one.
            var baseFrameEntryStyle = new Style(typeof(PancakeView));
            baseFrameEntryStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindStaticResource("WhiteColor") });
            baseFrameEntryStyle.Setters.Add(new Setter { Property = PancakeView.CornerRadiusProperty, Value = new CornerRadius(4) });
            baseFrameEntryStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            baseFrameEntryStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            baseFrameEntryStyle.Setters.Add(new Setter { Property = PancakeView.OffsetAngleProperty, Value = 0d });
            baseFrameEntryStyle.Setters.Add(new Setter { Property = VisualElement.MinimumHeightRequestProperty, Value = 65d });
            baseFrameEntryStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0) });
            baseFrameEntryStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(10, 0, 10, 0) });
            // An offset of (0, 2) puts the shadow 2 units below the frame, drawn as 30% black
            // blurred over 8 units.
            baseFrameEntryStyle.Setters.Add(new Setter
            {
                Property = PancakeView.ShadowProperty,
                Value = new DropShadow
                {
                    Color = Color.Black,
                    Opacity = 0.3f,
                    BlurRadius = 8f,
                    Offset = new Point(0, 2)
                }
            });
            resources.Add("BaseFrameEntryStyle", baseFrameEntryStyle);

            // Each frame variant inherits every base setter and changes only the border colour.
            // All the variants use a thickness of 2, so switching between them does not shift the
            // layout.
            var normalFrameEntryStyle = new Style(typeof(PancakeView)) { BasedOn = baseFrameEntryStyle };
            normalFrameEntryStyle.Setters.Add(new Setter
            {
                Property = PancakeView.BorderProperty,
                Value = new Border { Color = (Color)FindStaticResource("NeutralCharcoal50pColor"), Thickness = 2 }
            });
            resources.Add("NormalFrameEntryStyle", normalFrameEntryStyle);

            var errorFrameEntryStyle = new Style(typeof(PancakeView)) { BasedOn = baseFrameEntryStyle };
            errorFrameEntryStyle.Setters.Add(new Setter
            {
                Property = PancakeView.BorderProperty,
                Value = new Border { Color = (Color)FindStaticResource("ErrorRedColor"), Thickness = 2 }
            });
            resources.Add("ErrorFrameEntryStyle", errorFrameEntryStyle);

            var focusedFrameEntryStyle = new Style(typeof(PancakeView)) { BasedOn = baseFrameEntryStyle };
            focusedFrameEntryStyle.Setters.Add(new Setter
            {
                Property = PancakeView.BorderProperty,
                Value = new Border { Color = (Color)FindStaticResource("PrimaryHeaderColorDark"), Thickness = 2 }
            });
            resources.Add("FocusedFrameEntryStyle", focusedFrameEntryStyle);

            var textEntryStyle = new Style(typeof(Entry));
            textEntryStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.StartAndExpand });
            // The per-platform offsets nudge the text box into line with the caption. On platforms
            // other than Android and iOS, PlatformValue yields a zero Thickness.
            textEntryStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = PlatformValue(new Thickness(-3, 0, 0, -10), new Thickness(0, 8, 0, 0)) });
            // This colour and the placeholder colour on the next line match the defaults of
            // TextColorProperty and PlaceHolderTextColorProperty, so an unset control and this
            // style agree.
            textEntryStyle.Setters.Add(new Setter { Property = Entry.TextColorProperty, Value = Color.FromHex("#1C464E") });
            textEntryStyle.Setters.Add(new Setter { Property = Entry.PlaceholderColorProperty, Value = Color.FromHex("#919191") });
            // FontSizeSmall is not defined in this dictionary, so the lookup has to find it in
            // application resources.
            textEntryStyle.Setters.Add(new Setter { Property = Entry.FontSizeProperty, Value = FindStaticResource("FontSizeSmall") });
            // The Android value names a bundled font file plus its family. The iOS value is the
            // registered font name. On other platforms the value is null and the default font is
            // used.
            textEntryStyle.Setters.Add(new Setter { Property = Entry.FontFamilyProperty, Value = PlatformValue("fonts/myriadpro-regular.otf#Myriad Pro", "MyriadPro-Regular") });
            resources.Add("TextEntryStyle", textEntryStyle);

            var textEntryLabelStyle = new Style(typeof(Label));
            // A fixed 14-unit size for the entry-mode caption. The placeholder style below
            // replaces it with FontSizeSmall.
            textEntryLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
            textEntryLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindStaticResource("NeutralCharcoal100pColor") });
            textEntryLabelStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.End });
            textEntryLabelStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 7, 0, 0) });
            textEntryLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = PlatformValue("fonts/myriadpro-regular.otf#Myriad Pro", "MyriadPro-Regular") });
            resources.Add("TextEntryLabelStyle", textEntryLabelStyle);

            // Keeps the caption's colour and font family, but overrides size, vertical placement
            // and margin, so the resting placeholder sits centred with no top margin.
            var textEntryPlaceholderLabelStyle = new Style(typeof(Label)) { BasedOn = textEntryLabelStyle };
            textEntryPlaceholderLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = FindStaticResource("FontSizeSmall") });
            textEntryPlaceholderLabelStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            textEntryPlaceholderLabelStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0) });
            resources.Add("TextEntryPlaceholderLabelStyle", textEntryPlaceholderLabelStyle);

            // Fills and expands horizontally, so the placeholder takes the row's free width beside
            // the option image.
            var textEntryStackLayoutStyle = new Style(typeof(StackLayout));
            textEntryStackLayoutStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            textEntryStackLayoutStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            // The 22-unit top and bottom padding, plus the label, keep the placeholder state near
            // the frame's 65-unit minimum height. This keeps the card from jumping when entry mode
            // toggles.
            textEntryStackLayoutStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(10, 22, 10, 22) });
            resources.Add("TextEntryStackLayoutStyle", textEntryStackLayoutStyle);

            var textEntryAbsoluteLayoutStyle = new Style(typeof(AbsoluteLayout));
            textEntryAbsoluteLayoutStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            textEntryAbsoluteLayoutStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            // The bottom padding of 14 leaves room under the text box, which sits at y 20 below
            // the caption at y 5.
            textEntryAbsoluteLayoutStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(10, 0, 10, 14) });
            resources.Add("TextEntryAbsoluteLayoutStyle", textEntryAbsoluteLayoutStyle);

            return resources;
        }

        /// <summary>
        /// Local resources are searched first, then the application's. A missing key throws instead
        /// of returning null, so a misspelt key fails at construction rather than leaving an
        /// unstyled view.
        /// </summary>
        private object FindStaticResource(string key)
        {
            // While CreateResources is still running, Resources is whatever the control held
            // before, so the styles being built are not yet found here.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // If Application.Current is null, this branch is skipped and the lookup falls through
            // to the throw.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }

        /// <summary>
        /// For unrecognised platforms this returns default(T): null for reference types and the
        /// zero value for structs such as Thickness.
        /// </summary>
        private static T PlatformValue<T>(T android, T iOS)
        {
            // RuntimePlatform is a string compared against the Device constants. For example, on
            // iOS the text box margin becomes Thickness(0, 8, 0, 0), and on Android it becomes
            // Thickness(-3, 0, 0, -10).
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    return android;
                case Device.iOS:
                    return iOS;
                default:
                    return default(T);
            }
        }
    }
}
