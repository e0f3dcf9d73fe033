// Stand-in for Syncfusion's list view (Syncfusion.ListView.XForms.SfListView): a view holding
// its items.
using System.Collections;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public class SfListView : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView), null);

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }
    }
}
