/*
 * Subclasses the Xamarin.Forms scroll view, adding no members or behaviour of its own.
 */
namespace DRALEVIA.Mobile.Controls
{
    public class TScrollView : Xamarin.Forms.ScrollView
    {
        public TScrollView()
        {
        }
    }
}
