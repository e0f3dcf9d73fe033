/*
 * Empty subclass of FFImageLoading's SvgCachedImage that adds no members.
 */
using FFImageLoading.Svg.Forms;

namespace DRALEVIA.Mobile.Core.Common
{
    public class FFSvgImageView : SvgCachedImage
    {
    }
}
