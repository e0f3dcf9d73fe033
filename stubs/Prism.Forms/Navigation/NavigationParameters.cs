// Stand-in for Prism's navigation parameters: keyed values given to the pages navigated to, from the code and from the URI's query.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Prism.Navigation
{
    /// <summary>
    /// Only Add and TryGetValue are declared here, unlike Prism's interface, which also has
    /// ContainsKey, Count, Keys, GetValue, GetValues and an indexer.
    /// </summary>
    public interface INavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
        void Add(string key, object value);

        /// <summary>The value under key as T; a text value (from a URI query) is converted to T.</summary>
        bool TryGetValue<T>(string key, out T value);
    }

    public class NavigationParameters : INavigationParameters
    {
        private readonly List<KeyValuePair<string, object>> entries = new List<KeyValuePair<string, object>>();

        public void Add(string key, object value)
        {
            entries.Add(new KeyValuePair<string, object>(key, value));
        }

        public bool TryGetValue<T>(string key, out T value)
        {
            value = default(T);
            foreach (var entry in entries)
            {
                if (!string.Equals(entry.Key, key, StringComparison.Ordinal))
                    continue;

                switch (entry.Value)
                {
                    case null:
                        return true;
                    case T typed:
                        value = typed;
                        return true;
                    case IConvertible text:
                        var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                        try
                        {
                            value = (T)(type.IsEnum ? Enum.Parse(type, text.ToString(CultureInfo.InvariantCulture), true) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture));
                            return true;
                        }
                        catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is ArgumentException || ex is OverflowException)
                        {
                            return false;
                        }
                    default:
                        return false;
                }
            }
            return false;
        }

        /// <summary>Adds the pairs of a URI query ("a=b&amp;c=d").</summary>
        internal void AddQuery(string query)
        {
            foreach (var pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var equals = pair.IndexOf('=');
                var key = equals < 0 ? pair : pair.Substring(0, equals);
                var text = equals < 0 ? string.Empty : pair.Substring(equals + 1);
                Add(Uri.UnescapeDataString(key), Uri.UnescapeDataString(text));
            }
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
