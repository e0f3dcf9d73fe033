/*
 * Declares a Prism publish-subscribe event whose payload is a single boolean.
 */
using Prism.Events;

namespace DRALEVIA.Mobile.ViewModels
{
    public class DisplayMenuEvent : PubSubEvent<bool>
    {
    }
}
