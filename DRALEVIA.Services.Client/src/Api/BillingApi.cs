using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using RestSharp.Portable;

namespace DRALEVIA.Services.Client.Api
{
	/// <summary>
	/// Client for the Billing endpoints (./api/Billing/..., see ApiClient.CallApiAsync&lt;T&gt;).
	/// </summary>
	public class BillingApi : ApiAccessor, IBillingApi
	{
		public BillingApi()
			: this((Configuration)null)
		{
		}

		public BillingApi(string basePath)
			: base(basePath)
		{
		}

		public BillingApi(Configuration configuration)
			: base(configuration)
		{
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<BillingHistory> BillingGetBillHistoryAsync(string contractAccountNumber, int? numInvoices)
		{
			ApiResponse<BillingHistory> localVarResponse = await BillingGetBillHistoryAsyncWithHttpInfo(contractAccountNumber, numInvoices);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<BillingHistory>> BillingGetBillHistoryAsyncWithHttpInfo(string contractAccountNumber, int? numInvoices)
		{
			// verify the required parameter 'contractAccountNumber' is set
			if (contractAccountNumber == null)
				throw new ApiException(400, "Missing required parameter 'contractAccountNumber' when calling BillingApi->BillingGetBillHistory");
			// verify the required parameter 'numInvoices' is set
			if (numInvoices == null)
				throw new ApiException(400, "Missing required parameter 'numInvoices' when calling BillingApi->BillingGetBillHistory");

			return await this.Configuration.ApiClient.CallApiAsync<BillingHistory>(this, "BillingGetBillHistory", Method.GET, "./api/Billing/GetBillHistory",
				null, new Dictionary<String, Object> { { "contractAccountNumber", contractAccountNumber }, { "numInvoices", numInvoices } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<GetBillPayCombinedResult> BillingGetBillPayCombinedAsync(string businessPartnerNumber, string contractAccountNumber)
		{
			ApiResponse<GetBillPayCombinedResult> localVarResponse = await BillingGetBillPayCombinedAsyncWithHttpInfo(businessPartnerNumber, contractAccountNumber);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<GetBillPayCombinedResult>> BillingGetBillPayCombinedAsyncWithHttpInfo(string businessPartnerNumber, string contractAccountNumber)
		{
			// verify the required parameter 'businessPartnerNumber' is set
			if (businessPartnerNumber == null)
				throw new ApiException(400, "Missing required parameter 'businessPartnerNumber' when calling BillingApi->BillingGetBillPayCombined");
			// verify the required parameter 'contractAccountNumber' is set
			if (contractAccountNumber == null)
				throw new ApiException(400, "Missing required parameter 'contractAccountNumber' when calling BillingApi->BillingGetBillPayCombined");

			return await this.Configuration.ApiClient.CallApiAsync<GetBillPayCombinedResult>(this, "BillingGetBillPayCombined", Method.GET, "./api/Billing/GetBillPayCombined",
				null, new Dictionary<String, Object> { { "businessPartnerNumber", businessPartnerNumber }, { "contractAccountNumber", contractAccountNumber } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<List<BillingTypeInformation>> BillingGetBillingTypeAsync(string businessPartnerNumber)
		{
			ApiResponse<List<BillingTypeInformation>> localVarResponse = await BillingGetBillingTypeAsyncWithHttpInfo(businessPartnerNumber);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<List<BillingTypeInformation>>> BillingGetBillingTypeAsyncWithHttpInfo(string businessPartnerNumber)
		{
			// verify the required parameter 'businessPartnerNumber' is set
			if (businessPartnerNumber == null)
				throw new ApiException(400, "Missing required parameter 'businessPartnerNumber' when calling BillingApi->BillingGetBillingType");

			return await this.Configuration.ApiClient.CallApiAsync<List<BillingTypeInformation>>(this, "BillingGetBillingType", Method.GET, "./api/Billing/GetBillingType",
				null, new Dictionary<String, Object> { { "businessPartnerNumber", businessPartnerNumber } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<Stream> BillingGetCommunicationMessageAsync(string archiveId, string arcDocId)
		{
			ApiResponse<Stream> localVarResponse = await BillingGetCommunicationMessageAsyncWithHttpInfo(archiveId, arcDocId);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<Stream>> BillingGetCommunicationMessageAsyncWithHttpInfo(string archiveId, string arcDocId)
		{
			// verify the required parameter 'archiveId' is set
			if (archiveId == null)
				throw new ApiException(400, "Missing required parameter 'archiveId' when calling BillingApi->BillingGetCommunicationMessage");
			// verify the required parameter 'arcDocId' is set
			if (arcDocId == null)
				throw new ApiException(400, "Missing required parameter 'arcDocId' when calling BillingApi->BillingGetCommunicationMessage");

			return await this.Configuration.ApiClient.CallApiAsync<Stream>(this, "BillingGetCommunicationMessage", Method.GET, "./api/Billing/GetCommunicationMessage",
				null, new Dictionary<String, Object> { { "archiveId", archiveId }, { "arcDocId", arcDocId } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<Stream> BillingGetCurrentBillAsync(string contractAccountNumber, string documentId)
		{
			ApiResponse<Stream> localVarResponse = await BillingGetCurrentBillAsyncWithHttpInfo(contractAccountNumber, documentId);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<Stream>> BillingGetCurrentBillAsyncWithHttpInfo(string contractAccountNumber, string documentId)
		{
			// verify the required parameter 'contractAccountNumber' is set
			if (contractAccountNumber == null)
				throw new ApiException(400, "Missing required parameter 'contractAccountNumber' when calling BillingApi->BillingGetCurrentBill");
			// verify the required parameter 'documentId' is set
			if (documentId == null)
				throw new ApiException(400, "Missing required parameter 'documentId' when calling BillingApi->BillingGetCurrentBill");

			return await this.Configuration.ApiClient.CallApiAsync<Stream>(this, "BillingGetCurrentBill", Method.GET, "./api/Billing/GetCurrentBill",
				null, new Dictionary<String, Object> { { "contractAccountNumber", contractAccountNumber }, { "documentId", documentId } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<HttpStatusResult> BillingSetPaperLessBillingAsync(AddPaperlessBillingRequest request)
		{
			ApiResponse<HttpStatusResult> localVarResponse = await BillingSetPaperLessBillingAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<HttpStatusResult>> BillingSetPaperLessBillingAsyncWithHttpInfo(AddPaperlessBillingRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling BillingApi->BillingSetPaperLessBilling");

			return await this.Configuration.ApiClient.CallApiAsync<HttpStatusResult>(this, "BillingSetPaperLessBilling", Method.POST, "./api/Billing/SetPaperLessBilling",
				null, null, request).ConfigureAwait(false);
		}
	}
}
