/*
 * Maps the app's data-service interfaces to their implementations in the container adapter, so
 * consumers ask for an interface and receive the class named here. Most mappings use RegisterType,
 * a few of them with an explicit lifetime. One lifetime is given as Transient. One mapping is a
 * factory that forwards to a named navigation service, and two are singletons that expose
 * plugin-provided instances.
 */
using Acr.UserDialogs;
using Prism.Navigation;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Services;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Unity;

namespace DRALEVIA.Mobile.Unity
{
    /// <summary>
    /// Interface implementation for services container builder 
    /// </summary>
    public class ServiceContainerBuilder : IContainerBuilder
    {
        /// <summary>
        /// Registers the data services instances in the Unity container
        /// </summary>
        /// <param name="container">Interface implementation to register object life time managers and instance references</param>
        public void RegisterTypes(IContainerAdapter container)
        {
            // Calls without a LifetimeManagerType argument leave the lifetime to the adapter's
            // default. Those passing Singleton ask for a single shared instance.
            container.RegisterType<IAuthenticatorService, AuthenticatorService>();
            container.RegisterType<IConsumptionService, ConsumptionService>(LifetimeManagerType.Singleton);
            container.RegisterType<IRewardsService, RewardsService>();
            container.RegisterType<ICredentialStoreService, CredentialStoreService>();
            container.RegisterType<ICustomerService, CustomerService>();
            container.RegisterType<IDialogService, DialogService>(LifetimeManagerType.Singleton);
            container.RegisterType<IPlanService, PlanService>();
            // The lambda runs when IProxyNavigationService is resolved, not when it is registered.
            // It asks for INavigationService under the name "PageNavigationService", so that named
            // registration must exist by the time of resolution.
            container.RegisterType<IProxyNavigationService>(c => c.Resolve<INavigationService>("PageNavigationService"));
            container.RegisterType<ISitecoreService, SitecoreService>();
            container.RegisterType<ISitecoreItemService, SitecoreItemService>();
            container.RegisterType<ITaskCacheService, TaskCacheService>(LifetimeManagerType.Singleton);
            container.RegisterType<ITimerService, TimerService>(LifetimeManagerType.Singleton);
            container.RegisterType<IUserProfileService, UserProfileService>();
            container.RegisterType<INavigationService, PageNavigationService>();
            // Only this mapping passes Transient explicitly.
            container.RegisterType<ICachedRepository, CachedDataContext>(LifetimeManagerType.Transient);
            container.RegisterType<ICacheValidator, CacheValidator>();
            container.RegisterType<IAutopayService, AutopayService>();
            container.RegisterType<ICommunicationMessageService, CommunicationMessageService>();
            container.RegisterType<IEmergencyNotificationSyncService, EmergencyNotificationSyncService>(LifetimeManagerType.Singleton);
            container.RegisterType<IBankSearchService, BankSearchService>(LifetimeManagerType.Singleton);
            container.RegisterType<IEnrollmentService, EnrollmentService>();

            // The dialog and popup services come from the plugins' static Instance properties, so
            // the container hands out the library's instance instead of building one.
            container.RegisterSingleton<IUserDialogs>(c => UserDialogs.Instance);
            container.RegisterSingleton<IPopupNavigation>(c => PopupNavigation.Instance);
        }
    }
}
