/*
 * Names container lifetimes, where Singleton and Transient share the values of PerApplication and
 * PerResolve.
 */
namespace DRALEVIA.Mobile.Core.Unity
{
    public enum LifetimeManagerType
    {
        PerResolve,
        PerHierarchicalParent,
        PerThread,
        PerApplication,
        Singleton = PerApplication,
        Transient = PerResolve
    }
}
