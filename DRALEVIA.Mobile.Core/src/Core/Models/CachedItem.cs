/*
 * A cached record whose content is held as a string.
 */
namespace DRALEVIA.Mobile.Core.Models
{
    public class CachedItem : CachedData
    {
        public string Content { get; set; }
    }
}
