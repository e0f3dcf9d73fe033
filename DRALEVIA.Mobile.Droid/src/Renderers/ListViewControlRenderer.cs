/*
 * List view renderer for ListViewControl that toggles the vertical scroll bar, can block scrolling
 * while still allowing taps, and colours a tapped row. Scroll settings are applied when the
 * element attaches and again when their bindable properties change. With scrolling off,
 * DispatchTouchEvent drops move events and lets an up event through only when it lands on the same
 * row as the down event before it.
 */
using System.ComponentModel;
using Android.Content;
using Android.Widget;
using Android.Views;
using DRALEVIA.Mobile.Controls;
using Xamarin.Forms.Platform.Android;

namespace DRALEVIA.Mobile.Droid.Renderers
{
    public class ListViewControlRenderer : ListViewRenderer
    {
        /// <summary>
        /// Copy of ListViewControl.ScrollEnabled that DispatchTouchEvent reads on every touch.
        /// </summary>
        private bool scrollEnabled;
        public ListViewControlRenderer(Context context)
            : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.ListView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                // The element is treated as a ListViewControl; the helpers below read its
                // properties directly.
                var scrollView = e.NewElement as ListViewControl;
                SetShowScrollBars(scrollView);
                SetScrollEnabled(scrollView);

                var listView = Control;
                // The existing listener is kept and wrapped, so the base renderer's item tap
                // handling still runs before the row is coloured.
                var itemClickListener = listView.OnItemClickListener;
                listView.OnItemClickListener = new OnItemClickListenerSelectedBackground
                {
                    BaseOnItemClickListener = itemClickListener,
                    SelectedItemBackgroundColor = scrollView.SelectedItemBackgroundColor.ToAndroid()
                };
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            var listView = Element as ListViewControl;
            if (e.PropertyName == ListViewControl.ShowScrollBarsProperty.PropertyName)
            {
                SetShowScrollBars(listView);
            }
            else if (e.PropertyName == ListViewControl.ScrollEnabledProperty.PropertyName)
            {
                SetScrollEnabled(listView);
            }
        }

        private void SetShowScrollBars(ListViewControl listView)
        {
            if (listView.ShowScrollBars)
            {
                Control.VerticalScrollBarEnabled = true;
            }
            else
            {
                Control.VerticalScrollBarEnabled = false;
            }
        }
        private void SetScrollEnabled(ListViewControl listView)
        {
            scrollEnabled = listView.ScrollEnabled;

        }
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            if (scrollEnabled == true)
                return base.DispatchTouchEvent(e);

            // If not enabled, do not let pointer follow down/move events 
            if (e.ActionMasked == MotionEventActions.Down)
            {
                // The row under the finger at touch-down, compared with the row at touch-up.
                _mPosition = Control.PointToPosition((int)e.GetX(), (int)e.GetY());
                // Pass to native handler, else onItemClick will not fire
                return base.DispatchTouchEvent(e);
            }
            else if (e.ActionMasked == MotionEventActions.Move)
            {
                // Consuming move events stops the list from scrolling.
                return true;
            }
            else if (e.ActionMasked == MotionEventActions.Up)
            {
                // Example: down on row 3 and up on row 3 delivers the tap, while up on row 4
                // cancels the press instead.
                if (Control.PointToPosition((int)e.GetX(), (int)e.GetY()) == _mPosition)
                {
                    return base.DispatchTouchEvent(e);
                }
                else
                {
                    // Clears the pressed state and redraws, so the row doesn't stay highlighted.
                    Pressed = false;
                    Invalidate();
                    return true;
                }
            }
            return base.DispatchTouchEvent(e);
        }
        /// <summary>
        /// Set on each down event while scrolling is disabled.
        /// </summary>
        private int _mPosition;
    }
}
