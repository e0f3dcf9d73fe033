/*
 * Declares a Google Pay availability check and a payment call that takes its amount as a string.
 */
using System.Threading.Tasks;

namespace DRALEVIA.Mobile.Core.Common
{
    public interface IGooglePayService
    {
        Task<bool> IsGooglePayAvailable();
        void ProcessGooglePayPayment(string amount, string contractAccount);
    }
}
