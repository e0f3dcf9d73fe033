using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Models
{
    /// <summary>
    /// The content of one screen, as loaded by SitecoreService.
    /// </summary>
    public class PageData
    {
        public ContentItem CurrentItem { get; set; }
    }
}
