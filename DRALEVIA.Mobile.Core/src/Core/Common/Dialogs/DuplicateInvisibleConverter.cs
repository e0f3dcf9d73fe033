using System;
using System.Globalization;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Core.Common.Dialogs
{
    /// <summary>
    /// Returns false for null and for the first non-null value, and true for every later value. The
    /// count belongs to the converter instance, so all bindings that share one instance share one
    /// count.
    /// </summary>
    public class DuplicateInvisibleConverter : IValueConverter
    {
        /// <summary>
        /// Starts at -1 so the first increment yields 0, which marks the kept element.
        /// </summary>
        int index = -1;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return false;
            }

            // Increment to the next element so you keep the original one, but remove all the duplicates
            index++;

            if (index == 0)
            {
                return false;
            }

            return true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
