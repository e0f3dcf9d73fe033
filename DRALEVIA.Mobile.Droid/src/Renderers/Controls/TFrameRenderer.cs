/*
 * Registers a renderer for every Forms Frame that passes element changes straight to the base
 * FrameRenderer without changing its behavior.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.Droid.Renderers.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Frame), typeof(TFrameRenderer))]
namespace DRALEVIA.Mobile.Droid.Renderers.Controls
{
    public class TFrameRenderer : FrameRenderer
    {
        public TFrameRenderer(Context context) : base(context)
        {

        }
        protected override void OnElementChanged(ElementChangedEventArgs<Frame> e)
        {
            base.OnElementChanged(e);
            var oldElement = e.OldElement;

        }
    }
}
