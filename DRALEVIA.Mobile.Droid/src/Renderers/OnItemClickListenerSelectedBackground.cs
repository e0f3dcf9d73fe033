/*
 * Item click decorator that, after the wrapped listener runs, paints the clicked row's view with
 * SelectedItemBackgroundColor, which ListViewControlRenderer sets from the Forms control.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace DRALEVIA.Mobile.Droid.Renderers
{
    public class OnItemClickListenerSelectedBackground : OnItemClickListenerDecorator
    {
        public Android.Graphics.Color SelectedItemBackgroundColor { get; set; }

        protected override void OnItemClickDecorator(AdapterView parent, View view, int position, long id)
        {
            view.SetBackgroundColor(SelectedItemBackgroundColor);
        }

    }
}
