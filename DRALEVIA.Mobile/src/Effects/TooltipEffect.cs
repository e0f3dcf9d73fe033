using System.Linq;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Effects
{
    /// <summary>
    /// Attached flag that shows or hides a view's tooltip: setting it true adds the tooltip effect
    /// (ControlTooltipEffect) to the view, setting it false removes it again.
    /// </summary>
    public static class TooltipEffect
    {
        public static readonly BindableProperty HasTooltipProperty =
            BindableProperty.CreateAttached("HasTooltip", typeof(bool), typeof(TooltipEffect), false, propertyChanged: OnHasTooltipChanged);

        public static bool GetHasTooltip(BindableObject view) => (bool)view.GetValue(HasTooltipProperty);

        public static void SetHasTooltip(BindableObject view, bool value) => view.SetValue(HasTooltipProperty, value);

        private static void OnHasTooltipChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is View view))
                return;

            var effect = view.Effects.FirstOrDefault(e => e is ControlTooltipEffect);
            if ((bool)newValue && effect == null)
                view.Effects.Add(new ControlTooltipEffect());
            else if (!(bool)newValue && effect != null)
                view.Effects.Remove(effect);
        }
    }
}
