// Stand-in for Xamarin.Forms.PancakeView's Border: the colour and thickness of a PancakeView's outline.
using System.Globalization;
using Xamarin.Forms.Xaml;

namespace Xamarin.Forms.PancakeView
{
    [TypeConverter(typeof(BorderTypeConverter))]
    public class Border
    {
        public Color Color { get; set; }

        public int Thickness { get; set; }
    }

    /// <summary>
    /// Reads a border written as a bare thickness in XAML, e.g. Value="10".
    /// </summary>
    [TypeConversion(typeof(Border))]
    public class BorderTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            return new Border { Thickness = int.Parse(value, CultureInfo.InvariantCulture) };
        }
    }
}
