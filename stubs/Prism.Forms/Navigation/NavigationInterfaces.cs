// Stand-in for Prism's navigation contracts: the service the view models navigate with and the callbacks their pages' view models receive.
using System.Threading.Tasks;

namespace Prism.Navigation
{
    public interface INavigationService
    {
        /// <summary>
        /// "/A/B" replaces the main page, "A/B" goes on from the current page; "?k=v&amp;k2=v2"
        /// adds parameters for the last page.
        /// </summary>
        Task NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null);

        Task GoBackAsync(INavigationParameters parameters = null);

        Task GoBackToRootAsync(INavigationParameters parameters = null);
    }

    public interface INavigatedAware
    {
        void OnNavigatedFrom(INavigationParameters parameters);

        void OnNavigatedTo(INavigationParameters parameters);
    }

    public interface INavigationAware : INavigatedAware
    {
    }

    /// <summary>Told when its page leaves the navigation stack for good.</summary>
    public interface IDestructible
    {
        void Destroy();
    }

    public interface IInitialize
    {
        void Initialize(INavigationParameters parameters);
    }

    public interface IInitializeAsync
    {
        Task InitializeAsync(INavigationParameters parameters);
    }
}
