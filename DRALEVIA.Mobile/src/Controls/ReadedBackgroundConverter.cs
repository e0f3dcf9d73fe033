using System;
using System.Globalization;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    /// <summary>
    /// An unread message gets a light highlight behind it, a read one none.
    /// </summary>
    public class ReadedBackgroundConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is bool isRead && isRead ? Color.Transparent : Color.FromHex("#EAF3F8");

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
