/*
 * Replaces the ScrollView renderer so that every property change on the attached element hides the
 * vertical scroll bar again. This keeps it hidden even if the base renderer turns it back on
 * during an update.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using Android.Content;
using DRALEVIA.Mobile.Droid.Renderers.Controls;
using DRALEVIA.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ScrollView), typeof(TScrollViewRenderer))]
namespace DRALEVIA.Mobile.Droid.Renderers.Controls
{
    public class TScrollViewRenderer : ScrollViewRenderer
    {
        public TScrollViewRenderer(Context context) : base(context)
        {

        }
        protected override void OnElementChanged(VisualElementChangedEventArgs e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                // The handler is attached to each new element, and every later property change on
                // it turns the scroll bar off.
                e.NewElement.PropertyChanged += OnElementPropertyChanged;
            }
        }
        private void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The change's sender and name are ignored, so every property change has the same
            // effect.
            VerticalScrollBarEnabled = false;
        }
    }
}
