// Stand-in for Prism's application classes (Prism.Forms, Prism.Unity.Forms): builds the Unity container, registers Prism's services, runs the registrations and then OnInitialized.
using Prism.Events;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Unity;
using Unity.Injection;
using Xamarin.Forms;

namespace Prism
{
    public interface IPlatformInitializer
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
    }

    public abstract class PrismApplicationBase : Application
    {
        protected PrismApplicationBase(IPlatformInitializer platformInitializer)
        {
            var containerExtension = new Prism.Unity.UnityContainerExtension(new UnityContainer());
            Container = containerExtension;
            ViewModelLocationProvider.SetDefaultViewModelFactory(containerExtension.ResolveViewModel);

            // Only these services are registered, unlike Prism's application, which also registers
            // others such as the device service, the module manager and a logger.
            var unity = containerExtension.Instance;
            unity.RegisterInstance<IContainerProvider>(containerExtension);
            unity.RegisterSingleton<IEventAggregator, EventAggregator>();
            unity.RegisterType<IPageDialogService, PageDialogService>();
            unity.RegisterType<INavigationService, PageNavigationService>();
            unity.RegisterType<INavigationService, PageNavigationService>("PageNavigationService");
            // Built empty for navigation: Unity would otherwise pick NavigationPage(Page root) and give it a blank root page.
            unity.RegisterType<NavigationPage>(new InjectionConstructor());

            platformInitializer?.RegisterTypes(containerExtension);
            RegisterTypes(containerExtension);

            NavigationService = Container.Resolve<INavigationService>();
            OnInitialized();
        }

        public IContainerProvider Container { get; }

        protected INavigationService NavigationService { get; set; }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();
    }
}

namespace Prism.Unity
{
    public abstract class PrismApplication : PrismApplicationBase
    {
        protected PrismApplication(IPlatformInitializer platformInitializer = null) : base(platformInitializer)
        {
        }
    }
}
