namespace DRALEVIA.Mobile.Core.DataServices
{
    /// <summary>
    /// The navigation service under a second name: ServiceContainerBuilder maps it to the
    /// INavigationService registered as "PageNavigationService".
    /// </summary>
    public interface IProxyNavigationService
    {
    }
}
