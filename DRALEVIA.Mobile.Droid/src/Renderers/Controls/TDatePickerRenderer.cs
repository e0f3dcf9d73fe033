/*
 * Strips the native date picker's background, and resets its margins and padding to zero, along
 * with the renderer's own padding. This happens only on first attach, so the date picker takes its
 * look entirely from the surrounding Forms layout.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using DRALEVIA.Mobile.Droid.Renderers.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(DatePicker), typeof(TDatePickerRenderer))]

namespace DRALEVIA.Mobile.Droid.Renderers.Controls
{
    public class TDatePickerRenderer : DatePickerRenderer
    {
        public TDatePickerRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement == null)
            {
                if (Control != null)
                {
                    Control.Background = null;
                    // The margin params are copied from the control's current layout params, so
                    // the width and height are kept while the margins are zeroed.
                    var param = new ViewGroup.MarginLayoutParams(Control.LayoutParameters);
                    param.SetMargins(0, 0, 0, 0);
                    // The same params object is set on the renderer and on the control, so neither
                    // one adds spacing.
                    LayoutParameters = param;
                    Control.LayoutParameters = param;
                    Control.SetPadding(0, 0, 0, 0);

                    // Padding for datepicker backgorund
                    SetPadding(0, 0, 0, 0);
                }
            }
        }
    }
}
