using System.Linq;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Effects
{
    /// <summary>
    /// Custom effect class for setting switch color
    /// </summary>
    public class ToggledSwitchColorEffect : RoutingEffect
    {
        #region Bindable Properties
        /// <summary>
        /// Bind color on event
        /// </summary>
        public static readonly BindableProperty ColorOnProperty =
           BindableProperty.Create("ColorOn", typeof(Color),
            typeof(ToggledSwitchColorEffect), default(Color), BindingMode.OneWay, null, OnColorChanged, null, null, null);

        /// <summary>
        /// Bind color off event
        /// </summary>
        public static readonly BindableProperty ColorOffProperty =
            BindableProperty.Create("ColorOff", typeof(Color),
            typeof(ToggledSwitchColorEffect), default(Color), BindingMode.OneWay, null, OnColorChanged, null, null, null);

        /// <summary>
        /// Bind color to thumb
        /// </summary>
        public static readonly BindableProperty ColorThumbProperty =
           BindableProperty.Create("ColorThumb", typeof(Color),
            typeof(ToggledSwitchColorEffect), default(Color), BindingMode.OneWay, null, OnColorChanged, null, null, null);
        #endregion

        /// <summary>
        /// Constructor called by effect factory branch for switches
        /// </summary>
        public ToggledSwitchColorEffect() : base("DRALEVIA.ToggledSwitchColorEffect")
        {
        }

        /// <summary>
        /// Get color from binding the effect color
        /// </summary>
        /// <param name="view">Represents instance of the switch UI compnent</param>
        /// <returns>Color instance of the switch UI component</returns>
        public static Color GetColorOff(BindableObject view)
        {
            // The cast unboxes whatever is stored. When nothing was set, GetValue returns the
            // property's default(Color).
            return (Color)view.GetValue(ColorOffProperty);
        }

        /// <summary>
        /// Set color to switch UI component
        /// </summary>
        /// <param name="view">Represents instance of the switch UI compnent</param>
        /// <param name="color">Switch's color </param>
        public static void SetColorOff(BindableObject view, string color)
        {
            view.SetValue(ColorOffProperty, new ColorTypeConverter().ConvertFromInvariantString(color));
        }

        /// <summary>
        /// Get color from binding the effect color
        /// </summary>
        /// <param name="view">Represents instance of the switch UI compnent</param>
        /// <returns>Color instance of the switch UI component</returns>
        public static Color GetColorOn(BindableObject view)
        {
            return (Color)view.GetValue(ColorOnProperty);
        }

        /// <summary>
        /// Set color to the switch UI component
        /// </summary>
        /// <param name="view">Represents instance of the switch UI component</param>
        /// <param name="color">switch color value as type Color</param>
        public static void SetColorOn(BindableObject view, Color color)
        {
            view.SetValue(ColorOnProperty, color);
        }

        /// <summary>
        /// Represents color associated with the switch thumb
        /// </summary>
        public static Color GetColorThumb(BindableObject view)
        {
            // This is an attached property read from the switch, not from the effect instance, so
            // it can be set in XAML on the Switch element.
            return (Color)view.GetValue(ColorThumbProperty);
        }

        /// <summary>
        /// Represents color associated with the switch thumb
        /// </summary>
        /// <param name="view">Represents instance of the switch UI component</param>
        /// <param name="color">switch color value as type Color</param>
        public static void SetColorThumb(BindableObject view, Color color)
        {
            view.SetValue(ColorThumbProperty, color);
        }

        /// <summary>
        /// Called when color is changed, for effects manipulate in render side
        /// </summary>
        private static void OnColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Only Switch controls are handled. Setting these properties on any other bindable
            // object has no effect on its effects list.
            Switch view = bindable as Switch;

            if (view == null)
                return;

            // Get our color
            Color color = (Color)newValue;

            // Get effect instance 
            var colorEffect = view.Effects.FirstOrDefault(e => e is ToggledSwitchColorEffect);

            // Add only if not found
            if (colorEffect == null)
            {
                // The effect instance added here carries no colors itself. The platform side reads
                // them from the attached properties on the view.
                view.Effects.Add(new ToggledSwitchColorEffect());
            }
            else
            {
                // Remove and add again so the platform side reads the current colors
                view.Effects.Remove(colorEffect);
                view.Effects.Add(new ToggledSwitchColorEffect());
            }
        }
    }
}
