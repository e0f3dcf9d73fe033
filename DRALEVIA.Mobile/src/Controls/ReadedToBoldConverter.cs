using System;
using System.Globalization;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    /// <summary>
    /// An unread message is shown bold, a read one plain.
    /// </summary>
    public class ReadedToBoldConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is bool isRead && isRead ? FontAttributes.None : FontAttributes.Bold;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
