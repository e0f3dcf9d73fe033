using System.Threading.Tasks;
using System.Collections.Generic;
using RestSharp.Portable;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

 namespace DRALEVIA.Services.Client.Api
{
	/// <summary>
	/// Represents a collection of functions to interact with the API endpoints
	/// </summary>
	public interface ICustomerAccountApi : IApiAccessor
	{
		#region Synchronous Operations
		/// <summary>
		/// Returns true if the browser session has verified account number and security questions
		/// </summary>
		/// <returns>bool?</returns>
		bool? CustomerAccountCheck ();

		/// <summary>
		/// Returns true if the browser session has verified account number and security questions
		/// </summary>
		/// <returns>ApiResponse of bool?</returns>
		ApiResponse< bool? > CustomerAccountCheckWithHttpInfo ();
		/// <summary>
		/// Create a new commercial account
		/// </summary>
		/// <param name="request"></param>
		/// <returns>CreateAccountRequest</returns>
		CreateAccountRequest CustomerAccountCreateAccount (CreateAccountRequest request);

		/// <summary>
		/// Create a new commercial account
		/// </summary>
		/// <param name="request"></param>
		/// <returns>ApiResponse of CreateAccountRequest</returns>
		ApiResponse< CreateAccountRequest > CustomerAccountCreateAccountWithHttpInfo (CreateAccountRequest request);
		/// <summary>
		/// Returns the Account Balance for a Given Account 
		/// </summary>
		/// <param name="requestAccountNumber"> (optional)</param>
		/// <param name="requestInvoices"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>double?</returns>
		double? CustomerAccountGetAccountBalance (string requestAccountNumber = default(string), int? requestInvoices = default(int?), string requestLanguagePreference = default(string), string requestChannel = default(string));

		/// <summary>
		/// Returns the Account Balance for a Given Account 
		/// </summary>
		/// <param name="requestAccountNumber"> (optional)</param>
		/// <param name="requestInvoices"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>ApiResponse of double?</returns>
		ApiResponse< double? > CustomerAccountGetAccountBalanceWithHttpInfo (string requestAccountNumber = default(string), int? requestInvoices = default(int?), string requestLanguagePreference = default(string), string requestChannel = default(string));
		/// <summary>
		/// Returns the Account Balance for a Given Account 
		/// </summary>
		/// <param name="account"></param>
		/// <param name="invoices"></param>
		/// <returns>double?</returns>
		double? CustomerAccountGetAccountBalance_0 (string account, int? invoices);

		/// <summary>
		/// Returns the Account Balance for a Given Account 
		/// </summary>
		/// <param name="account"></param>
		/// <param name="invoices"></param>
		/// <returns>ApiResponse of double?</returns>
		ApiResponse< double? > CustomerAccountGetAccountBalance_0WithHttpInfo (string account, int? invoices);
		/// <summary>
		/// Accounts associated with this business partner.
		/// </summary>
		/// <param name="requestBusinessPartnerNumber"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>List&lt;AccountData&gt;</returns>
		List<AccountData> CustomerAccountGetAccounts (string requestBusinessPartnerNumber = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));

