/*
 * Declares asynchronous validity checks for cached items and cached media.
 */
using System.Threading.Tasks;
using DRALEVIA.Mobile.Core.Models;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface ICacheValidator
    {
        Task<bool> IsCacheValid(CachedItem item);
        Task<bool> IsCacheValid(CachedMedia item);
    }
}
