// Stand-in for Prism's container abstractions (Prism.Ioc): registration and resolution over the app's Unity container.
using System;

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
    }

    public interface IContainerProvider
    {
        object Resolve(Type type);
    }

    public static class PrismIocExtensions
    {
        public static T Resolve<T>(this IContainerProvider provider)
        {
            return (T)provider.Resolve(typeof(T));
        }

        /// <summary>The Unity container behind the registry.</summary>
        public static global::Unity.IUnityContainer GetContainer(this IContainerRegistry containerRegistry)
        {
            return ((Prism.Unity.UnityContainerExtension)containerRegistry).Instance;
        }
    }
}
