namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// Marks a page or view that reports the busy state of its view model.
    /// </summary>
    public interface IBusyStateAware
    {
    }
}
