/*
 * Subclasses the Xamarin.Forms frame, adding no members or behaviour of its own.
 */
namespace DRALEVIA.Mobile.Controls
{
    public class TFrame : Xamarin.Forms.Frame
    {
        public TFrame()
        {
        }
    }
}
