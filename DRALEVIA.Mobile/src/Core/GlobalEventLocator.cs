using System.Reactive.Subjects;
using DRALEVIA.Mobile.Core.EventBus.Events;

namespace DRALEVIA.Mobile.Core.EventBus
{
    /// <summary>
    /// App-wide event streams that pages subscribe to.
    /// </summary>
    public static class GlobalEventLocator
    {
        public static DialogueEvents DialogueEvents { get; } = new DialogueEvents();
    }
}

namespace DRALEVIA.Mobile.Core.EventBus.Events
{
    /// <summary>
    /// Dialog events: ShowLoadingIndiactor asks for the loading indicator with a message.
    /// </summary>
    public class DialogueEvents
    {
        public Subject<LoadingIndicatorEvent> ShowLoadingIndiactor { get; } = new Subject<LoadingIndicatorEvent>();
    }

    public class LoadingIndicatorEvent
    {
        public string Message { get; set; }
    }
}
