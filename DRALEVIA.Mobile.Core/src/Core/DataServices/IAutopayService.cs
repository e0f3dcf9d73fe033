/*
 * Declares autopay operations: reading eSaver details and stored recurring payments, completing
 * enrollment with a chosen payment method, cancelling a card profile by id, reading the pending
 * balance and listing payment methods.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface IAutopayService
    {
        Task<ServiceResult<List<ESaverDetails>>> GeteSaverResult();

        Task<ServiceResult<StoredPaymentMethodInformation>> GetRecurringPayments();

        /// <summary>
        /// Takes the pending balance along with a flag that says whether a one-time payment is
        /// required at enrollment.
        /// </summary>
        Task<ServiceResult<HttpStatusResult>> CompleteAutoPayEnrollment(PaymentMethodModel selectedPaymentMethod, bool oneTimePaymentRequired, decimal pendingBalanceAmount);

        Task<ServiceResult<HttpStatusResult>> CancelRecurringPaymentCardMethod(string profileId);

        Task<decimal> GetPendingBalance();

        /// <summary>
        /// avoidBankAccounts defaults to false.
        /// </summary>
        Task<List<PaymentMethodModel>> GetPaymentMethods(bool avoidBankAccounts = false);
    }
}
