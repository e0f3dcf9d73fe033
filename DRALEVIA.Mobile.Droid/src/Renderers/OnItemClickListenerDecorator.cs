/*
 * Base class for item click listeners that wrap another one: OnItemClick calls the wrapped
 * BaseOnItemClickListener first, then the subclass's OnItemClickDecorator with the same arguments.
 */
using Android.Widget;
using Java.Lang;
using Android.Views;

namespace DRALEVIA.Mobile.Droid.Renderers
{
    public abstract class OnItemClickListenerDecorator : Java.Lang.Object, AdapterView.IOnItemClickListener
    {
        public AdapterView.IOnItemClickListener BaseOnItemClickListener { get; set; }

        protected abstract void OnItemClickDecorator(AdapterView parent, View view, int position, long id);

        public void OnItemClick(AdapterView parent, View view, int position, long id)
        {
            BaseOnItemClickListener.OnItemClick(parent, view, position, id);
            OnItemClickDecorator(parent, view, position, id);
        }
    }
}
