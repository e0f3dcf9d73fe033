// Stand-in for FFImageLoading.Forms' CachedImage: an image view that holds its Source and Aspect.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    /// <summary>
    /// Only Source and Aspect exist here, whereas FFImageLoading's CachedImage also offers
    /// placeholder, caching and transformation properties.
    /// </summary>
    public class CachedImage : View
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(CachedImage));

        public static readonly BindableProperty AspectProperty =
            BindableProperty.Create(nameof(Aspect), typeof(Aspect), typeof(CachedImage), Aspect.AspectFit);

        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public Aspect Aspect
        {
            get => (Aspect)GetValue(AspectProperty);
            set => SetValue(AspectProperty, value);
        }
    }
}
