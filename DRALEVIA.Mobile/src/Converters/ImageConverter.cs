using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Converters
{
    /// <summary>
    /// Makes an image source from image bytes; no bytes give no image.
    /// </summary>
    public class ImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is byte[] bytes && bytes.Length > 0 ? ImageSource.FromStream(() => new MemoryStream(bytes)) : null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
