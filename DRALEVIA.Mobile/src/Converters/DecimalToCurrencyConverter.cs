using System;
using System.Globalization;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Converters
{
    /// <summary>
    /// Writes a number as a US dollar amount, e.g. 0.125 as "$0.13"; anything else is passed on.
    /// </summary>
    public class DecimalToCurrencyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is IConvertible number && !(value is string)
                ? System.Convert.ToDecimal(number, CultureInfo.InvariantCulture).ToString("C", CultureInfo.GetCultureInfo("en-US"))
                : value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
