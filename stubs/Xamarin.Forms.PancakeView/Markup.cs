// Stand-in for Xamarin.Forms.PancakeView's XAML markup extensions {BorderMarkup ...} and {ShadowMarkup ...}.
using System;
using Xamarin.Forms.Xaml;

namespace Xamarin.Forms.PancakeView
{
    public class BorderMarkup : IMarkupExtension<Border>
    {
        public Color Color { get; set; }

        public int Thickness { get; set; }

        public Border ProvideValue(IServiceProvider serviceProvider)
        {
            return new Border { Color = Color, Thickness = Thickness };
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }

    public class ShadowMarkup : IMarkupExtension<DropShadow>
    {
        public Color Color { get; set; }

        public float Opacity { get; set; }

        public float BlurRadius { get; set; }

        public Point Offset { get; set; }

        public DropShadow ProvideValue(IServiceProvider serviceProvider)
        {
            return new DropShadow { Color = Color, Opacity = Opacity, BlurRadius = BlurRadius, Offset = Offset };
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
