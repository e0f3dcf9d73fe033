using Prism.Events;

namespace DRALEVIA.Mobile.ViewModels.Events
{
	/// <summary>
	/// A Prism event with no payload. Subscribers get only the notice that the event occurred.
	/// </summary>
	public class BiometricPromptUnknownErrorEvent : PubSubEvent
    {
    }
}
