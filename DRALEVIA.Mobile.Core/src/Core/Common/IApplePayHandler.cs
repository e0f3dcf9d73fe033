/*
 * Declares Apple Pay calls: authorizing an amount for a contract account, and reporting whether
 * the device is active and whether Apple Pay is authorized.
 */
using System.Threading.Tasks;

namespace DRALEVIA.Mobile.Core.Common
{
    public interface IApplePayHandler
    {
        Task<bool> AuthorizePayment(decimal amount, string contractAccount);

        (bool isActiveDevice, bool apPayAuthorized) ApplePayStatus();
    }
}
