using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Services.Client.Api

{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IPaymentApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>PaymentResult</returns>
        PaymentResult PaymentBankPayment(BankPaymentRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>ApiResponse of PaymentResult</returns>
        ApiResponse<PaymentResult> PaymentBankPaymentWithHttpInfo(BankPaymentRequest request);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="confirmationId"></param>
        /// <returns>string</returns>
        string PaymentCancelSchedulePayment(string confirmationId);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="confirmationId"></param>
        /// <returns>ApiResponse of string</returns>
        ApiResponse<string> PaymentCancelSchedulePaymentWithHttpInfo(string confirmationId);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>PaymentResult</returns>
        PaymentResult PaymentCardPayment(CardPaymentRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>ApiResponse of PaymentResult</returns>
        ApiResponse<PaymentResult> PaymentCardPaymentWithHttpInfo(CardPaymentRequest request);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>MultiPayDetailResult</returns>
        MultiPayDetailResult PaymentGetMultiCAPayDetail(string requestPersonPartnerNumber = null, string requestUsername = null, string requestTenderType = null, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of MultiPayDetailResult</returns>
        ApiResponse<MultiPayDetailResult> PaymentGetMultiCAPayDetailWithHttpInfo(string requestPersonPartnerNumber = null, string requestUsername = null, string requestTenderType = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="contractAccountNumber"></param>
        /// <param name="numPayments"></param>
        /// <returns>List<PaymentData></returns>
        List<PaymentData> PaymentGetPaymentHistory(string contractAccountNumber, int? numPayments);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="contractAccountNumber"></param>
        /// <param name="numPayments"></param>
        /// <returns>ApiResponse of List<PaymentData></returns>
        ApiResponse<List<PaymentData>> PaymentGetPaymentHistoryWithHttpInfo(string contractAccountNumber, int? numPayments);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>MultiPaymentResult</returns>
        MultiPaymentResult PaymentMakeCAPayment(MultiPaymentRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>ApiResponse of MultiPaymentResult</returns>
        ApiResponse<MultiPaymentResult> PaymentMakeCAPaymentWithHttpInfo(MultiPaymentRequest request);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>MultiPaymentResult</returns>
        MultiPaymentResult PaymentMakePaymentAll(MultiPaymentRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>ApiResponse of MultiPaymentResult</returns>
        ApiResponse<MultiPaymentResult> PaymentMakePaymentAllWithHttpInfo(MultiPaymentRequest request);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>MultiPaymentResult</returns>
        MultiPaymentResult PaymentMakeSplitPayment(MultiPaymentRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>ApiResponse of MultiPaymentResult</returns>
        ApiResponse<MultiPaymentResult> PaymentMakeSplitPaymentWithHttpInfo(MultiPaymentRequest request);
        #endregion
        #region Asynchronous Operations
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of PaymentResult</returns>
        System.Threading.Tasks.Task<PaymentResult> PaymentBankPaymentAsync(BankPaymentRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of ApiResponse (PaymentResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<PaymentResult>> PaymentBankPaymentAsyncWithHttpInfo(BankPaymentRequest request);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of WalletPaymentResponse</returns>
        System.Threading.Tasks.Task<WalletPaymentResponse> PaymentWalletPaymentAsync(EnrollmentRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of ApiResponse (WalletPaymentResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<WalletPaymentResponse>> PaymentWalletPaymentAsyncWithHttpInfo(EnrollmentRequest request);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="confirmationId"></param>
        /// <returns>Task of string</returns>
        System.Threading.Tasks.Task<string> PaymentCancelSchedulePaymentAsync(string confirmationId);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="confirmationId"></param>
        /// <returns>Task of ApiResponse (string)</returns>
        System.Threading.Tasks.Task<ApiResponse<string>> PaymentCancelSchedulePaymentAsyncWithHttpInfo(string confirmationId);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of PaymentResult</returns>
        System.Threading.Tasks.Task<PaymentResult> PaymentCardPaymentAsync(CardPaymentRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of ApiResponse (PaymentResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<PaymentResult>> PaymentCardPaymentAsyncWithHttpInfo(CardPaymentRequest request);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of MultiPayDetailResult</returns>
        System.Threading.Tasks.Task<MultiPayDetailResult> PaymentGetMultiCAPayDetailAsync(string requestPersonPartnerNumber = null, string requestUsername = null, string requestTenderType = null, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (MultiPayDetailResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<MultiPayDetailResult>> PaymentGetMultiCAPayDetailAsyncWithHttpInfo(string requestPersonPartnerNumber = null, string requestUsername = null, string requestTenderType = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="contractAccountNumber"></param>
        /// <param name="numPayments"></param>
        /// <returns>Task of List<PaymentData></returns>
        System.Threading.Tasks.Task<List<PaymentData>> PaymentGetPaymentHistoryAsync(string contractAccountNumber, int? numPayments);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="contractAccountNumber"></param>
        /// <param name="numPayments"></param>
        /// <returns>Task of ApiResponse (List<PaymentData>)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<PaymentData>>> PaymentGetPaymentHistoryAsyncWithHttpInfo(string contractAccountNumber, int? numPayments);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of MultiPaymentResult</returns>
        System.Threading.Tasks.Task<MultiPaymentResult> PaymentMakeCAPaymentAsync(MultiPaymentRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of ApiResponse (MultiPaymentResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<MultiPaymentResult>> PaymentMakeCAPaymentAsyncWithHttpInfo(MultiPaymentRequest request);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of MultiPaymentResult</returns>
        System.Threading.Tasks.Task<MultiPaymentResult> PaymentMakePaymentAllAsync(MultiPaymentRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of ApiResponse (MultiPaymentResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<MultiPaymentResult>> PaymentMakePaymentAllAsyncWithHttpInfo(MultiPaymentRequest request);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of MultiPaymentResult</returns>
        System.Threading.Tasks.Task<MultiPaymentResult> PaymentMakeSplitPaymentAsync(MultiPaymentRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of ApiResponse (MultiPaymentResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<MultiPaymentResult>> PaymentMakeSplitPaymentAsyncWithHttpInfo(MultiPaymentRequest request);
        #endregion
    }
}
