using System;
using System.Globalization;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Converters
{
    /// <summary>
    /// True when the enum value has the name given as the parameter (or one of the names "a|b");
    /// back, true gives that enum value and false leaves the source as it is.
    /// </summary>
    public class EnumBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value != null && parameter != null && Array.IndexOf(parameter.ToString().Split('|'), value.ToString()) >= 0;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool isSelected && isSelected && parameter != null)
            {
                var enumType = Nullable.GetUnderlyingType(targetType) ?? targetType;
                return Enum.Parse(enumType, parameter.ToString());
            }
            return Binding.DoNothing;
        }
    }
}
