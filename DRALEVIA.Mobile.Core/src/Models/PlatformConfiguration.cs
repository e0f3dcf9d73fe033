/*
 * Holds three platform-specific strings, each null until set.
 */
namespace DRALEVIA.Mobile.Models
{
    public class PlatformConfiguration
    {
        public string Platform { get; set; }
        public string HockeyAppKey { get; set; }
        public string Device { get; set; }
    }
}
