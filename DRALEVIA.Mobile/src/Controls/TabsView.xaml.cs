/*
 * Builds a horizontal tab strip: each string in TabItems becomes a Label in layTabsContainer, and
 * a highlight view, viewSegmentContainer, slides under whichever label's text equals SelectedItem.
 * A tap sets SelectedItem and may run ItemTappedCommand. OnPropertyChanged is the hub: each
 * bindable property has its own branch that pushes the new value onto labels that already exist,
 * so property order matters only for values read while labels are created (FontSize, FontFamily,
 * TabItemsWidth). The layout-changed handler picks the first tab when nothing is selected and
 * sizes the highlight.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TabsView : ContentView
    {
		/// <summary>
		/// Holds only the recognizer created most recently; each label keeps its own recognizer in
		/// its GestureRecognizers collection.
		/// </summary>
		Xamarin.Forms.TapGestureRecognizer onTabItemTapped;

        #region Bindable Properties

        /// <summary>
        /// Only assigning a new list triggers the rebuild in OnPropertyChanged; nothing here
        /// listens for changes inside the list.
        /// </summary>
        public static readonly BindableProperty TabItemsProperty =
            BindableProperty.Create(nameof(TabItems), typeof(IList<string>), typeof(TabsView), null, BindingMode.OneWay);

        public static readonly BindableProperty ItemTappedCommandProperty =
            BindableProperty.Create(nameof(ItemTappedCommand), typeof(ICommand), typeof(TabsView), null, BindingMode.OneWay);

        /// <summary>
        /// Two-way, so a tap that sets SelectedItem flows back to the bound source.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(string), typeof(TabsView), null, BindingMode.TwoWay);

        public static readonly BindableProperty SpacingProperty =
            BindableProperty.Create(nameof(Spacing), typeof(double), typeof(TabsView), 0d, BindingMode.OneWay);

        /// <summary>
        /// Zero means tabs take their width from layout; any other value fixes both tab and
        /// highlight width.
        /// </summary>
        public static readonly BindableProperty TabItemsWidthProperty =
           BindableProperty.Create(nameof(TabItemsWidth), typeof(double), typeof(TabsView), 0d, BindingMode.OneWay);

        /// <summary>
        /// The default of 2 is what the constructor applies to the highlight, because no bound
        /// value exists yet at that point.
        /// </summary>
        public static readonly BindableProperty HighlightHeightProperty =
            BindableProperty.Create(nameof(HighlightHeight), typeof(double), typeof(TabsView), 2d, BindingMode.OneWay);

        public static readonly BindableProperty HighlightColorProperty =
            BindableProperty.Create(nameof(HighlightColor), typeof(Xamarin.Forms.Color), typeof(TabsView), Color.Black, BindingMode.OneWay);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(TabsView), 12d, BindingMode.OneWay);

        public static readonly BindableProperty SelectedTextColorProperty =
            BindableProperty.Create(nameof(SelectedTextColor), typeof(Xamarin.Forms.Color), typeof(TabsView), default(Xamarin.Forms.Color), BindingMode.OneWay);

        public static readonly BindableProperty SelectedTextFontAttributesProperty =
            BindableProperty.Create(nameof(SelectedTextFontAttributes), typeof(Xamarin.Forms.FontAttributes), typeof(TabsView), Xamarin.Forms.FontAttributes.None, BindingMode.OneWay);

        public static readonly BindableProperty UnselectedTextColorProperty =
            BindableProperty.Create(nameof(UnselectedTextColor), typeof(Xamarin.Forms.Color), typeof(TabsView), default(Xamarin.Forms.Color), BindingMode.OneWay);

        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(TabsView), null, BindingMode.OneWay);

        #endregion

        #region Properties - Native

        public IList<string> TabItems
        {
            get
            {
                return (IList<string>)GetValue(TabItemsProperty);
            }
            set
            {
                SetValue(TabItemsProperty, value);
            }
        }

        public ICommand ItemTappedCommand
        {
            get
            {
                return (ICommand)GetValue(ItemTappedCommandProperty);
            }
            set
            {
                SetValue(ItemTappedCommandProperty, value);
            }
        }

        public string SelectedItem
        {
            get
            {
                return (string)GetValue(SelectedItemProperty);
            }
            set
            {
                SetValue(SelectedItemProperty, value);
            }
        }

        public double Spacing
        {
            get
            {
                return (double)GetValue(SpacingProperty);
            }
            set
            {
                SetValue(SpacingProperty, value);
            }
        }

        public double TabItemsWidth
        {
            get
            {
                return (double)GetValue(TabItemsWidthProperty);
            }
            set
            {
                SetValue(TabItemsWidthProperty, value);
            }
        }

        public double HighlightHeight
        {
            get
            {
                return (double)GetValue(HighlightHeightProperty);
            }
            set
            {
                SetValue(HighlightHeightProperty, value);
            }
        }

        public Xamarin.Forms.Color HighlightColor
        {
            get
            {
                return (Xamarin.Forms.Color)GetValue(HighlightColorProperty);
            }
            set
            {
                SetValue(HighlightColorProperty, value);
            }
        }

        public double FontSize
        {
            get
            {
                return (double)GetValue(FontSizeProperty);
            }
            set
            {
                SetValue(FontSizeProperty, value);
            }
        }

        public Xamarin.Forms.Color SelectedTextColor
        {
            get
            {
                return (Xamarin.Forms.Color)GetValue(SelectedTextColorProperty);
            }
            set
            {
                SetValue(SelectedTextColorProperty, value);
            }
        }

        public Xamarin.Forms.FontAttributes SelectedTextFontAttributes
        {
            get
            {
                return (Xamarin.Forms.FontAttributes)GetValue(SelectedTextFontAttributesProperty);
            }
            set
            {
                SetValue(SelectedTextFontAttributesProperty, value);
            }
        }

        public Xamarin.Forms.Color UnselectedTextColor
        {
            get
            {
                return (Xamarin.Forms.Color)GetValue(UnselectedTextColorProperty);
            }
            set
            {
                SetValue(UnselectedTextColorProperty, value);
            }
        }

        public string FontFamily
        {
            get
            {
                return (string)GetValue(FontFamilyProperty);
            }
            set
            {
                SetValue(FontFamilyProperty, value);
            }
        }

        #endregion

        #region Initialization

        public TabsView()
		{
			InitializeComponent();

            viewSegmentContainer.LayoutChanged += ViewSegmentContainerLayoutChanged;
            // Sizes the highlight bar's inner content, which is the visible stripe.
            viewSegmentContainer.Content.HeightRequest = HighlightHeight;
        }

        #endregion

        #region Property Changed

        /// <summary>
        /// Dispatches on the changed property's name, and only one branch runs per change. Setting
        /// TabItems to null matches no branch, so labels already built stay in place.
        /// </summary>
        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == TabItemsProperty.PropertyName && TabItems != null)
            {
                // Clears first, so a new list replaces the old labels instead of being added after
                // them.
                layTabsContainer.Children.Clear();
                Label viewTabItem = null;
                foreach (var item in TabItems)
                {
                    viewTabItem = new Label()
                    {
                        Text = item,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        HorizontalTextAlignment = TextAlignment.Center,
                        FontSize = FontSize,
                        FontFamily = FontFamily
                    };
                    // A TabItemsWidth of 0 leaves WidthRequest unset, letting FillAndExpand share
                    // the row between labels.
                    if (TabItemsWidth != 0)
                    {
                        viewTabItem.WidthRequest = TabItemsWidth;
                    }
                    // The label is passed as CommandParameter so the handler can read the tapped
                    // text.
                    onTabItemTapped = new TapGestureRecognizer()
                    {
                        Command = new Command<Label>((itemTapped) =>
                        {
                            var lastSelectedItem = SelectedItem;
                            // SelectedItem is set before the command runs, so the command sees the
                            // new selection.
                            SelectedItem = itemTapped.Text;
                            // The command runs only when the tap changes the selection, so tapping
                            // the tab that is already selected does nothing beyond setting
                            // SelectedItem.
                            if (ItemTappedCommand != null && ItemTappedCommand.CanExecute(itemTapped.Text) && lastSelectedItem != itemTapped.Text)
                            {
                                ItemTappedCommand.Execute(itemTapped.Text);
                            }
                        }),
                        CommandParameter = viewTabItem
                    };
                    viewTabItem.GestureRecognizers.Add(onTabItemTapped);
                    layTabsContainer.Children.Add(viewTabItem);
                }
            }
            else if (propertyName == ItemTappedCommandProperty.PropertyName)
            {
                // Replaces the recognizer on every existing label. The replacement handler runs
                // the command on every tap, including a tap on the tab already selected, unlike
                // the handler built with TabItems.
                foreach (var item in layTabsContainer.Children)
                {
                    item.GestureRecognizers.Clear();

                    onTabItemTapped = new TapGestureRecognizer()
                    {
                        Command = new Command<Label>((itemTapped) =>
                        {
                            SelectedItem = itemTapped.Text;
                            if (ItemTappedCommand != null && ItemTappedCommand.CanExecute(itemTapped.Text))
                            {
                                ItemTappedCommand.Execute(itemTapped.Text);
                            }
                        }),
                        CommandParameter = item as Label
                    };
                    item.GestureRecognizers.Add(onTabItemTapped);
                }
            }
            else if (propertyName == SelectedItemProperty.PropertyName)
            {
                // Raised before labels are restyled and before the highlight moves.
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                Label selectedItem = null;
                foreach (var view in layTabsContainer.Children)
                {
                    selectedItem = view as Label;
                    // Tabs are matched by text only, so duplicate strings in TabItems are all
                    // styled as selected together.
                    if (selectedItem != null && selectedItem.Text == SelectedItem)
                    {
                        // The sign times the absolute distance equals view.X minus
                        // viewSegmentContainer.X; for example, a highlight at X 10 and a tab at X
                        // 130 gives a translation of 120, and the tab at X 10 gives 0, back to the
                        // origin.
                        var negativeDistanceFactor = view.X >= viewSegmentContainer.X ? 1 : -1;
                        if (TabItemsWidth == 0)
                        {
                            // Without a fixed width, the highlight copies the measured width of
                            // the selected label.
                            viewSegmentContainer.WidthRequest = view.Width;
                        }
                        // TranslateTo sets a translation relative to the container's laid-out
                        // position, so the offset is measured from viewSegmentContainer.X and not
                        // from its current visual spot.
                        AnimateSelectedItemChanged(viewSegmentContainer, negativeDistanceFactor * Math.Abs(viewSegmentContainer.X - view.X));
                        selectedItem.TextColor = SelectedTextColor;
                        selectedItem.FontAttributes = SelectedTextFontAttributes;
                    }
                    else if (selectedItem != null && selectedItem.Text != SelectedItem)
                    {
                        // Labels that are not selected lose any bold or italic; only the selected
                        // label gets SelectedTextFontAttributes.
                        selectedItem.TextColor = UnselectedTextColor;
                        selectedItem.FontAttributes = Xamarin.Forms.FontAttributes.None;
                    }
                }
            }
            else if (propertyName == SpacingProperty.PropertyName)
            {
                layTabsContainer.Spacing = Spacing;
            }
            else if (propertyName == TabItemsWidthProperty.PropertyName)
            {
                // The value is applied as is, including 0, to every child and to the highlight.
                foreach (var view in layTabsContainer.Children)
                {
                    view.WidthRequest = TabItemsWidth;
                }
                viewSegmentContainer.WidthRequest = TabItemsWidth;
            }
            else if (propertyName == HighlightHeightProperty.PropertyName)
            {
                // Keeps the stripe height in step with later changes, after the constructor's
                // initial value.
                viewSegmentContainer.Content.HeightRequest = HighlightHeight;
            }
            else if (propertyName == HighlightColorProperty.PropertyName)
            {
                viewSegmentContainer.Content.BackgroundColor = HighlightColor;
            }
            else if (propertyName == FontSizeProperty.PropertyName)
            {
                // Updates labels that already exist; labels made later read FontSize when they are
                // created.
                Label tabItem = null;
                foreach (var view in layTabsContainer.Children)
                {
                    tabItem = view as Label;
                    if (tabItem != null)
                    {
                        tabItem.FontSize = FontSize;
                    }
                }
            }
            else if (propertyName == FontFamilyProperty.PropertyName)
            {
                Label tabItem = null;
                foreach (var view in layTabsContainer.Children)
                {
                    tabItem = view as Label;
                    if (tabItem != null)
                    {
                        tabItem.FontFamily = FontFamily;
                    }
                }
            }
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Runs on every layout pass of the highlight, so it also re-sizes the highlight after
        /// rotation or resizing.
        /// </summary>
        void ViewSegmentContainerLayoutChanged(object sender, EventArgs e)
        {
            // Pins the highlight to the start edge so its translation offsets count from the left
            // of the row.
            viewSegmentContainer.HorizontalOptions = LayoutOptions.Start;
            if (SelectedItem == null && TabItems != null && TabItems.Any())
            {
                // Assigning the first tab goes through the SelectedItem branch, which styles it
                // and moves the highlight there.
                SelectedItem = TabItems.First();
            }
            if (TabItemsWidth != 0)
            {
                viewSegmentContainer.WidthRequest = TabItemsWidth;
            }
            else if (layTabsContainer.Children != null && layTabsContainer.Children.Any())
            {
                // Falls back to the first child's width when no label matches SelectedItem.
                var viewSelectedTabItem = layTabsContainer.Children.FirstOrDefault(v => (v as Label).Text == SelectedItem);
                viewSegmentContainer.WidthRequest = viewSelectedTabItem != null ? viewSelectedTabItem.Width : layTabsContainer.Children.First().Width;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Starts a 250 ms horizontal slide to offset x with vertical offset 0.
        /// </summary>
        private void AnimateSelectedItemChanged(View view, double x)
        {
            // The animation is not awaited, so the method returns at once and a later selection
            // can start a new slide before this one ends.
            Task.Run(async () => await view.TranslateTo(x, 0, 250));
        }

        #endregion
    }
}
