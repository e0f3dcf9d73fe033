// Stand-in for Prism.Unity's container extension: Prism's registry and provider over one Unity container.
using System;
using Prism.Ioc;
using Prism.Navigation;
using Unity;
using Unity.Resolution;
using Xamarin.Forms;

namespace Prism.Unity
{
    internal sealed class UnityContainerExtension : IContainerRegistry, IContainerProvider
    {
        public UnityContainerExtension(IUnityContainer container)
        {
            Instance = container;
        }

        public IUnityContainer Instance { get; }

        public object Resolve(Type type)
        {
            return Instance.Resolve(type);
        }

        /// <summary>
        /// Creates a view model from the container; a page's view model gets a navigation service
        /// that navigates from that page.
        /// </summary>
        public object ResolveViewModel(object view, Type viewModelType)
        {
            var navigationService = Instance.Resolve<INavigationService>();
            if (navigationService is PageNavigationService pageNavigationService && view is Page page)
                pageNavigationService.Page = page;
            return Instance.Resolve(viewModelType, new DependencyOverride(typeof(INavigationService), navigationService));
        }
    }
}
