/*
 * Renders LangPickerButton as a native button whose text keeps its case, without the all-caps
 * styling Android buttons use by default.
 */
using Android.Content;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(LangPickerButton), typeof(CustomButtonRenderer))]
namespace DRALEVIA.Mobile.Droid.Renderers
{
    public class CustomButtonRenderer : ButtonRenderer
    {
        public CustomButtonRenderer(Context context) : base(context)
        {

        }
        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);
            Control.SetAllCaps(false);
        }
    }
}