		/// <summary>
		/// Accounts associated with this business partner.
		/// </summary>
		/// <param name="requestBusinessPartnerNumber"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>ApiResponse of List&lt;AccountData&gt;</returns>
		ApiResponse< List<AccountData> > CustomerAccountGetAccountsWithHttpInfo (string requestBusinessPartnerNumber = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));
		/// <summary>
		/// Verifies that an account number is valid
		/// </summary>
		/// <param name="accountNumber"></param>
		/// <returns>IsValidAccountDRALEVIAResult</returns>
		IsValidAccountDRALEVIAResult CustomerAccountVerifyAccount (string accountNumber);

		/// <summary>
		/// Verifies that an account number is valid
		/// </summary>
		/// <param name="accountNumber"></param>
		/// <returns>ApiResponse of IsValidAccountDRALEVIAResult</returns>
		ApiResponse< IsValidAccountDRALEVIAResult > CustomerAccountVerifyAccountWithHttpInfo (string accountNumber);
		/// <summary>
		/// Validates 3 security questions and answers for a given account number
		/// </summary>
		/// <param name="request"></param>
		/// <returns>HttpStatusResult</returns>
		HttpStatusResult CustomerAccountVerifySecurityQuestions (ValidateCustomerSecurityQuestions request);

		/// <summary>
		/// Validates 3 security questions and answers for a given account number
		/// </summary>
		/// <param name="request"></param>
		/// <returns>ApiResponse of HttpStatusResult</returns>
		ApiResponse< HttpStatusResult > CustomerAccountVerifySecurityQuestionsWithHttpInfo (ValidateCustomerSecurityQuestions request);
		#endregion Synchronous Operations
		#region Asynchronous Operations
		/// <summary>
		/// Returns true if the browser session has verified account number and security questions
		/// </summary>
		/// <returns>Task of bool?</returns>
		System.Threading.Tasks.Task<bool?> CustomerAccountCheckAsync ();

		/// <summary>
		/// Returns true if the browser session has verified account number and security questions
		/// </summary>
		/// <returns>Task of ApiResponse (bool?)</returns>
		System.Threading.Tasks.Task<ApiResponse<bool?>> CustomerAccountCheckAsyncWithHttpInfo ();
		/// <summary>
		/// Create a new commercial account
		/// </summary>
		/// <param name="request"></param>
		/// <returns>Task of CreateAccountRequest</returns>
		System.Threading.Tasks.Task<CreateAccountRequest> CustomerAccountCreateAccountAsync (CreateAccountRequest request);

		/// <summary>
		/// Create a new commercial account
		/// </summary>
		/// <param name="request"></param>
		/// <returns>Task of ApiResponse (CreateAccountRequest)</returns>
		System.Threading.Tasks.Task<ApiResponse<CreateAccountRequest>> CustomerAccountCreateAccountAsyncWithHttpInfo (CreateAccountRequest request);
		/// <summary>
		/// Returns the Account Balance for a Given Account 
		/// </summary>
		/// <param name="requestAccountNumber"> (optional)</param>
		/// <param name="requestInvoices"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>Task of double?</returns>
		System.Threading.Tasks.Task<double?> CustomerAccountGetAccountBalanceAsync (string requestAccountNumber = default(string), int? requestInvoices = default(int?), string requestLanguagePreference = default(string), string requestChannel = default(string));

		/// <summary>
		/// Returns the Account Balance for a Given Account 
		/// </summary>
		/// <param name="requestAccountNumber"> (optional)</param>
		/// <param name="requestInvoices"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>Task of ApiResponse (double?)</returns>
		System.Threading.Tasks.Task<ApiResponse<double?>> CustomerAccountGetAccountBalanceAsyncWithHttpInfo (string requestAccountNumber = default(string), int? requestInvoices = default(int?), string requestLanguagePreference = default(string), string requestChannel = default(string));
		/// <summary>
		/// Returns the Account Balance for a Given Account 
		/// </summary>
		/// <param name="account"></param>
		/// <param name="invoices"></param>
		/// <returns>Task of double?</returns>
		System.Threading.Tasks.Task<double?> CustomerAccountGetAccountBalance_0Async (string account, int? invoices);

		/// <summary>
		/// Returns the Account Balance for a Given Account 
		/// </summary>
		/// <param name="account"></param>
		/// <param name="invoices"></param>
		/// <returns>Task of ApiResponse (double?)</returns>
		System.Threading.Tasks.Task<ApiResponse<double?>> CustomerAccountGetAccountBalance_0AsyncWithHttpInfo (string account, int? invoices);
		/// <summary>
		/// Accounts associated with this business partner.
		/// </summary>
		/// <param name="requestBusinessPartnerNumber"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>Task of List&lt;AccountData&gt;</returns>
		System.Threading.Tasks.Task<List<AccountData>> CustomerAccountGetAccountsAsync (string requestBusinessPartnerNumber = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));

		/// <summary>
		/// Accounts associated with this business partner.
		/// </summary>
		/// <param name="requestBusinessPartnerNumber"> (optional)</param>
		/// <param name="requestLanguagePreference"> (optional)</param>
		/// <param name="requestChannel"> (optional)</param>
		/// <returns>Task of ApiResponse (List&lt;AccountData&gt;)</returns>
		System.Threading.Tasks.Task<ApiResponse<List<AccountData>>> CustomerAccountGetAccountsAsyncWithHttpInfo (string requestBusinessPartnerNumber = default(string), string requestLanguagePreference = default(string), string requestChannel = default(string));
		/// <summary>
		/// Verifies that an account number is valid
		/// </summary>
		/// <param name="accountNumber"></param>
		/// <returns>Task of IsValidAccountDRALEVIAResult</returns>
		System.Threading.Tasks.Task<IsValidAccountDRALEVIAResult> CustomerAccountVerifyAccountAsync (string accountNumber);

		/// <summary>
		/// Verifies that an account number is valid
		/// </summary>
		/// <param name="accountNumber"></param>
		/// <returns>Task of ApiResponse (IsValidAccountDRALEVIAResult)</returns>
		System.Threading.Tasks.Task<ApiResponse<IsValidAccountDRALEVIAResult>> CustomerAccountVerifyAccountAsyncWithHttpInfo (string accountNumber);
		/// <summary>
		/// Validates 3 security questions and answers for a given account number
		/// </summary>
		/// <param name="request"></param>
		/// <returns>Task of HttpStatusResult</returns>
		System.Threading.Tasks.Task<HttpStatusResult> CustomerAccountVerifySecurityQuestionsAsync (ValidateCustomerSecurityQuestions request);

		/// <summary>
		/// Validates 3 security questions and answers for a given account number
		/// </summary>
		/// <param name="request"></param>
		/// <returns>Task of ApiResponse (HttpStatusResult)</returns>
		System.Threading.Tasks.Task<ApiResponse<HttpStatusResult>> CustomerAccountVerifySecurityQuestionsAsyncWithHttpInfo (ValidateCustomerSecurityQuestions request);
		#endregion Asynchronous Operations
	}
}
