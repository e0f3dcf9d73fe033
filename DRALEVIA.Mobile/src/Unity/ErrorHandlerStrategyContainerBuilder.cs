/*
 * Finds public error-handler classes in loaded DRALEVIA assemblies and registers each as a named
 * IErrorHandler, keyed by its full type name. It then registers the view-model exception manager
 * and the exception manager service as factories that receive all registered handlers.
 */
using Prism.Ioc;
using System;
using System.Linq;
using System.Reflection;
using DRALEVIA.Mobile.Core.Unity;

namespace DRALEVIA.Mobile.Unity
{
    public class ErrorHandlerStrategyContainerBuilder : IContainerBuilder
    {
        public void RegisterTypes(IContainerAdapter container)
        {
            // The filter runs on assemblies, not types, despite the lambda name: only loaded
            // assemblies whose full name starts with "DRALEVIA." are scanned, so handlers in
            // assemblies not yet loaded are missed.
            var errorHandlerTypes = AppDomain.CurrentDomain.GetAssemblies().Where(assembly => assembly.FullName.StartsWith("DRALEVIA."))
                               .SelectMany(a => a.GetTypes()
                               .Where(type => type.IsClass && type.IsPublic
                               && typeof(Core.Common.IErrorHandler).IsAssignableFrom(type)
                               && !typeof(Core.DataServices.IExceptionManagerService).IsAssignableFrom(type))).ToList();

            // Types that also implement IExceptionManagerService are filtered out, so a manager is
            // not listed among its own handlers.
            foreach (Type type in errorHandlerTypes)
            {
                TypeInfo info = type.GetTypeInfo();

                // Only a public constructor taking exactly one INavigationService matches.
                ConstructorInfo constructor = info.GetConstructor(new Type[] { typeof(Prism.Navigation.INavigationService) });

                if (constructor != null)
                {
                    // The "PageNavigationService" instance is resolved once, at registration, so
                    // it must already be registered when this runs.
                    container.RegisterType(typeof(Core.Common.IErrorHandler), type, type.FullName, container.Resolve<Prism.Navigation.INavigationService>("PageNavigationService"));
                }
                else
                {
                    // Other handlers get a new instance per resolve.
                    container.RegisterType(typeof(Core.Common.IErrorHandler), type, type.FullName, LifetimeManagerType.PerResolve);
                }
            }

            // Handlers are resolved inside the factory, when the manager itself is resolved.
            container.RegisterType<ViewModels.Common.IViewModelExceptionManager>(adapter => new ViewModels.Common.ViewModelExceptionManager
                      (adapter.ResolveAll<Core.Common.IErrorHandler>()));

            container.RegisterType<Core.DataServices.IExceptionManagerService>(adapter =>
            new Core.DataServices.ExceptionManagerService(adapter.ResolveAll<Core.Common.IErrorHandler>()));
        }
    }
}
