using System;
using System.Text.RegularExpressions;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Services.Client.Models;
using Newtonsoft.Json;

namespace DRALEVIA.Mobile.Common.Extensions
{
    public static class ContentItemExtensions
    {
        /// <summary>
        /// A media field holds a tag such as &lt;image mediaid="{GUID}" /&gt;.
        /// </summary>
        private static readonly Regex MediaIdPattern = new Regex("mediaid=\"([^\"]+)\"", RegexOptions.IgnoreCase);

        /// <summary>
        /// The mediaid of the field, braces kept, e.g. "{0A1B...}"; null when the field is missing
        /// or holds no media tag.
        /// </summary>
        public static string GetItemIdFromMediaField(this ContentItem item, string fieldName)
        {
            if (item?.Fields == null || fieldName == null || !item.Fields.TryGetValue(fieldName, out var value) || value == null)
            {
                return null;
            }

            var match = MediaIdPattern.Match(value);
            return match.Success ? match.Groups[1].Value : null;
        }

        /// <summary>
        /// The media library path of the field's image, e.g. "~/media/0a1b....ashx" (prefix
        /// "~/media/" unless one is given), or defaultUrl when the field holds no media id.
        /// </summary>
        public static string GetImageUrlFromMediaField(this ContentItem item, string fieldName, string mediaPrefix, string defaultUrl)
        {
            var mediaId = item.GetItemIdFromMediaField(fieldName);
            if (!Guid.TryParse(mediaId, out var guid))
            {
                return defaultUrl;
            }

            return $"{mediaPrefix ?? "~/media/"}{guid:N}.{Settings.SitecoreDefaultMediaResourceExtension}";
        }

        /// <summary>
        /// The cache row for the item: its JSON as content and its __Revision field as revision.
        /// </summary>
        public static CachedItem ToCachedItem(this ContentItem item, string language)
        {
            string revision = null;
            item.Fields?.TryGetValue("__Revision", out revision);

            return new CachedItem
            {
                ItemId = item.Id,
                Content = JsonConvert.SerializeObject(item),
                Revision = revision,
                Language = language
            };
        }
    }
}
