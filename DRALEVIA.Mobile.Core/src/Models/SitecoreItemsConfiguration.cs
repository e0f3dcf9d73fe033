/*
 * Wraps a concurrent string-to-string map that the constructor creates empty. Contains returns
 * false rather than throwing if the map has been set to null.
 */
using System.Collections.Concurrent;

namespace DRALEVIA.Mobile.Models
{
    public class SitecoreItemsConfiguration
    {
        public SitecoreItemsConfiguration()
        {
            SitecoreItems = new ConcurrentDictionary<string, string>();
        }

        public bool Contains(string key)
        {
            return SitecoreItems != null && SitecoreItems.ContainsKey(key);
        }
        public ConcurrentDictionary<string, string> SitecoreItems { get; set; }
    }
}
