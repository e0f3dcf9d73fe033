/*
 * Prism pub/sub event whose subscribers receive no payload.
 */
using Prism.Events;

namespace DRALEVIA.Mobile.ViewModels.Events
{
    public class DisplayingBiometricPromptEvent : PubSubEvent
    {
    }
}
