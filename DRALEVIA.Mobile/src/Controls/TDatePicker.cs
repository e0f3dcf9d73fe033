/*
 * Subclasses the Xamarin.Forms date picker, adding no members or behaviour.
 */
namespace DRALEVIA.Mobile.Controls
{
    public class TDatePicker : Xamarin.Forms.DatePicker
    {
        public TDatePicker()
        {
        }
    }
}
