/*
 * Extends the standard Button with two bindable properties, Padding and HorizontalTextAlignment,
 * stored through the bindable property system so that XAML styles and bindings can set them.
 */
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Controls
{
    public class TButton : Button
    {
        /// <summary>
        /// Defaults to a zero Thickness and binds one way, so the value flows from the source to
        /// the button only.
        /// </summary>
        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(TButton), default(Thickness), BindingMode.OneWay);

        /// <summary>
        /// Defaults to TextAlignment.Start when nothing sets it.
        /// </summary>
        public static readonly BindableProperty HorizontalTextAlignmentProperty =
            BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(TButton), TextAlignment.Start, BindingMode.OneWay);

        public Thickness Padding
        {
            get
            {
                return (Thickness)GetValue(PaddingProperty);
            }
            set
            {
                SetValue(PaddingProperty, value);
            }
        }

        public TextAlignment HorizontalTextAlignment
        {
            get
            {
                return (TextAlignment)GetValue(HorizontalTextAlignmentProperty);
            }
            set
            {
                SetValue(HorizontalTextAlignmentProperty, value);
            }
        }
    }
}
