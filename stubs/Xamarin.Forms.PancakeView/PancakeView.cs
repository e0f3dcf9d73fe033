// Stand-in for Xamarin.Forms.PancakeView: a ContentView that holds the corner radius, border, shadow and offset angle the app sets.
namespace Xamarin.Forms.PancakeView
{
    /// <summary>
    /// This view has no renderer, so the corner radius, border and shadow are only held and never
    /// drawn, unlike PancakeView, which draws them on each platform.
    /// </summary>
    public class PancakeView : ContentView
    {
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(PancakeView), default(CornerRadius));

        public static readonly BindableProperty BorderProperty =
            BindableProperty.Create(nameof(Border), typeof(Border), typeof(PancakeView));

        public static readonly BindableProperty ShadowProperty =
            BindableProperty.Create(nameof(Shadow), typeof(DropShadow), typeof(PancakeView));

        public static readonly BindableProperty OffsetAngleProperty =
            BindableProperty.Create(nameof(OffsetAngle), typeof(double), typeof(PancakeView), 0d);

        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public Border Border
        {
            get => (Border)GetValue(BorderProperty);
            set => SetValue(BorderProperty, value);
        }

        public DropShadow Shadow
        {
            get => (DropShadow)GetValue(ShadowProperty);
            set => SetValue(ShadowProperty, value);
        }

        public double OffsetAngle
        {
            get => (double)GetValue(OffsetAngleProperty);
            set => SetValue(OffsetAngleProperty, value);
        }
    }
}
