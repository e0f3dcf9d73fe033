using System;
using System.Globalization;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Converters
{
    /// <summary>
    /// True when the text differs from the parameter (with String.Empty as the parameter: when
    /// there is text); a null text counts as empty.
    /// </summary>
    public class StringToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            (value as string ?? string.Empty) != (parameter as string ?? string.Empty);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
