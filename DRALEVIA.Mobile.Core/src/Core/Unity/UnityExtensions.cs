using System.Collections.Generic;
using System.Linq;
using Unity;

namespace DRALEVIA.Mobile.Core.Unity
{
    public static class UnityExtensions
    {
        /// <summary>
        /// Enumeration is lazy, so each object is resolved only when the caller iterates.
        /// </summary>
        public static IEnumerable<object> ResolveAll(this IUnityContainer c, string name)
        {
            // A null name matches the unnamed default registrations.
            var x = from r in c.Registrations
                    where r.Name == name
                    select r;

            foreach (var item in x)
            {
                // Resolving by RegisteredType together with the registration name resolves
                // the matching registration for that type.
                yield return c.Resolve(item.RegisteredType, item.Name);
            }
        }
    }
}
