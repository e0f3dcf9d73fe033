// Stand-in for Syncfusion's tab view (Syncfusion.XForms.TabView): holds its tab items, shows the
// selected one, selects a tab when its header is tapped and raises SelectionChanged when
// SelectedIndex changes.
using System.Collections.ObjectModel;
using System.Reflection;
using Xamarin.Forms;

namespace Syncfusion.XForms.TabView
{
    public class TabItemCollection : ObservableCollection<SfTabItem>
    {
    }

    public class SfTabItem : ContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(SfTabItem), null);
        public static readonly BindableProperty HeaderContentProperty = BindableProperty.Create(nameof(HeaderContent), typeof(View), typeof(SfTabItem), null);

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public View HeaderContent
        {
            get => (View)GetValue(HeaderContentProperty);
            set => SetValue(HeaderContentProperty, value);
        }
    }

    /// <summary>
    /// Headers are plain labels or the given HeaderContent in one row, with no selection indicator
    /// and no swiping between tabs, both of which the library's tab view has.
    /// </summary>
    [ContentProperty(nameof(Items))]
    public class SfTabView : ContentView
    {
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfTabView), 0, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfTabView)b).OnSelectedIndexChanged((int)o, (int)n));

        // Xamarin.Forms.SelectionChangedEventArgs (the type the app's handlers take) has only
        // internal constructors.
        private static readonly ConstructorInfo selectionChangedArgs = typeof(SelectionChangedEventArgs).GetConstructor(
            BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(object), typeof(object) }, null);

        private readonly StackLayout headers = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };
        private readonly Grid body = new Grid();

        public SfTabView()
        {
            Items.CollectionChanged += (s, e) => Rebuild();
            Content = new StackLayout { Spacing = 0, Children = { headers, body } };
        }

        public event System.EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public TabItemCollection Items { get; } = new TabItemCollection();

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        private void Rebuild()
        {
            foreach (ContentView header in headers.Children)
                header.Content = null;
            headers.Children.Clear();
            body.Children.Clear();
            foreach (var item in Items)
            {
                var header = new ContentView { Content = item.HeaderContent ?? new Label { Text = item.Title } };
                header.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => SelectedIndex = Items.IndexOf(item)) });
                headers.Children.Add(header);
                body.Children.Add(item);
            }
            ShowSelected();
        }

        private void ShowSelected()
        {
            for (int i = 0; i < Items.Count; i++)
                Items[i].IsVisible = i == SelectedIndex;
        }

        private void OnSelectedIndexChanged(int oldIndex, int newIndex)
        {
            ShowSelected();
            var args = (SelectionChangedEventArgs)selectionChangedArgs.Invoke(new[] { ItemAt(oldIndex), ItemAt(newIndex) });
            SelectionChanged?.Invoke(this, args);
        }

        private object ItemAt(int index) => index >= 0 && index < Items.Count ? Items[index] : null;
    }
}
