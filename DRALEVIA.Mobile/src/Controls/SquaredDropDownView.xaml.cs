/*
 * A drop-down control that rebuilds its child views from a dictionary of dropdown items each time
 * the ItemsSource property is reported as changed. Selected items go into one container with an
 * expand/collapse image, and tapping them toggles DropDownExpanded. Unselected items go into a
 * second container, shown only while expanded, and each forwards taps to ItemTappedCommand with
 * the item as parameter. Toggling re-runs the rebuild by raising the ItemsSource change itself,
 * which also resizes the control's bounds in its parent AbsoluteLayout.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using FFImageLoading.Forms;
using DRALEVIA.Mobile.ViewModels.Events;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRALEVIA.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SquaredDropDownView : ContentViewBase
    {
        #region Fields

        /// <summary>
        /// Fallback row height: the default for ItemHeight, and the value used when ItemHeight is
        /// zero or negative.
        /// </summary>
        private static readonly double ITEM_HEIGHT = 40d;
        /// <summary>
        /// Height of the control's layout bounds while collapsed.
        /// </summary>
        private static readonly double BOX_HEIGHT = 50d;
        /// <summary>
        /// Extra height added to the expanded layout bounds on top of the unselected rows.
        /// </summary>
        private static readonly double MARGIN_HEIGHT = 80d;

        #endregion Fields

        #region Properties, Indexers

        public static readonly BindableProperty ItemHeightProperty =
            BindableProperty.Create(nameof(ItemHeight), typeof(double), typeof(SquaredDropDownView),
            ITEM_HEIGHT, BindingMode.OneWay);

        public double ItemHeight
        {
            get { return (double)GetValue(ItemHeightProperty); }
            set { SetValue(ItemHeightProperty, value); }
        }

        public static readonly BindableProperty DropDownExpandedProperty =
            BindableProperty.Create(nameof(DropDownExpanded), typeof(bool), typeof(SquaredDropDownView),
            false, BindingMode.OneWay);

        public bool DropDownExpanded
        {
            get { return (bool)GetValue(DropDownExpandedProperty); }
            // Only OnExpandTapped changes this, and the rebuild reads it to choose between the
            // expanded and collapsed layout.
            private set { SetValue(DropDownExpandedProperty, value); }
        }

        public static readonly BindableProperty ItemTappedCommandProperty =
            BindableProperty.Create(nameof(ItemTappedCommand), typeof(ICommand), typeof(SquaredDropDownView),
            null, BindingMode.OneWay);

        public ICommand ItemTappedCommand
        {
            get { return (ICommand)GetValue(ItemTappedCommandProperty); }
            set { SetValue(ItemTappedCommandProperty, value); }
        }

        private CustomDelegateCommand expandTappedCommand;
        public CustomDelegateCommand ExpandTappedCommand
        {
            get
            {
                // Created on first access and cached, so every selected-item row shares the same
                // command instance.
                return expandTappedCommand ??
                  (expandTappedCommand  = new CustomDelegateCommand(() =>
                  {
                      OnExpandTapped();
                  }));
            }
        }
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(ConcurrentDictionary<string, Core.Models.DropdownItem>), typeof(SquaredDropDownView),
            null, BindingMode.OneWay);

        public ConcurrentDictionary<string, Core.Models.DropdownItem> ItemsSource
        {
            get { return (ConcurrentDictionary<string, Core.Models.DropdownItem>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public static readonly BindableProperty ExpandedImageSourceProperty =
            BindableProperty.Create(nameof(ExpandedImageSource), typeof(ImageSource), typeof(SquaredDropDownView),
            null, BindingMode.TwoWay);

        public ImageSource ExpandedImageSource
        {
            get { return (ImageSource)GetValue(ExpandedImageSourceProperty); }
            set { SetValue(ExpandedImageSourceProperty, value); }
        }

        public static readonly BindableProperty CompactedImageSourceProperty =
            BindableProperty.Create(nameof(CompactedImageSource), typeof(ImageSource), typeof(SquaredDropDownView),
            null, BindingMode.TwoWay);

        public ImageSource CompactedImageSource
        {
            get { return (ImageSource)GetValue(CompactedImageSourceProperty); }
            set { SetValue(CompactedImageSourceProperty, value); }
        }

        #endregion Properties, Indexers

        #region Constructors, Destructors

        public SquaredDropDownView()
        {
            InitializeComponent();
        }

        #endregion Constructors, Destructors

        #region Methods

        /// <summary>
        /// The rebuild runs only for the ItemsSource property name and a non-null dictionary;
        /// adding or removing entries in the same dictionary raises nothing here, so the rows stay
        /// as they were.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == ItemsSourceProperty.PropertyName
                && ItemsSource != null)
            {
                // Both containers are emptied first so a rebuild never leaves rows from the
                // previous pass.
                selectedItemcontainer.Children.Clear();
                layItemsContainer.Children.Clear();

                var items = new System.Collections.Generic.List<Core.Models.DropdownItem>();
                //expanded
                if (DropDownExpanded)
                {
                    items = ItemsSource.Select(kvp => kvp.Value).ToList();

                    // Only unselected rows count, for example 5 items with 1 selected and
                    // ItemHeight 40 give 4 × 40 = 160; with ItemHeight 0 the fallback of 40 gives
                    // the same result.
                    double boundheight = items.Count(x => !x.IsSelected) * (ItemHeight > 0 ? ItemHeight : ITEM_HEIGHT);
                    // Continuing the example, the bounds height becomes 160 + 80 = 240, while
                    // HeightRequest below gets only the 160 for the rows.
                    AbsoluteLayout.SetLayoutBounds(this,
                        new Rectangle(0d, 0d, 1, boundheight + MARGIN_HEIGHT));
                    HeightRequest = boundheight;
                    layItemsContainerPancake.IsVisible = true;
                }
                //minimized
                else
                {
                    // Collapsed: only selected items are built, so the unselected container stays
                    // empty and is hidden.
                    items = ItemsSource.Select(kvp => kvp.Value).Where(x => x.IsSelected).ToList();
                    AbsoluteLayout.SetLayoutBounds(this, new Rectangle(0d, 0d, 1d, BOX_HEIGHT));
                    layItemsContainerPancake.IsVisible = false;
                }

                // Rows are added in descending Key order; if several items are selected, each gets
                // its own row in the selected container.
                foreach (var item in items.OrderByDescending(t => t.Key))
                {
                    var label = new Label
                    {
                        Text = item.Text,
                        Style =
                            item.IsSelected
                            ? (Style)Resources["InternalSelectedItemLabel"]
                            : (Style)Resources["InternalItemLabel"]
                    };
                    // Unselected rows take ItemHeight as it stands, without the fallback used for
                    // the size calculation above.
                    StackLayout itemStackLayout;
                    if (!item.IsSelected)
                    {
                        itemStackLayout = new StackLayout
                        {
                            Style = (Style)Resources["InternalNormalItem"],
                            HeightRequest = ItemHeight,
                            Children =
                            {
                                label
                            }
                        };
                        // The tap recognizer is attached only if a command is set at build time; a
                        // command assigned later reaches the rows only on the next rebuild.
                        if (ItemTappedCommand != null)
                        {
                            itemStackLayout.GestureRecognizers.Add(new TapGestureRecognizer()
                            {
                                Command = ItemTappedCommand,
                                CommandParameter = item,
                                NumberOfTapsRequired = 1
                            });
                        }
                        layItemsContainer.Children.Add(itemStackLayout);
                    }
                    else
                    {
                        // The image reflects the state at build time, so a toggle needs the
                        // rebuild to swap between the expanded and compacted sources.
                        var imageView = new FFSvgImageView
                        {
                            Source = DropDownExpanded ? ExpandedImageSource : CompactedImageSource,
                            Style = (Style)Resources["SelectedItemImage"]
                        };
                        itemStackLayout = new StackLayout
                        {
                            Style = (Style)Resources["InternalSelectedItem"],
                            Children =
                            {
                                label,
                                imageView
                            }
                        };
                        // The getter creates the command on demand, so every selected row gets
                        // this tap recognizer.
                        if (ExpandTappedCommand != null)
                        {
                            itemStackLayout.GestureRecognizers.Add(new TapGestureRecognizer()
                            {
                                Command = ExpandTappedCommand,
                                NumberOfTapsRequired = 1

                            });
                        }
                        selectedItemcontainer.Children.Add(itemStackLayout);
                    }

                }
            }
        }
        /// <summary>
        /// The flag must flip before the rebuild, since the rebuild reads it to decide which items
        /// to show and how tall the control is.
        /// </summary>
        private void OnExpandTapped()
        {
            DropDownExpanded = !DropDownExpanded;
            // Raising the ItemsSource name by hand reuses the rebuild path without replacing the
            // dictionary.
            OnPropertyChanged(ItemsSourceProperty.PropertyName);
        }

        #endregion Methods
    }
}
