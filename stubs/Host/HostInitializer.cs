// Stand-in for DRALEVIA.Mobile.Droid's AndroidInitializer: the host's platform initializer for the app's container.
using Prism;
using Prism.Ioc;

namespace DRALEVIA.Mobile.Host
{
    public class HostInitializer : IPlatformInitializer
    {
        /// <summary>
        /// Like the phone's, it registers nothing: the shared registrations apply unchanged.
        /// </summary>
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }
    }
}
