namespace DRALEVIA.Mobile.Behaviors
{
    /// <summary>
    /// Runs Command when the event named by EventName fires on the view it is attached to (the
    /// app's name for Prism's behavior of the same name).
    /// </summary>
    public class EventToCommandBehavior : Prism.Behaviors.EventToCommandBehavior
    {
    }
}
