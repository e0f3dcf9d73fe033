/*
 * A settable name and raw value pair implementing the Sitecore IField interface.
 */
using Sitecore.MobileSDK.API.Fields;

namespace DRALEVIA.Mobile.Core.Models
{
    public class Field : IField
    {
        public string Name { get; set; }

        public string RawValue { get; set; }
    }
}
