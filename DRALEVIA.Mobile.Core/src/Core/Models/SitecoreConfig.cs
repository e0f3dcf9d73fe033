/*
 * Links a view model name, marked as the key, to a Guid string.
 */
using System.ComponentModel.DataAnnotations;

namespace DRALEVIA.Mobile.Core.Models
{
    public class SitecoreConfig
    {
        [Key]
        public string ViewModelName { get; set; }

        public string Guid { get; set; }
    }
}
