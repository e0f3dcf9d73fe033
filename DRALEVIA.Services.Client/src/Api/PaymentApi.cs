using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using RestSharp.Portable;

namespace DRALEVIA.Services.Client.Api
{
	/// <summary>
	/// Client for the Payment endpoints (./api/Payment/..., see ApiClient.CallApiAsync&lt;T&gt;).
	/// </summary>
	public class PaymentApi : ApiAccessor, IPaymentApi
	{
		public PaymentApi()
			: this((Configuration)null)
		{
		}

		public PaymentApi(string basePath)
			: base(basePath)
		{
		}

		public PaymentApi(Configuration configuration)
			: base(configuration)
		{
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public PaymentResult PaymentBankPayment(BankPaymentRequest request)
		{
			return PaymentBankPaymentAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<PaymentResult> PaymentBankPaymentWithHttpInfo(BankPaymentRequest request)
		{
			return PaymentBankPaymentAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public string PaymentCancelSchedulePayment(string confirmationId)
		{
			return PaymentCancelSchedulePaymentAsyncWithHttpInfo(confirmationId).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<string> PaymentCancelSchedulePaymentWithHttpInfo(string confirmationId)
		{
			return PaymentCancelSchedulePaymentAsyncWithHttpInfo(confirmationId).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public PaymentResult PaymentCardPayment(CardPaymentRequest request)
		{
			return PaymentCardPaymentAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<PaymentResult> PaymentCardPaymentWithHttpInfo(CardPaymentRequest request)
		{
			return PaymentCardPaymentAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public MultiPayDetailResult PaymentGetMultiCAPayDetail(string requestPersonPartnerNumber = null, string requestUsername = null, string requestTenderType = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			return PaymentGetMultiCAPayDetailAsyncWithHttpInfo(requestPersonPartnerNumber, requestUsername, requestTenderType, requestLanguagePreference, requestChannel).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<MultiPayDetailResult> PaymentGetMultiCAPayDetailWithHttpInfo(string requestPersonPartnerNumber = null, string requestUsername = null, string requestTenderType = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			return PaymentGetMultiCAPayDetailAsyncWithHttpInfo(requestPersonPartnerNumber, requestUsername, requestTenderType, requestLanguagePreference, requestChannel).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public List<PaymentData> PaymentGetPaymentHistory(string contractAccountNumber, int? numPayments)
		{
			return PaymentGetPaymentHistoryAsyncWithHttpInfo(contractAccountNumber, numPayments).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<List<PaymentData>> PaymentGetPaymentHistoryWithHttpInfo(string contractAccountNumber, int? numPayments)
		{
			return PaymentGetPaymentHistoryAsyncWithHttpInfo(contractAccountNumber, numPayments).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public MultiPaymentResult PaymentMakeCAPayment(MultiPaymentRequest request)
		{
			return PaymentMakeCAPaymentAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<MultiPaymentResult> PaymentMakeCAPaymentWithHttpInfo(MultiPaymentRequest request)
		{
			return PaymentMakeCAPaymentAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public MultiPaymentResult PaymentMakePaymentAll(MultiPaymentRequest request)
		{
			return PaymentMakePaymentAllAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<MultiPaymentResult> PaymentMakePaymentAllWithHttpInfo(MultiPaymentRequest request)
		{
			return PaymentMakePaymentAllAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public MultiPaymentResult PaymentMakeSplitPayment(MultiPaymentRequest request)
		{
			return PaymentMakeSplitPaymentAsyncWithHttpInfo(request).GetAwaiter().GetResult().Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public ApiResponse<MultiPaymentResult> PaymentMakeSplitPaymentWithHttpInfo(MultiPaymentRequest request)
		{
			return PaymentMakeSplitPaymentAsyncWithHttpInfo(request).GetAwaiter().GetResult();
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<PaymentResult> PaymentBankPaymentAsync(BankPaymentRequest request)
		{
			ApiResponse<PaymentResult> localVarResponse = await PaymentBankPaymentAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<PaymentResult>> PaymentBankPaymentAsyncWithHttpInfo(BankPaymentRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling PaymentApi->PaymentBankPayment");

			return await this.Configuration.ApiClient.CallApiAsync<PaymentResult>(this, "PaymentBankPayment", Method.POST, "./api/Payment/BankPayment",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<WalletPaymentResponse> PaymentWalletPaymentAsync(EnrollmentRequest request)
		{
			ApiResponse<WalletPaymentResponse> localVarResponse = await PaymentWalletPaymentAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<WalletPaymentResponse>> PaymentWalletPaymentAsyncWithHttpInfo(EnrollmentRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling PaymentApi->PaymentWalletPayment");

			return await this.Configuration.ApiClient.CallApiAsync<WalletPaymentResponse>(this, "PaymentWalletPayment", Method.POST, "./api/Payment/WalletPayment",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<string> PaymentCancelSchedulePaymentAsync(string confirmationId)
		{
			ApiResponse<string> localVarResponse = await PaymentCancelSchedulePaymentAsyncWithHttpInfo(confirmationId);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<string>> PaymentCancelSchedulePaymentAsyncWithHttpInfo(string confirmationId)
		{
			// verify the required parameter 'confirmationId' is set
			if (confirmationId == null)
				throw new ApiException(400, "Missing required parameter 'confirmationId' when calling PaymentApi->PaymentCancelSchedulePayment");

			return await this.Configuration.ApiClient.CallApiAsync<string>(this, "PaymentCancelSchedulePayment", Method.GET, "./api/Payment/CancelSchedulePayment",
				null, new Dictionary<String, Object> { { "confirmationId", confirmationId } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<PaymentResult> PaymentCardPaymentAsync(CardPaymentRequest request)
		{
			ApiResponse<PaymentResult> localVarResponse = await PaymentCardPaymentAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<PaymentResult>> PaymentCardPaymentAsyncWithHttpInfo(CardPaymentRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling PaymentApi->PaymentCardPayment");

			return await this.Configuration.ApiClient.CallApiAsync<PaymentResult>(this, "PaymentCardPayment", Method.POST, "./api/Payment/CardPayment",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<MultiPayDetailResult> PaymentGetMultiCAPayDetailAsync(string requestPersonPartnerNumber = null, string requestUsername = null, string requestTenderType = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			ApiResponse<MultiPayDetailResult> localVarResponse = await PaymentGetMultiCAPayDetailAsyncWithHttpInfo(requestPersonPartnerNumber, requestUsername, requestTenderType, requestLanguagePreference, requestChannel);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<MultiPayDetailResult>> PaymentGetMultiCAPayDetailAsyncWithHttpInfo(string requestPersonPartnerNumber = null, string requestUsername = null, string requestTenderType = null, string requestLanguagePreference = null, string requestChannel = null)
		{
			return await this.Configuration.ApiClient.CallApiAsync<MultiPayDetailResult>(this, "PaymentGetMultiCAPayDetail", Method.GET, "./api/Payment/GetMultiCAPayDetail",
				null, new Dictionary<String, Object> { { "requestPersonPartnerNumber", requestPersonPartnerNumber }, { "requestUsername", requestUsername }, { "requestTenderType", requestTenderType }, { "requestLanguagePreference", requestLanguagePreference }, { "requestChannel", requestChannel } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<List<PaymentData>> PaymentGetPaymentHistoryAsync(string contractAccountNumber, int? numPayments)
		{
			ApiResponse<List<PaymentData>> localVarResponse = await PaymentGetPaymentHistoryAsyncWithHttpInfo(contractAccountNumber, numPayments);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<List<PaymentData>>> PaymentGetPaymentHistoryAsyncWithHttpInfo(string contractAccountNumber, int? numPayments)
		{
			// verify the required parameter 'contractAccountNumber' is set
			if (contractAccountNumber == null)
				throw new ApiException(400, "Missing required parameter 'contractAccountNumber' when calling PaymentApi->PaymentGetPaymentHistory");
			// verify the required parameter 'numPayments' is set
			if (numPayments == null)
				throw new ApiException(400, "Missing required parameter 'numPayments' when calling PaymentApi->PaymentGetPaymentHistory");

			return await this.Configuration.ApiClient.CallApiAsync<List<PaymentData>>(this, "PaymentGetPaymentHistory", Method.GET, "./api/Payment/GetPaymentHistory",
				null, new Dictionary<String, Object> { { "contractAccountNumber", contractAccountNumber }, { "numPayments", numPayments } }, null).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<MultiPaymentResult> PaymentMakeCAPaymentAsync(MultiPaymentRequest request)
		{
			ApiResponse<MultiPaymentResult> localVarResponse = await PaymentMakeCAPaymentAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<MultiPaymentResult>> PaymentMakeCAPaymentAsyncWithHttpInfo(MultiPaymentRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling PaymentApi->PaymentMakeCAPayment");

			return await this.Configuration.ApiClient.CallApiAsync<MultiPaymentResult>(this, "PaymentMakeCAPayment", Method.POST, "./api/Payment/MakeCAPayment",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<MultiPaymentResult> PaymentMakePaymentAllAsync(MultiPaymentRequest request)
		{
			ApiResponse<MultiPaymentResult> localVarResponse = await PaymentMakePaymentAllAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<MultiPaymentResult>> PaymentMakePaymentAllAsyncWithHttpInfo(MultiPaymentRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling PaymentApi->PaymentMakePaymentAll");

			return await this.Configuration.ApiClient.CallApiAsync<MultiPaymentResult>(this, "PaymentMakePaymentAll", Method.POST, "./api/Payment/MakePaymentAll",
				null, null, request).ConfigureAwait(false);
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<MultiPaymentResult> PaymentMakeSplitPaymentAsync(MultiPaymentRequest request)
		{
			ApiResponse<MultiPaymentResult> localVarResponse = await PaymentMakeSplitPaymentAsyncWithHttpInfo(request);
			return localVarResponse.Data;
		}

		/// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
		public async Task<ApiResponse<MultiPaymentResult>> PaymentMakeSplitPaymentAsyncWithHttpInfo(MultiPaymentRequest request)
		{
			// verify the required parameter 'request' is set
			if (request == null)
				throw new ApiException(400, "Missing required parameter 'request' when calling PaymentApi->PaymentMakeSplitPayment");

			return await this.Configuration.ApiClient.CallApiAsync<MultiPaymentResult>(this, "PaymentMakeSplitPayment", Method.POST, "./api/Payment/MakeSplitPayment",
				null, null, request).ConfigureAwait(false);
		}
	}
}
