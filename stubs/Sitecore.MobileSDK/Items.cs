// Stand-in for the Sitecore Mobile SDK (not served here): the item, field and response types the
// app reads. An item is read from one JSON object of the content service; every property of that
// object is one of the item's fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Sitecore.MobileSDK.API.Fields;

namespace Sitecore.MobileSDK.API.Fields
{
    public interface IField
    {
        string Name { get; }

        string RawValue { get; }
    }
}

namespace Sitecore.MobileSDK.API.Items
{
    public interface IItemSource
    {
        string Database { get; }

        string Language { get; }

        int? VersionNumber { get; }

        IItemSource ShallowCopy();
    }

    public interface ISitecoreItem
    {
        IField this[string caseInsensitiveFieldName] { get; }

        IItemSource Source { get; }

        string DisplayName { get; }

        bool HasChildren { get; }

        string Id { get; }

        string Path { get; }

        string TemplateId { get; }

        int FieldsCount { get; }

        IEnumerable<IField> Fields { get; }
    }

    public class ScItemsResponse : IEnumerable<ISitecoreItem>
    {
        private readonly List<ISitecoreItem> items;

        internal ScItemsResponse(List<ISitecoreItem> items)
        {
            this.items = items;
        }

        // The body is one item object or an array of them.
        internal static ScItemsResponse Parse(string json, string database, string language)
        {
            var token = JToken.Parse(json);
            var objects = token is JArray array ? array.OfType<JObject>() : new[] { (JObject)token };
            return new ScItemsResponse(objects.Select(o => (ISitecoreItem)new ScItem(o, database, language)).ToList());
        }

        public IEnumerator<ISitecoreItem> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal class ScField : IField
    {
        public string Name { get; set; }

        public string RawValue { get; set; }
    }

    internal class ScItemSource : IItemSource
    {
        public string Database { get; set; }

        public string Language { get; set; }

        public int? VersionNumber { get; set; }

        public IItemSource ShallowCopy() => (IItemSource)MemberwiseClone();
    }

    internal class ScItem : ISitecoreItem
    {
        internal ScItem(JObject json, string database, string language)
        {
            Fields = json.Properties()
                .Select(p => (IField)new ScField { Name = p.Name, RawValue = p.Value.Type == JTokenType.Null ? null : p.Value.Type == JTokenType.String ? (string)p.Value : p.Value.ToString(Newtonsoft.Json.Formatting.None) })
                .ToList();
            Id = this["ItemID"]?.RawValue;
            Path = this["ItemPath"]?.RawValue;
            TemplateId = this["TemplateID"]?.RawValue;
            DisplayName = this["DisplayName"]?.RawValue ?? this["ItemName"]?.RawValue;
            HasChildren = bool.TryParse(this["HasChildren"]?.RawValue, out var hasChildren) && hasChildren;
            Source = new ScItemSource
            {
                Database = this["Database"]?.RawValue ?? database,
                Language = this["ItemLanguage"]?.RawValue ?? language,
                VersionNumber = int.TryParse(this["ItemVersion"]?.RawValue, out var version) ? version : (int?)null
            };
        }

        public IField this[string caseInsensitiveFieldName] =>
            Fields.FirstOrDefault(f => string.Equals(f.Name, caseInsensitiveFieldName, StringComparison.OrdinalIgnoreCase));

        public IItemSource Source { get; }

        public string DisplayName { get; }

        public bool HasChildren { get; }

        public string Id { get; }

        public string Path { get; }

        public string TemplateId { get; }

        public int FieldsCount => Fields.Count();

        // Serialized as one object of field name to raw value, the form the app's cache reads back.
        [Newtonsoft.Json.JsonIgnore]
        public IEnumerable<IField> Fields { get; }

        [Newtonsoft.Json.JsonProperty("Fields")]
        private Dictionary<string, string> FieldValues => Fields.GroupBy(f => f.Name).ToDictionary(g => g.Key, g => g.First().RawValue);
    }
}
