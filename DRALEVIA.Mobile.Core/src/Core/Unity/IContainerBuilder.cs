/*
 * Declares one step that adds registrations to a given IContainerAdapter.
 */
namespace DRALEVIA.Mobile.Core.Unity
{
    public interface IContainerBuilder
    {
        void RegisterTypes(IContainerAdapter container);
    }
}
