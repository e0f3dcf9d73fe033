/*
 * Declares a settable current culture and current UI culture.
 */
using System.Globalization;

namespace DRALEVIA.Mobile.Interfaces
{
    public interface ICultureInfo
    {
        CultureInfo CurrentCulture { get; set; }
        CultureInfo CurrentUICulture { get; set; }
    }
}
