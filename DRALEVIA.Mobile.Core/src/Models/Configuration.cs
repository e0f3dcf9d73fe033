/*
 * Pairs the platform and app settings; both stay null until assigned.
 */
namespace DRALEVIA.Mobile.Models
{
    public class Configuration
    {
        public PlatformConfiguration PlatformConfiguration { get; set; }
        public AppConfiguration AppConfiguration { get; set; }
    }
}
