/*
 * Implements the Sitecore IItemSource interface for database, language, version number and shallow
 * copy.
 */
using System;
using Sitecore.MobileSDK.API.Items;

namespace DRALEVIA.Mobile.Core.Models
{
    public class ItemSource : IItemSource
    {
        public string Database => throw new NotImplementedException();

        public string Language => throw new NotImplementedException();

        public int? VersionNumber => throw new NotImplementedException();

        public IItemSource ShallowCopy()
        {
            throw new NotImplementedException();
        }
    }
}
