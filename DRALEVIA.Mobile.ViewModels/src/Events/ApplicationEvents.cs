using Prism.Events;

namespace DRALEVIA.Mobile.ViewModels.Events
{
    /// <summary>
    /// Fired when application resumes.
    /// </summary>
    public class ApplicationResumedEvent : PubSubEvent
    {
    }

    /// <summary>
    /// Fired when application goes to sleep.
    /// </summary>
    public class ApplicationSleepEvent : PubSubEvent
    {
    }
}
