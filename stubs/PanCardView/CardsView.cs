// Stand-in for PanCardView's CardsView and CarouselView: shows the item at SelectedIndex through ItemTemplate and reports each item that appears.
using System.Collections;
using System.Linq;
using PanCardView.EventArgs;
using Xamarin.Forms;

namespace PanCardView
{
    public delegate void CardsViewItemAppearingEventHandler(CardsView view, ItemAppearingEventArgs args);

    public class CardsView : AbsoluteLayout
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CardsView),
                propertyChanged: (bindable, oldValue, newValue) => ((CardsView)bindable).ShowSelectedItem());

        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(CardsView), 0, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((CardsView)bindable).ShowSelectedItem());

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(CardsView),
                propertyChanged: (bindable, oldValue, newValue) => ((CardsView)bindable).ShowSelectedItem());

        private View currentCard;

        public event CardsViewItemAppearingEventHandler ItemAppearing;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        /// <summary>
        /// Replaces the shown card with one made from ItemTemplate for the selected item; other
        /// children (such as indicators) stay.
        /// </summary>
        private void ShowSelectedItem()
        {
            // Only the selected card is ever built here and nothing responds to a swipe, whereas
            // the real CardsView also prepares the neighbouring cards and lets the user pan
            // between them.
            if (currentCard != null)
            {
                Children.Remove(currentCard);
                currentCard = null;
            }

            var item = SelectedIndex >= 0 ? ItemsSource?.Cast<object>().ElementAtOrDefault(SelectedIndex) : null;
            if (item == null || ItemTemplate == null)
            {
                return;
            }

            var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
            currentCard = (View)template.CreateContent();
            currentCard.BindingContext = item;
            Children.Insert(0, currentCard);
            ItemAppearing?.Invoke(this, new ItemAppearingEventArgs(SelectedIndex));
        }
    }

    public class CarouselView : CardsView
    {
    }
}
