using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Prism.Mvvm;
using Prism.Navigation;
using DRALEVIA.Mobile.Core;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using Unity.Resolution;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Core.Unity
{
    /// <summary>
    /// Container Adapter to use with Prism and Unity.
    /// </summary>
    public class UnityContainerAdapter : IContainerAdapter
    {
        /// <summary>
        /// All registrations and resolutions go through this one container; the adapter holds no
        /// state of its own.
        /// </summary>
        private readonly IUnityContainer container;

        /// <summary>
        /// <see cref="IContainerAdapter"/> to use with Prism and Unity.
        /// </summary>
        /// <param name="container"></param>
        public UnityContainerAdapter(IUnityContainer container)
        {
            this.container = container;
        }

        /// <summary>
        /// Gets <see cref="ITypeLifetimeManager"/> based on <see cref="LifetimeManagerType"/> provided.
        /// </summary>
        /// <param name="lifetime">Lifetime management type.</param>
        /// <returns><see cref="ITypeLifetimeManager"/></returns>
        private ITypeLifetimeManager GetITypeLifetimeManager(LifetimeManagerType lifetime)
        {
            // Maps the adapter's lifetime enum onto Unity type lifetimes; any value not listed
            // here throws instead of falling back to a default.
            switch (lifetime)
            {
                // PerResolve gives one instance per resolve call, shared only within that single
                // object graph.
                case LifetimeManagerType.PerResolve:
                    return new PerResolveLifetimeManager();
                // PerHierarchicalParent keeps one instance per container, so each child container
                // gets its own.
                case LifetimeManagerType.PerHierarchicalParent:
                    return new HierarchicalLifetimeManager();
                case LifetimeManagerType.PerThread:
                    return new PerThreadLifetimeManager();
                // PerApplication keeps one instance for the life of the container.
                case LifetimeManagerType.PerApplication:
                    return new ContainerControlledLifetimeManager();
                default:
                    throw new NotSupportedException("The specified lifetime manager is not supported");
            }
        }

        /// <summary>
        /// Gets <see cref="IFactoryLifetimeManager"/> based on <see cref="LifetimeManagerType"/> provided.
        /// </summary>
        /// <param name="lifetime">Lifetime management type.</param>
        /// <returns><see cref="IFactoryLifetimeManager"/></returns>
        private IFactoryLifetimeManager GetIFactoryLifetimeManager(LifetimeManagerType lifetime)
        {
            // Same mapping as for type lifetimes, but typed for factory registrations.
            switch (lifetime)
            {
                case LifetimeManagerType.PerResolve:
                    return new PerResolveLifetimeManager();
                case LifetimeManagerType.PerHierarchicalParent:
                    return new HierarchicalLifetimeManager();
                case LifetimeManagerType.PerThread:
                    return new PerThreadLifetimeManager();
                case LifetimeManagerType.PerApplication:
                    return new ContainerControlledLifetimeManager();
                default:
                    throw new NotSupportedException("The specified lifetime manager is not supported");
            }
        }

        /// <summary>
        /// Get <see cref="IInstanceLifetimeManager"/> based on <see cref="LifetimeManagerType"/> provided.
        /// </summary>
        /// <param name="lifetime">Lifetime management type.</param>
        /// <returns><see cref="IInstanceLifetimeManager"/></returns>
        private IInstanceLifetimeManager GetInstanceLifetimeManager(LifetimeManagerType lifetime)
        {
            // Registered instances accept only PerResolve and PerApplication; PerThread and
            // PerHierarchicalParent throw here.
            switch (lifetime)
            {
                case LifetimeManagerType.PerResolve:
                    return new PerResolveLifetimeManager();
                case LifetimeManagerType.PerApplication:
                    return new ContainerControlledLifetimeManager();
                default:
                    throw new NotSupportedException("The specified lifetime manager is not supported");
            }
        }

        /// <summary>
        /// Gets the Unity container.
        /// </summary>
        /// <value>The Unity container.</value>
        internal IUnityContainer InnerContainer => this.container;

        /// <summary>
        /// to register the prism based popups in container for navigation.
        /// </summary>
        /// <typeparam name="TView">View type.</typeparam>
        public void RegisterTypeForNavigation<TView>()
            where TView : Page
        {
            // Registers under the view's short type name, because no name is passed.
            RegisterForNavigation(typeof(TView));
        }

        /// <summary>
        /// to register the prism based popups in container for navigation with specified viewmodel.
        /// </summary>
        /// <typeparam name="TView">View type.</typeparam>
        /// <typeparam name="TViewModel">ViewModel type to specify with the view.</typeparam>
        public void RegisterTypeForNavigation<TView, TViewModel>() where TView : Page where TViewModel : class
        {
            Type viewType = typeof(TView);

            // The view model is keyed by the view's full type name, which is the key Prism's
            // locator looks up when it binds the page.
            ViewModelLocationProvider.Register(viewType.ToString(), typeof(TViewModel));
            // Passing null makes RegisterForNavigation fall back to the view's short type name.
            RegisterForNavigation(viewType, null);
        }

        public void RegisterForNavigation(Type viewType, string name = null)
        {
            // A null or empty name falls back to the view class name, so a page "LoginPage"
            // navigates as "LoginPage".
            if (string.IsNullOrEmpty(name))
            {
                name = viewType.Name;
            }

            // Prism's navigation registry and the container must share the same name, or
            // navigating by that name finds no page to resolve.
            PageNavigationRegistry.Register(name, viewType);
            // Pages are registered as object under a name, so they can only be resolved by that
            // name.
            this.container.RegisterType(typeof(object), viewType, name);
        }


        /// <summary>
        /// to register the views and viewmodel in the container and establish the link.
        /// </summary>
        /// <typeparam name="TView">View Type.</typeparam>
        /// <typeparam name="TViewModel">View model type.</typeparam>
        public void RegisterTypeForViewModelLocation<TView, TViewModel>()
        {
            // The view model is registered with the default per-resolve lifetime, so each page
            // gets a new view model.
            this.container.RegisterType<TViewModel>();
            this.container.RegisterType(typeof(object), typeof(TView), typeof(TView).Name);

            // The locator factory resolves through the container, so the view model's constructor
            // dependencies are injected.
            ViewModelLocationProvider.Register(typeof(TView).ToString(), () => this.container.Resolve<TViewModel>());
        }

        /// <summary>
        /// to register the views and viewmodel in the container and establish the link.
        /// </summary>
        /// <typeparam name="TView">View Type.</typeparam>
        public void RegisterTypeForViewModelLocation<TView>()
        {
            Type viewType = typeof(TView);
            Type baseViewModelType = typeof(BindableBase);
            // The view model name follows the view name: "HomeView" becomes "HomeViewModel", and
            // "HomePage" becomes "HomePageViewModel".
            string viewModelName = string.Format(CultureInfo.InvariantCulture, "{0}{1}", viewType.Name, (viewType.Name.EndsWith("View") ? "Model" : "ViewModel"));

            // Only assemblies whose full name starts with "DRALEVIA." are scanned, and only types
            // assignable to BindableBase count as view models.
            IEnumerable<Type> viewModelTypes = AppDomain.CurrentDomain.GetAssemblies()
                                                        .Where((Assembly assembly) => assembly.FullName.StartsWith("DRALEVIA."))
                                                        .SelectMany(
                                                             (Assembly a) =>
                                                                 a.GetTypes().Where((Type type) => baseViewModelType.IsAssignableFrom(type)));

            if (viewModelTypes != null && viewModelTypes.Any())
            {
                // Name matching ignores case; the first match wins if more than one type has the
                // same name.
                var viewModelType = viewModelTypes.FirstOrDefault((Type type) => string.Equals(type.Name, viewModelName, StringComparison.InvariantCultureIgnoreCase));
                // If no matching view model is found, nothing is registered and the view gets no
                // locator entry.
                if(viewModelType != null)
                {
                    this.container.RegisterType(viewModelType);
                    ViewModelLocationProvider.Register<TView>(() => this.container.Resolve(viewModelType));
                }
            }
        }

        /// <summary>
        /// Registers a type in the container that will be resolved to the same instance every time.
        /// </summary>
        /// <param name="interfaceType">The type of the interface being requested.</param>
        /// <param name="implType">The type to instantiate and return that implements the interfaceType.</param>
        /// <param name="ctorParameters">The constructor parameters of the implType.</param> 
        public void RegisterType(Type interfaceType, Type implType, params object[] ctorParameters)
        {
            // Both branches register with a PerResolve lifetime; an empty or null argument list is
            // passed on as an empty array.
            if (ctorParameters != null && ctorParameters.Any())
            {
                this.RegisterType(interfaceType, implType, LifetimeManagerType.PerResolve, ctorParameters);
                return;
            }

            this.RegisterType(interfaceType, implType, LifetimeManagerType.PerResolve, new object[] { });
        }

        /// <summary>
        /// Registers a type in the container with na name that will be resolved to the same instance every time.
        /// </summary>
        /// <param name="interfaceType">The type of the interface being requested.</param>
        /// <param name="implType">The type to instantiate and return that implements the interfaceType.</param>
        /// <param name="typeName">registered type name.</param>
        /// <param name="ctorParameters">The constructor parameters of the implType.</param>
        public void RegisterType(Type interfaceType, Type implType, string typeName, params object[] ctorParameters)
        {
            // Named version of the above; without arguments, the registration has no injection
            // constructor.
            if (ctorParameters != null && ctorParameters.Any())
            {
                this.RegisterType(interfaceType, implType, typeName, LifetimeManagerType.PerResolve, ctorParameters);
                return;
            }

            this.RegisterType(interfaceType, implType, typeName, LifetimeManagerType.PerResolve);
        }

        /// <summary>
        /// Registers a type in the container that will follow the lifetimeManager rules specified.
        /// </summary>
        /// <param name="fromType">The type of the interface being requested.</param>
        /// <param name="toType">The type to instantiate and return that implements the interfaceType.</param>
        /// <param name="lifetime">The lifetime the instance returned should have.</param>
        public void RegisterType(Type fromType, Type targetType, string name, LifetimeManagerType lifetime = LifetimeManagerType.PerResolve)
        {
            // Named registration; resolving it needs the same name.
            this.container.RegisterType(fromType, targetType, name, this.GetITypeLifetimeManager(lifetime));
        }

        /// <summary>
        /// Registers a type in the container that will follow the lifetimeManager rules specified.
        /// </summary>
        /// <param name="fromType">The type of the interface being requested.</param>
        /// <param name="toType">The type to instantiate and return that implements the interfaceType.</param>
        /// <param name="lifetime">The lifetime the instance returned should have.</param>
        public void RegisterType(Type fromType, Type targetType, string name, LifetimeManagerType lifetime = LifetimeManagerType.PerResolve, params object[] ctorParameters)
        {

            // Constructor arguments are fixed at registration time through InjectionConstructor;
            // they must match one constructor of targetType.
            if (ctorParameters != null && ctorParameters.Any())
            {
                this.container.RegisterType(fromType, targetType, name, this.GetITypeLifetimeManager(lifetime), new InjectionConstructor(ctorParameters));
                return;
            }

            this.container.RegisterType(fromType, targetType, name, this.GetITypeLifetimeManager(lifetime));
        }


        /// <summary>
        /// Registers a type in the container  with default construtor that will follow the lifetimeManager rules specified.
        /// </summary>
        /// <param name="fromType">The type of the interface being requested.</param>
        /// <param name="toType">The type to instantiate and return that implements the interfaceType.</param>
        /// <param name="lifetime">The lifetime the instance returned should have.</param>
        public void RegisterTypeWithDefaultConstructor(Type fromType, Type targetType, string name, LifetimeManagerType lifetime = LifetimeManagerType.PerResolve)
        {
            // An empty InjectionConstructor makes Unity use the parameterless constructor, even
            // when a greedier one exists.
            this.container.RegisterType(fromType, targetType, name, this.GetITypeLifetimeManager(lifetime), new InjectionConstructor(Array.Empty<object>()));
        }

        /// <summary>
        /// Registers a type in the container that will follow the lifetimeManager rules specified.
        /// </summary>
        /// <param name="interfaceType">The type of the interface being requested.</param>
        /// <param name="implType">The type to instantiate and return that implements the interfaceType.</param>
        /// <param name="lifetime">The lifetime the instance returned should have.</param>
        /// <param name="ctorParameters">Constructor Params.</param>
        public void RegisterType(Type interfaceType, Type implType, LifetimeManagerType lifetime = LifetimeManagerType.PerResolve, params object[] ctorParameters)
        {
            // Without arguments, Unity chooses the constructor itself and resolves its parameters
            // from the container.
            if (ctorParameters != null && ctorParameters.Any())
            {
                this.container.RegisterType(interfaceType, implType, this.GetITypeLifetimeManager(lifetime), new InjectionConstructor(ctorParameters));
                return;
            }

            this.container.RegisterType(interfaceType, implType, this.GetITypeLifetimeManager(lifetime));
        }

        /// <summary>
        /// Registers a type using a factory method. Each time the type is requested, the factory will be called and will return a new instance of the type.
        /// </summary>
        /// <typeparam name="TFrom">The type of the interface being requested.</typeparam>
        /// <param name="factory">The factory method to instantiate the type registered.</param>
        public void RegisterType<TFrom>(Func<IContainerAdapter, object> factory)
        {
            // The factory gets this adapter, not the raw container, so it can resolve through the
            // same abstraction. No lifetime manager is given, so the factory runs on every
            // resolve.
            this.container.RegisterType<TFrom>(new InjectionFactory(cont => factory(this)));
        }

        /// <summary>
        /// Registers a type using a factory method. Each time the type is requested, the factory will be called following the lifetime requirements.
        /// </summary>
        /// <param name="lifetime">The lifetime requirements for the type.</param>
        /// <param name="factory">The factory method to instantiate the type registered.</param>
        public void RegisterType<TFrom>(LifetimeManagerType lifetime, Func<IContainerAdapter, object> factory)
        {
            // Here the factory is called only as often as the chosen lifetime allows; for example,
            // PerApplication calls it once.
            this.container.RegisterType<TFrom>(this.GetITypeLifetimeManager(lifetime), new InjectionFactory(cont => factory(this)));
        }

        /// <summary>
        /// Registers a type in the container that will follow the lifetimeManager rules specified.
        /// </summary>
        /// <typeparam name="TFrom">The type of the interface being requested.</typeparam>
        /// <typeparam name="TTo">The type to instantiate and return that implements the interfaceType.</typeparam>
        /// <param name="lifetime">The lifetime the instance returned should have.</param>
        public void RegisterType<TFrom, TTo>(LifetimeManagerType lifetime = LifetimeManagerType.PerResolve, params object[] ctorParameters)
        {
            this.RegisterType(typeof(TFrom), typeof(TTo), lifetime, ctorParameters);
        }

        /// <summary>
        /// Registers a type in the container that will follow the lifetimeManager rules specified.
        /// </summary>
        /// <typeparam name="TFrom">The type of the interface being requested.</typeparam>
        /// <typeparam name="TTo">The type to instantiate and return that implements the interfaceType.</typeparam>
        public void RegisterType<TFrom, TTo>(params object[] ctorParameters)
        {
            this.RegisterType(typeof(TFrom), typeof(TTo), ctorParameters);
        }

        /// <summary>
        /// Registers an instance of a type to the container given the lifetime requirements specified.
        /// </summary>
        /// <typeparam name="TInstance">The type of instance being registered.</typeparam>
        /// <param name="instance">The instance to resolve.</param>
        /// <param name="lifetime">The lifetime the instance returned should have.</param>
        public void RegisterInstance<TInstance>(TInstance instance, LifetimeManagerType lifetime)
        {
            // Throws NotSupportedException for lifetimes that GetInstanceLifetimeManager does not
            // map.
            this.container.RegisterInstance(instance, this.GetInstanceLifetimeManager(lifetime));
        }

        /// <summary>
        /// Registers a type in the container  with defaultconstructor that will follow the lifetimeManager rules specified.
        /// </summary>
        /// <typeparam name="TFrom">The type of the interface being requested.</typeparam>
        /// <typeparam name="TTo">The type to instantiate and return that implements the interfaceType.</typeparam>
        /// <param name="lifetime">The lifetime the instance returned should have.</param>
        public void RegisterTypeWithDefaultConstructor<TFrom, TTo>(LifetimeManagerType lifetime = LifetimeManagerType.PerResolve) where TTo : TFrom
        {
            // The TTo : TFrom constraint checks the mapping when the code is compiled; the empty
            // InjectionConstructor forces the parameterless constructor.
            this.container.RegisterType<TFrom, TTo>(this.GetITypeLifetimeManager(lifetime), new InjectionConstructor(Array.Empty<object>()));
        }

        /// <summary>
        /// Registers a type using a factory method that will resolve to the same instance every time.
        /// </summary>
        /// <typeparam name="TInstance">The type of the interface being requested.</typeparam>
        /// <param name="factory">The factory method to instantiate the type registered.</param>
        public void RegisterSingleton<TInstance>(Func<IContainerAdapter, object> factory)
        {
            // The factory runs once; every later resolve returns the same object.
            this.container.RegisterSingleton<TInstance>(new InjectionFactory(cont => factory(this)));
        }

        /// <summary>
        /// Returns whether a TFrom has been registered with the container.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public bool IsRegistered<T>()
        {
            return this.container.IsRegistered<T>();
        }

        /// <summary>
        /// Returns whether a type of a given object has been registered with the container.
        /// </summary>
        /// <returns></returns>
        public bool IsRegistered(Type type)
        {
            return this.container.IsRegistered(type);
        }

        /// <summary>
        /// Resolves the type requested and returns an instance following the lifetime requirements for that type.
        /// </summary>
        /// <param name="type">The type to resolve</param>
        /// <returns>An instantiation of that type</returns>
        public object Resolve(Type type)
        {
            return this.container.Resolve(type);
        }

        /// <summary>
        /// Resolves the type requested and returns an instance following the lifetime requirements for that type registration.
        /// </summary>
        /// <typeparam name="T">The type to resolve.</typeparam>
        /// <param name="registeredName">the registration name of the type.</param>
        /// <returns>An instantiation of that type.</returns>
        public T Resolve<T>(string registeredName)
        {
            return this.container.Resolve<T>(registeredName);
        }

        /// <summary>
        /// Resolves the typerequested and returns an instance following the lifetime requirements for that type.
        /// </summary>
        /// <typeparam name="T">The type to resolve.</typeparam>
        /// <returns>An instantiation of that type.</returns>
        public T Resolve<T>()
        {
            return this.container.Resolve<T>();
        }

        /// <summary>
        /// Resolves all instances of a given type requested and returns an IEnumerable of instances of that type.
        /// </summary>
        /// <returns>An instantiation of that type.</returns>
        public IEnumerable<T> ResolveAll<T>()
        {
            return this.container.ResolveAll<T>();
        }

        /// <summary>
        /// Resolves all instances for registered name.
        /// </summary>
        /// <param name="registeredName"></param>
        /// <returns></returns>
        public IEnumerable<object> ResolveAllByName(string registeredName)
        {
            // Resolves every registration whose name matches, whatever its type.
            return UnityExtensions.ResolveAll(this.container, registeredName);
        }
    }
}
