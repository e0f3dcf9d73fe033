/*
 * Exposes FFImageLoading's CachedImage under a project type name, adding no behavior.
 */
using FFImageLoading.Forms;

namespace DRALEVIA.Mobile.Controls
{
    public class FFImageView : CachedImage
    {
        public FFImageView()
            : base()
        {
        }
    }
}
