/*
 * Wraps a single Xamarin.Forms ImageSource, exposed as ImagePath.
 */
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Core.Models
{
    public class CarouselData
    {
        public ImageSource ImagePath { get; set; }
    }
}
