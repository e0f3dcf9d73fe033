using Xamarin.Forms;

namespace DRALEVIA.Mobile.Effects
{
    /// <summary>
    /// Attached corner radius for a view, held for the platform to round the view's corners.
    /// </summary>
    public static class CornerRadiusEffect
    {
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.CreateAttached("CornerRadius", typeof(double), typeof(CornerRadiusEffect), 0d);

        public static double GetCornerRadius(BindableObject view) => (double)view.GetValue(CornerRadiusProperty);

        public static void SetCornerRadius(BindableObject view, double value) => view.SetValue(CornerRadiusProperty, value);
    }
}
