/*
 * A cached record holding raw media bytes and their media type.
 */
using System.ComponentModel.DataAnnotations;

namespace DRALEVIA.Mobile.Core.Models
{
    public class CachedMedia : CachedData
    {
        [MaxLength(123456789)]
        public byte[] MediaData { get; set; }

        public string MediaType { get; set; }
    }
}
