using System.Collections.Generic;
using RestSharp.Portable;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Services.Client.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface ICustomerApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="classfication"></param>
        /// <param name="bp"></param>
        /// <returns>IHttpStatusResult</returns>
        IHttpStatusResult CustomerAccountAlreadyExist (string classfication, string bp);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="classfication"></param>
        /// <param name="bp"></param>
        /// <returns>ApiResponse of IHttpStatusResult</returns>
        ApiResponse< IHttpStatusResult > CustomerAccountAlreadyExistWithHttpInfo (string classfication, string bp);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult CustomerChangeDefaultAccount (ChangeDefaultAccountRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse< HttpStatusResult > CustomerChangeDefaultAccountWithHttpInfo (ChangeDefaultAccountRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult CustomerChangePassword (ChangePasswordRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse< HttpStatusResult > CustomerChangePasswordWithHttpInfo (ChangePasswordRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userName"></param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult CustomerCheckUserName (string userName);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userName"></param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse< HttpStatusResult > CustomerCheckUserNameWithHttpInfo (string userName);


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult CustomerCreateOnlineAccount (CreateOnlineAccountRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse< HttpStatusResult > CustomerCreateOnlineAccountWithHttpInfo (CreateOnlineAccountRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userProfile">The user profile information.</param>
        /// <returns>BusinessPartnerIdentity</returns>
        BusinessPartnerIdentity CustomerCreateUserProfile (CreateUserProfileRequest userProfile);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userProfile">The user profile information.</param>
        /// <returns>ApiResponse of BusinessPartnerIdentity</returns>
        ApiResponse< BusinessPartnerIdentity > CustomerCreateUserProfileWithHttpInfo (CreateUserProfileRequest userProfile);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>CustomerData</returns>
        CustomerData CustomerGet (string bp);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>ApiResponse of CustomerData</returns>
        ApiResponse< CustomerData > CustomerGetWithHttpInfo (string bp);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <param name="loginId"></param>
        /// <returns>CustomerData</returns>
        CustomerData CustomerGet(string bp, string loginId);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <param name="loginId"></param>
        /// <returns>ApiResponse of CustomerData</returns>
        ApiResponse< CustomerData > CustomerGetWithHttpInfo(string bp, string loginId);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="busineesPartnerNumber"></param>
        /// <param name="contactAccountNumber"></param>
        /// <returns > List<ESaverDetails></returns>
        List<ESaverDetails> CustomerGetESaverIsu(string busineesPartnerNumber, string contactAccountNumber);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="busineesPartnerNumber"></param>
        /// <param name="contactAccountNumber"></param>
        /// <returns>ApiResponse of List<ESaverDetails></returns>
        ApiResponse<List<ESaverDetails>> CustomerGetESaverIsuWithHttpInfo(string busineesPartnerNumber, string contactAccountNumber);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>string</returns>
        string CustomerGetEmailAddress (string bp);


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>ApiResponse of string</returns>
        ApiResponse< string > CustomerGetEmailAddressWithHttpInfo (string bp);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>string</returns>
        string CustomerGetEmailAddress(string bp, string username);


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>ApiResponse of string</returns>
        ApiResponse<string> CustomerGetEmailAddressWithHttpInfo(string bp, string username);


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>UserProfile</returns>
        UserProfile CustomerGetOnlineAccount (string bp);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>ApiResponse of UserProfile</returns>
        ApiResponse< UserProfile > CustomerGetOnlineAccountWithHttpInfo (string bp);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ca"></param>
        /// <returns>BusinessPartnerInformation</returns>
        BusinessPartnerInformation CustomerGetPartnerDetailsByContractAccount (string ca);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ca"></param>
        /// <returns>ApiResponse of BusinessPartnerInformation</returns>
        ApiResponse< BusinessPartnerInformation > CustomerGetPartnerDetailsByContractAccountWithHttpInfo (string ca);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userName"></param>
        /// <returns>string</returns>
        string CustomerGetUserBP (string userName);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userName"></param>
        /// <returns>ApiResponse of string</returns>
        ApiResponse< string > CustomerGetUserBPWithHttpInfo (string userName);
   
        
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="emailAddress"></param>
        /// <returns>string</returns>
        string CustomerGetUsernameByEmail(string emailAddress);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="emailAddress"></param>
        /// <returns>ApiResponse of string</returns>
        ApiResponse<string> CustomerGetUsernameByEmailWithHttpInfo(string emailAddress);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>UserProfile</returns>
        UserProfile CustomerGetUserProfile (string bp);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>ApiResponse of UserProfile</returns>
        ApiResponse< UserProfile > CustomerGetUserProfileWithHttpInfo (string bp);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult CustomerRecoverUsername (RecoverUsernameRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse< HttpStatusResult > CustomerRecoverUsernameWithHttpInfo (RecoverUsernameRequest request);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult CustomerResetPassword (ResetPasswordRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse< HttpStatusResult > CustomerResetPasswordWithHttpInfo (ResetPasswordRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult CustomerUpdateCustomerContactData (UpdateCustomerContactDataRequest request);

 

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse< HttpStatusResult > CustomerUpdateCustomerContactDataWithHttpInfo (UpdateCustomerContactDataRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult CustomerUpdateCustomerEmailAddress (UpdateCustomerEmailAddressRequest request);


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse< HttpStatusResult > CustomerUpdateCustomerEmailAddressWithHttpInfo (UpdateCustomerEmailAddressRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult CustomerUpdateCustomerSecurityQuestion (UpdateCustomerSecurityQuestionRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse< HttpStatusResult > CustomerUpdateCustomerSecurityQuestionWithHttpInfo (UpdateCustomerSecurityQuestionRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult CustomerUpdateMailingAddress (UpdateMailingAddressRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse< HttpStatusResult > CustomerUpdateMailingAddressWithHttpInfo (UpdateMailingAddressRequest request);

        #endregion
        #region Asynchronous Operations
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="classfication"></param>
        /// <param name="bp"></param>
        /// <returns>Task of IHttpStatusResult</returns>
        System.Threading.Tasks.Task<IHttpStatusResult> CustomerAccountAlreadyExistAsync (string classfication, string bp);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="classfication"></param>
        /// <param name="bp"></param>
        /// <returns>Task of ApiResponse (IHttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse< IHttpStatusResult >> CustomerAccountAlreadyExistAsyncWithHttpInfo (string classfication, string bp);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> CustomerChangeDefaultAccountAsync (ChangeDefaultAccountRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse< HttpStatusResult >> CustomerChangeDefaultAccountAsyncWithHttpInfo (ChangeDefaultAccountRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> CustomerChangePasswordAsync (ChangePasswordRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse< HttpStatusResult >> CustomerChangePasswordAsyncWithHttpInfo (ChangePasswordRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userName"></param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> CustomerCheckUserNameAsync (string userName);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userName"></param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse< HttpStatusResult >> CustomerCheckUserNameAsyncWithHttpInfo (string userName);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> CustomerCreateOnlineAccountAsync (CreateOnlineAccountRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse< HttpStatusResult >> CustomerCreateOnlineAccountAsyncWithHttpInfo (CreateOnlineAccountRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userProfile">The user profile information.</param>
        /// <returns>Task of BusinessPartnerIdentity</returns>
        System.Threading.Tasks.Task<BusinessPartnerIdentity> CustomerCreateUserProfileAsync (CreateUserProfileRequest userProfile);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userProfile">The user profile information.</param>
        /// <returns>Task of ApiResponse (BusinessPartnerIdentity)</returns>
        System.Threading.Tasks.Task<ApiResponse< BusinessPartnerIdentity >> CustomerCreateUserProfileAsyncWithHttpInfo (CreateUserProfileRequest userProfile);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>Task of CustomerData</returns>
        System.Threading.Tasks.Task<CustomerData> CustomerGetAsync (string bp);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>Task of ApiResponse (CustomerData)</returns>
        System.Threading.Tasks.Task<ApiResponse< CustomerData >> CustomerGetAsyncWithHttpInfo (string bp);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <param name="loginId"></param>
        /// <returns>Task of CustomerData</returns>
        System.Threading.Tasks.Task<CustomerData> CustomerGetAsync(string bp, string loginId);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <param name="loginId"></param>
        /// <returns>Task of ApiResponse (CustomerData)</returns>
        System.Threading.Tasks.Task<ApiResponse<CustomerData>> CustomerGetAsyncWithHttpInfo(string bp, string loginId);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="busineesPartnerNumber"></param>
        /// <param name="contactAccountNumber"></param>
        /// <returns>Task of List<ESaverDetails></returns>
        System.Threading.Tasks.Task<List<ESaverDetails>> CustomerGetESaverIsuAsync(string busineesPartnerNumber, string contactAccountNumber);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="busineesPartnerNumber"></param>
        /// <param name="contactAccountNumber"></param>
        /// <returns>Task of ApiResponse (List<ESaverDetails>)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<ESaverDetails>>> CustomerGetESaverIsuAsyncWithHttpInfo(string busineesPartnerNumber, string contactAccountNumber);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>Task of string</returns>
        System.Threading.Tasks.Task<string> CustomerGetEmailAddressAsync (string bp);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>Task of ApiResponse (string)</returns>
        System.Threading.Tasks.Task<ApiResponse< string >> CustomerGetEmailAddressAsyncWithHttpInfo (string bp);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>Task of string</returns>
        System.Threading.Tasks.Task<string> CustomerGetEmailAddressAsync(string bp, string username);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>Task of ApiResponse (string)</returns>
        System.Threading.Tasks.Task<ApiResponse<string>> CustomerGetEmailAddressAsyncWithHttpInfo(string bp, string username);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>Task of UserProfile</returns>
        System.Threading.Tasks.Task<UserProfile> CustomerGetOnlineAccountAsync (string bp);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>Task of ApiResponse (UserProfile)</returns>
        System.Threading.Tasks.Task<ApiResponse< UserProfile >> CustomerGetOnlineAccountAsyncWithHttpInfo (string bp);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ca"></param>
        /// <returns>Task of BusinessPartnerInformation</returns>
        System.Threading.Tasks.Task<BusinessPartnerInformation> CustomerGetPartnerDetailsByContractAccountAsync (string ca);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ca"></param>
        /// <returns>Task of ApiResponse (BusinessPartnerInformation)</returns>
        System.Threading.Tasks.Task<ApiResponse< BusinessPartnerInformation >> CustomerGetPartnerDetailsByContractAccountAsyncWithHttpInfo (string ca);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userName"></param>
        /// <returns>Task of string</returns>
        System.Threading.Tasks.Task<string> CustomerGetUserBPAsync (string userName);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userName"></param>
        /// <returns>Task of ApiResponse (string)</returns>
        System.Threading.Tasks.Task<ApiResponse< string >> CustomerGetUserBPAsyncWithHttpInfo (string userName);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="emailAddress"></param>
        /// <returns>Task of string</returns>
        System.Threading.Tasks.Task<string> GetUsernameByEmailAsync(string emailAddress);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="emailAddress"></param>
        /// <returns>Task of ApiResponse (string)</returns>
        System.Threading.Tasks.Task<ApiResponse<string>> CustomerGetUsernameByEmailAsyncWithHttpInfo(string emailAddress);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>Task of UserProfile</returns>
        System.Threading.Tasks.Task<UserProfile> CustomerGetUserProfileAsync (string bp);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <returns>Task of ApiResponse (UserProfile)</returns>
        System.Threading.Tasks.Task<ApiResponse< UserProfile >> CustomerGetUserProfileAsyncWithHttpInfo (string bp);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> CustomerRecoverUsernameAsync (RecoverUsernameRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse< HttpStatusResult >> CustomerRecoverUsernameAsyncWithHttpInfo (RecoverUsernameRequest request);
        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> CustomerResetPasswordAsync (ResetPasswordRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse< HttpStatusResult >> CustomerResetPasswordAsyncWithHttpInfo (ResetPasswordRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> CustomerUpdateCustomerContactDataAsync (UpdateCustomerContactDataRequest request);
              

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse< HttpStatusResult >> CustomerUpdateCustomerContactDataAsyncWithHttpInfo (UpdateCustomerContactDataRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> CustomerUpdateCustomerEmailAddressAsync (UpdateCustomerEmailAddressRequest request);


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse< HttpStatusResult >> CustomerUpdateCustomerEmailAddressAsyncWithHttpInfo (UpdateCustomerEmailAddressRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> CustomerUpdateCustomerSecurityQuestionAsync (UpdateCustomerSecurityQuestionRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse< HttpStatusResult >> CustomerUpdateCustomerSecurityQuestionAsyncWithHttpInfo (UpdateCustomerSecurityQuestionRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> CustomerUpdateMailingAddressAsync (UpdateMailingAddressRequest request);

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request">The body of the request.</param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse< HttpStatusResult >> CustomerUpdateMailingAddressAsyncWithHttpInfo (UpdateMailingAddressRequest request);

        #endregion
    }
}
