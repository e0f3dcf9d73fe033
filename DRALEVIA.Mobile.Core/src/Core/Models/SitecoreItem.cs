/*
 * Implements ISitecoreItem as a JSON-serializable item. The ConcreteConverter attributes tell
 * Newtonsoft.Json which concrete Field types to create for the interface-typed members. The string
 * indexer looks up one field by name in Fields.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Sitecore.MobileSDK.API.Fields;
using Sitecore.MobileSDK.API.Items;
using DRALEVIA.Mobile.Core.Common;

namespace DRALEVIA.Mobile.Core.Models
{
    public class SitecoreItem : ISitecoreItem
    {
        #region Implementation of IBaseItem

        /// <summary>
        /// The match is exact and case-sensitive. It throws if Fields is null or no field matches.
        /// </summary>
        [JsonConverter(typeof(ConcreteConverter<Field>))]
        public IField this[string fieldName] => Fields.First(a => a.Name == fieldName);

        #endregion

        #region Implementation of ISitecoreItem

        /// <summary>
        /// Excluded from JSON, so Source is null after deserialization until code sets it.
        /// </summary>
        [JsonIgnore]
        public IItemSource Source { get; set; }

        public string DisplayName { get; set; }

        public bool HasChildren { get; set; }

        public string Id { get; set; }

        public string Path { get; set; }

        public string TemplateId { get; set; }

        /// <summary>
        /// Stored on its own and not kept in step with the number of entries in Fields.
        /// </summary>
        public int FieldsCount { get; set; }

        [JsonConverter(typeof(ConcreteConverter<IEnumerable<Field>>))]
        public IEnumerable<IField> Fields { get; set; }

        #endregion
    }
}
