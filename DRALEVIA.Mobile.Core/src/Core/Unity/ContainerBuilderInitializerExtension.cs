/*
 * Wraps the Unity container in a UnityContainerAdapter and runs every IContainerBuilder class
 * against that one adapter. It then registers the adapter instance itself, so later code can
 * resolve IContainerAdapter.
 */
using System;
using System.Linq;
using System.Reflection;
using Unity.Extension;
using Unity;

namespace DRALEVIA.Mobile.Core.Unity
{
    /// <summary>
    /// When added to the container, runs every IContainerBuilder class found in loaded "DRALEVIA."
    /// assemblies.
    /// </summary>
    public class ContainerBuilderInitializerExtension : UnityContainerExtension
    {
        protected override void Initialize()
        {
            var container = new UnityContainerAdapter(Container);

            // Builders run in whatever order the assemblies and types are listed, and nothing here
            // sorts them.
            var containerBuilderTypes = AppDomain.CurrentDomain
                .GetAssemblies()
                .Where(assembly => assembly.FullName.StartsWith("DRALEVIA."))
                .SelectMany(a => a.GetTypes()
                    .Where(type => type.IsClass && typeof(IContainerBuilder).IsAssignableFrom(type)));

            foreach (var type in containerBuilderTypes)
            {
                var ctor = type.GetConstructor(Type.EmptyTypes);
                // One builder class without a public parameterless constructor stops
                // initialization, so no later builder runs.
                if (ctor == null)
                {
                    throw new NotSupportedException("Implementations of IContainerBuilder require a parameterless constructor");
                }

                var builder = ctor.Invoke(null) as IContainerBuilder;

                builder?.RegisterTypes(container);
            }

            Container.RegisterInstance<IContainerAdapter>(container);
        }
    }
}
