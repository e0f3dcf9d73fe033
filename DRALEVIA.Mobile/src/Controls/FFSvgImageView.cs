/*
 * Subclasses FFImageLoading's SvgCachedImage for SVG display, with no behavior beyond the base.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;

namespace DRALEVIA.Mobile.Controls
{
    public class FFSvgImageView : SvgCachedImage
    {
        public FFSvgImageView()
             : base()
        {
        }
    }
}
