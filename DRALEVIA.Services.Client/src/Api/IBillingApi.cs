using System.Collections.Generic;
using System.IO;

using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Services.Client.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IBillingApi : IApiAccessor
    {
        /// <summary>
        /// Get the bill history of a contract account.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="contractAccountNumber"></param>
        /// <param name="numInvoices"></param>
        /// <returns>Task of BillingHistory</returns>
        System.Threading.Tasks.Task<BillingHistory> BillingGetBillHistoryAsync(string contractAccountNumber, int? numInvoices);

        /// <summary>
        /// Get the bill history of a contract account.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="contractAccountNumber"></param>
        /// <param name="numInvoices"></param>
        /// <returns>Task of ApiResponse (BillingHistory)</returns>
        System.Threading.Tasks.Task<ApiResponse<BillingHistory>> BillingGetBillHistoryAsyncWithHttpInfo(string contractAccountNumber, int? numInvoices);
        /// <summary>
        /// Get bill, payment and disconnect data of a contract account in one call.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="businessPartnerNumber"></param>
        /// <param name="contractAccountNumber"></param>
        /// <returns>Task of GetBillPayCombinedResult</returns>
        System.Threading.Tasks.Task<GetBillPayCombinedResult> BillingGetBillPayCombinedAsync(string businessPartnerNumber, string contractAccountNumber);

        /// <summary>
        /// Get bill, payment and disconnect data of a contract account in one call.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="businessPartnerNumber"></param>
        /// <param name="contractAccountNumber"></param>
        /// <returns>Task of ApiResponse (GetBillPayCombinedResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<GetBillPayCombinedResult>> BillingGetBillPayCombinedAsyncWithHttpInfo(string businessPartnerNumber, string contractAccountNumber);
        /// <summary>
        /// Get the billing type (paper or paperless) of the accounts of a business partner.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="businessPartnerNumber"></param>
        /// <returns>Task of List&lt;BillingTypeInformation&gt;</returns>
        System.Threading.Tasks.Task<List<BillingTypeInformation>> BillingGetBillingTypeAsync(string businessPartnerNumber);

        /// <summary>
        /// Get the billing type (paper or paperless) of the accounts of a business partner.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="businessPartnerNumber"></param>
        /// <returns>Task of ApiResponse (List&lt;BillingTypeInformation&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<BillingTypeInformation>>> BillingGetBillingTypeAsyncWithHttpInfo(string businessPartnerNumber);
        /// <summary>
        /// Get the document of a communication message.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archiveId"></param>
        /// <param name="arcDocId"></param>
        /// <returns>Task of Stream</returns>
        System.Threading.Tasks.Task<Stream> BillingGetCommunicationMessageAsync(string archiveId, string arcDocId);

        /// <summary>
        /// Get the document of a communication message.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="archiveId"></param>
        /// <param name="arcDocId"></param>
        /// <returns>Task of ApiResponse (Stream)</returns>
        System.Threading.Tasks.Task<ApiResponse<Stream>> BillingGetCommunicationMessageAsyncWithHttpInfo(string archiveId, string arcDocId);
        /// <summary>
        /// Get the document of a bill.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="contractAccountNumber"></param>
        /// <param name="documentId"></param>
        /// <returns>Task of Stream</returns>
        System.Threading.Tasks.Task<Stream> BillingGetCurrentBillAsync(string contractAccountNumber, string documentId);

        /// <summary>
        /// Get the document of a bill.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="contractAccountNumber"></param>
        /// <param name="documentId"></param>
        /// <returns>Task of ApiResponse (Stream)</returns>
        System.Threading.Tasks.Task<ApiResponse<Stream>> BillingGetCurrentBillAsyncWithHttpInfo(string contractAccountNumber, string documentId);
        /// <summary>
        /// Turn paperless billing on or off.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> BillingSetPaperLessBillingAsync(AddPaperlessBillingRequest request);

        /// <summary>
        /// Turn paperless billing on or off.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<HttpStatusResult>> BillingSetPaperLessBillingAsyncWithHttpInfo(AddPaperlessBillingRequest request);
    }
}
