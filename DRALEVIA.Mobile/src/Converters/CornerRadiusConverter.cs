using Xamarin.Forms;

namespace DRALEVIA.Mobile.Converters
{
    /// <summary>
    /// Picks one of two corner radii by a flag (TrueValue and FalseValue are set where the
    /// converter is declared).
    /// </summary>
    public class CornerRadiusConverter : BooleanConverter<CornerRadius>
    {
    }
}
