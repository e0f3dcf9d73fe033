// Stand-in for Prism's PageNavigationRegistry: the page type registered under each navigation name.
using System;
using System.Collections.Generic;

namespace Prism.Navigation
{
    public static class PageNavigationRegistry
    {
        private static readonly Dictionary<string, Type> pageTypes = new Dictionary<string, Type>();

        public static void Register(string name, Type pageType)
        {
            lock (pageTypes)
                pageTypes[name] = pageType;
        }

        internal static Type GetPageType(string name)
        {
            lock (pageTypes)
                return pageTypes.TryGetValue(name, out var pageType) ? pageType : null;
        }
    }
}
