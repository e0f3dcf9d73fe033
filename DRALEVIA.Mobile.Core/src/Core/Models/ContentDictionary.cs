/*
 * Wraps a ContentItem and gives string-keyed access to its Fields map. The indexer and GetValue
 * turn a missing entry, or one that fails HasValue, into an empty string, while TryGetValue and
 * GetValueOrDefault pass stored values through unchanged. Reads and writes go to the item's own
 * Fields, so a value set through the indexer shows up in the wrapped item.
 */
using DRALEVIA.Mobile.Common;
using DRALEVIA.Services.Client.Models;
using System.Collections.Generic;
using System.Collections;

namespace DRALEVIA.Mobile.Core.Models
{
    public class ContentDictionary
    {
        private readonly ContentItem contentItem;

        private readonly IDictionary<string, string> innerDictionary;

        private readonly string itemGuid = string.Empty;

        /// <summary>
        /// The item must be non-null, because its Id and Fields are read at once.
        /// </summary>
        public ContentDictionary(ContentItem item)
        {
            this.contentItem = item;
            this.itemGuid = item.Id;
            this.innerDictionary = item.Fields;
        }

        public ContentItem InnerItem => this.contentItem;

        public bool ContainsKey(string key)
        {
            return this.contentItem.Fields.ContainsKey(key);
        }

        public string ItemId => this.itemGuid;

        public IDictionary<string, string> ToDictionary()
        {
            return this.contentItem.Fields;
        }

        public string GetValue(string key)
        {
            string val;
            // Unlike the indexer, this returns an empty string when the item or its Fields is null
            // instead of throwing.
            if (this.contentItem?.Fields != null && this.contentItem.Fields.TryGetValue(key, out val) && val.HasValue())
            {
                return val;
            }

            return string.Empty;
        }

        /// <summary>
        /// A key that is present with an empty value returns that empty value rather than the
        /// fallback, because TryGetValue only checks that the key exists.
        /// </summary>
        public string GetValueOrDefault(string key, string fallbackValue)
        {
            if (this.TryGetValue(key, out string val))
            {
                return val;
            }

            return fallbackValue;
        }

        public bool TryGetValue(string key, out string value)
        {
            return this.contentItem.Fields.TryGetValue(key, out value);
        }

        public string this[string key]
        {
            get
            {
                string val;
                if (this.contentItem.Fields.TryGetValue(key, out val) && val.HasValue())
                {
                    return val;
                }

                return string.Empty;
            }
            set
            {
                this.contentItem.Fields[key] = value;
            }
        }
    }
}
