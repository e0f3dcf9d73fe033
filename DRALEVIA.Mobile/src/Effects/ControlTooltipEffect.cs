using Xamarin.Forms;

namespace DRALEVIA.Mobile.Effects
{
    /// <summary>
    /// Routing effect that displays tooltips on a control
    /// </summary>
    class ControlTooltipEffect : RoutingEffect
    {
        /// <summary>
        /// Tooltip constructor
        /// </summary>
        public ControlTooltipEffect() : base("DRALEVIA.TooltipEffect")
        {
        }
    }
}
