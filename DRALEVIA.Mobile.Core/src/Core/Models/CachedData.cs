/*
 * Base record for cached content, keyed by ItemId and carrying a language and a revision string.
 */
using System.ComponentModel.DataAnnotations;

namespace DRALEVIA.Mobile.Core.Models
{
    public class CachedData
    {
        [Key]
        public string ItemId { get; set; }

        public string Language { get; set; }

        public string Revision { get; set; }
    }
}
