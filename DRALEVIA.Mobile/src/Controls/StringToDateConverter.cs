using System;
using System.Globalization;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    /// <summary>
    /// Shows a date held as text in the short form MM/dd/yyyy (or in the format given as the
    /// parameter); text that is no date is shown as it is.
    /// </summary>
    public class StringToDateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            DateTime.TryParse(value as string, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                ? date.ToString(parameter as string ?? "MM/dd/yyyy", CultureInfo.InvariantCulture)
                : value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
