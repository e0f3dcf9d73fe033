// Stand-in for Xamarin.Forms.PancakeView's DropShadow: the shadow values a PancakeView holds.
namespace Xamarin.Forms.PancakeView
{
    public class DropShadow
    {
        public Color Color { get; set; }

        public float Opacity { get; set; }

        public float BlurRadius { get; set; }

        public Point Offset { get; set; }
    }
}
