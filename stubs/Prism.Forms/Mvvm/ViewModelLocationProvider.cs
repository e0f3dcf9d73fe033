// Stand-in for Prism's ViewModelLocationProvider: finds and creates the view model of a view (registered pairs first, else the naming convention).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prism.Mvvm
{
    public static class ViewModelLocationProvider
    {
        private static readonly Dictionary<string, Func<object>> factories = new Dictionary<string, Func<object>>();
        private static readonly Dictionary<string, Type> typeMap = new Dictionary<string, Type>();
        private static Func<object, Type, object> defaultViewModelFactory = (view, type) => Activator.CreateInstance(type);

        public static void Register(string viewTypeName, Type viewModelType)
        {
            lock (typeMap)
                typeMap[viewTypeName] = viewModelType;
        }

        public static void Register(string viewTypeName, Func<object> factory)
        {
            lock (factories)
                factories[viewTypeName] = factory;
        }

        public static void Register<T>(Func<object> factory)
        {
            Register(typeof(T).ToString(), factory);
        }

        /// <summary>Creates view models of registered or conventional types (the application sets it to its container).</summary>
        internal static void SetDefaultViewModelFactory(Func<object, Type, object> factory)
        {
            defaultViewModelFactory = factory;
        }

        /// <summary>Creates the view's view model and hands it to setDataContext; a view without one is left as it is.</summary>
        internal static void AutoWireViewModelChanged(object view, Action<object, object> setDataContext)
        {
            var key = view.GetType().ToString();
            Func<object> factory;
            lock (factories)
                factories.TryGetValue(key, out factory);
            if (factory != null)
            {
                setDataContext(view, factory());
                return;
            }

            Type viewModelType;
            lock (typeMap)
                typeMap.TryGetValue(key, out viewModelType);
            viewModelType = viewModelType ?? ConventionalViewModelType(view.GetType());
            if (viewModelType != null)
                setDataContext(view, defaultViewModelFactory(view, viewModelType));
        }

        /// <summary>
        /// Ns.Views.LoginPage (or Ns.Controls.XView) -> Ns.ViewModels.LoginViewModel (XViewModel),
        /// looked up in the loaded assemblies.
        /// </summary>
        private static Type ConventionalViewModelType(Type viewType)
        {
            var ns = viewType.Namespace;
            var dot = ns?.LastIndexOf('.') ?? -1;
            if (dot < 0)
                return null;

            var name = viewType.Name;
            foreach (var suffix in new[] { "Page", "View" })
            {
                if (name.EndsWith(suffix, StringComparison.Ordinal))
                {
                    name = name.Substring(0, name.Length - suffix.Length);
                    break;
                }
            }

            var fullName = ns.Substring(0, dot) + ".ViewModels." + name + "ViewModel";
            return AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(fullName, false))
                .FirstOrDefault(t => t != null);
        }
    }
}
