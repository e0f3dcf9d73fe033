/*
 * Finds every public, concrete Profile subclass in the loaded "DRALEVIA." assemblies that is not
 * an open generic. Each one is registered against Profile with application lifetime, which is
 * where the ResolveAll<Profile> call in AutoMapperContainerBuilder finds them. Nested classes fail
 * IsPublic even when declared public, so they are skipped.
 */
using AutoMapper;
using System;
using System.Linq;
using System.Reflection;
using DRALEVIA.Mobile.Core.Unity;

namespace DRALEVIA.Mobile.Core
{
    public class AutoMapperProfileContainerBuilder : IContainerBuilder
    {
        public void RegisterTypes(IContainerAdapter container)
        {
            var baseProfileType = typeof(Profile);

            // Scans only assemblies already loaded whose full name starts with "DRALEVIA."; ones
            // loaded later are not scanned.
            var types = AppDomain.CurrentDomain
                .GetAssemblies()
                .Where(assembly => assembly.FullName.StartsWith("DRALEVIA."))
                .SelectMany(a => a.GetTypes()
                    .Where(type => baseProfileType.IsAssignableFrom(type)
                        && !type.IsAbstract
                        && !type.IsGenericTypeDefinition
                        && type.IsPublic));

            foreach (var type in types)
            {
                // The full type name serves as the registration name, which keeps the profiles
                // from replacing one another under the shared Profile type.
                container.RegisterTypeWithDefaultConstructor(baseProfileType, type, type.FullName, LifetimeManagerType.PerApplication);
            }
        }
    }
}
