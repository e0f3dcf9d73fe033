// Stand-in for FFImageLoading.Svg.Forms' SvgCachedImage: a CachedImage whose Source is an SVG.
using FFImageLoading.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgCachedImage : CachedImage
    {
    }
}
