/*
 * Plugs into Prism's platform setup but registers no Android-specific types.
 */
using Prism;
using Prism.Ioc;

namespace DRALEVIA.Mobile.Droid
{
    public class AndroidInitializer : IPlatformInitializer
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }
    }
}
