/*
 * Wraps a dependency injection container. It registers navigation pages with their view models,
 * view model location, interface-to-implementation mappings with optional names, lifetimes and
 * constructor arguments, factories, singletons and instances. Lookups then go through
 * IsRegistered, Resolve and ResolveAll. Lifetimes come from LifetimeManagerType, and where an
 * overload defaults one it uses PerResolve.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Core.Unity
{
    public interface IContainerAdapter
    {
        /// <summary>
        /// TView must be a Page and TViewModel a reference type.
        /// </summary>
        void RegisterTypeForNavigation<TView, TViewModel>() where TView : Page where TViewModel : class;
        void RegisterTypeForNavigation<TView>() where TView : Page;
        void RegisterTypeForViewModelLocation<TView>();
        void RegisterTypeForViewModelLocation<TView, TViewModel>();
        /// <summary>
        /// This overload and the next take no lifetime; the overloads after them that do take one
        /// default to PerResolve, which is the same value as Transient.
        /// </summary>
        void RegisterType(Type interfaceType, Type implType, params object[] ctorParameters);
        void RegisterType(Type interfaceType, Type implType, string typeName, params object[] ctorParameters);
        void RegisterType(Type fromType, Type targetType, string name, LifetimeManagerType lifetime = LifetimeManagerType.PerResolve);
        void RegisterTypeWithDefaultConstructor(Type fromType, Type targetType, string name, LifetimeManagerType lifetime = LifetimeManagerType.PerResolve);
        void RegisterType(Type fromType, Type targetType, string name, LifetimeManagerType lifetime = LifetimeManagerType.PerResolve, params object[] ctorParameters);
        void RegisterType(Type interfaceType, Type implType, LifetimeManagerType lifetime = LifetimeManagerType.PerResolve, params object[] ctorParameters);
        void RegisterType<TFrom, TTo>(LifetimeManagerType lifetime = LifetimeManagerType.PerResolve, params object[] ctorParameters);
        /// <summary>
        /// Factories receive this adapter, so they can resolve their own dependencies from it.
        /// </summary>
        void RegisterSingleton<TInstance>(Func<IContainerAdapter, Object> factory);
        void RegisterType<TFrom, TTo>(params object[] ctorParameters);
        void RegisterType<TFrom>(Func<IContainerAdapter, Object> factory);
        /// <summary>
        /// Unlike the factory overload above, this one requires an explicit lifetime.
        /// </summary>
        void RegisterType<TFrom>(LifetimeManagerType lifetime, Func<IContainerAdapter, Object> factory);
        /// <summary>
        /// TTo must derive from or implement TFrom.
        /// </summary>
        void RegisterTypeWithDefaultConstructor<TFrom, TTo>(LifetimeManagerType lifetime = LifetimeManagerType.PerResolve) where TTo : TFrom;
        void RegisterInstance<TInstance>(TInstance instance, LifetimeManagerType lifetime);
        bool IsRegistered<T>();
        bool IsRegistered(Type type);
        IEnumerable<T> ResolveAll<T>();
        /// <summary>
        /// Returns the objects registered under the given name.
        /// </summary>
        IEnumerable<Object> ResolveAllByName(string registeredName);
        Object Resolve(Type type);
        T Resolve<T>();
        /// <summary>
        /// Resolves the registration made under registeredName.
        /// </summary>
        T Resolve<T>(string registeredName);
    }
}
