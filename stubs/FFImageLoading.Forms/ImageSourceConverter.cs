// Stand-in for FFImageLoading.Forms' ImageSourceConverter: "resource://Name" reads the embedded resource Name; other strings convert as Xamarin.Forms does.
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FFImageLoading.Forms
{
    [TypeConversion(typeof(ImageSource))]
    public class ImageSourceConverter : TypeConverter
    {
        private const string ResourceScheme = "resource://";

        public override object ConvertFromInvariantString(string value)
        {
            if (value != null && value.StartsWith(ResourceScheme, StringComparison.OrdinalIgnoreCase))
            {
                var name = value.Substring(ResourceScheme.Length);
                return ImageSource.FromStream(() => AppDomain.CurrentDomain.GetAssemblies()
                    .Where(assembly => !assembly.IsDynamic)
                    .Select(assembly => assembly.GetManifestResourceStream(name))
                    .FirstOrDefault(stream => stream != null));
            }
            return new Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString(value);
        }
    }
}
