using System.Collections.Generic;

using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Services.Client.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IProfileAndSettingsApi : IApiAccessor
    {
        /// <summary>
        /// Cancel AMB for the given customer
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult ProfileAndSettingsCancelAMBStatus(CancelAMBRequest request);

        /// <summary>
        /// Cancel AMB for the given customer
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse<HttpStatusResult> ProfileAndSettingsCancelAMBStatusWithHttpInfo(CancelAMBRequest request);
        /// <summary>
        /// Archives specified communication message for the given customer
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult ProfileAndSettingsDeleteCommunicationMessage(DeleteCommunicationMsgRequest request);

        /// <summary>
        /// Archives specified communication message for the given customer
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse<HttpStatusResult> ProfileAndSettingsDeleteCommunicationMessageWithHttpInfo(DeleteCommunicationMsgRequest request);
        /// <summary>
        /// Gets the average monthly Billing details of the customer
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <param name="ca"></param>
        /// <returns>AverageMonthlyBillingResult</returns>
        AverageMonthlyBillingResult ProfileAndSettingsGetAMBStatus(string bp, string ca);

        /// <summary>
        /// Gets the average monthly Billing details of the customer
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <param name="ca"></param>
        /// <returns>ApiResponse of AverageMonthlyBillingResult</returns>
        ApiResponse<AverageMonthlyBillingResult> ProfileAndSettingsGetAMBStatusWithHttpInfo(string bp, string ca);
        /// <summary>
        /// Gets all the communication messages (Alerts &amp; messages) associated with that Users Profile &amp;
        /// Contract.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="communicationServiceRequestBusinessPartnerNumber"> (optional)</param>
        /// <param name="communicationServiceRequestUserBusinessPartnerNumber"> (optional)</param>
        /// <param name="communicationServiceRequestContractAccountNumber"> (optional)</param>
        /// <param name="communicationServiceRequestUserLevel"> (optional)</param>
        /// <param name="communicationServiceRequestLanguagePreference"> (optional)</param>
        /// <param name="communicationServiceRequestChannel"> (optional)</param>
        /// <returns>List&lt;UserCommunicationMessages&gt;</returns>
        List<UserCommunicationMessages> ProfileAndSettingsGetCommunicationMessages(string communicationServiceRequestBusinessPartnerNumber = null, string communicationServiceRequestUserBusinessPartnerNumber = null, string communicationServiceRequestContractAccountNumber = null, string communicationServiceRequestUserLevel = null, string communicationServiceRequestLanguagePreference = null, string communicationServiceRequestChannel = null);

        /// <summary>
        /// Gets all the communication messages (Alerts &amp; messages) associated with that Users Profile &amp;
        /// Contract.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="communicationServiceRequestBusinessPartnerNumber"> (optional)</param>
        /// <param name="communicationServiceRequestUserBusinessPartnerNumber"> (optional)</param>
        /// <param name="communicationServiceRequestContractAccountNumber"> (optional)</param>
        /// <param name="communicationServiceRequestUserLevel"> (optional)</param>
        /// <param name="communicationServiceRequestLanguagePreference"> (optional)</param>
        /// <param name="communicationServiceRequestChannel"> (optional)</param>
        /// <returns>ApiResponse of List&lt;UserCommunicationMessages&gt;</returns>
        ApiResponse<List<UserCommunicationMessages>> ProfileAndSettingsGetCommunicationMessagesWithHttpInfo(string communicationServiceRequestBusinessPartnerNumber = null, string communicationServiceRequestUserBusinessPartnerNumber = null, string communicationServiceRequestContractAccountNumber = null, string communicationServiceRequestUserLevel = null, string communicationServiceRequestLanguagePreference = null, string communicationServiceRequestChannel = null);
        /// <summary>
        /// Gets all the communication messages (Alerts &amp; messages) associated with that Users Profile &amp;
        /// Contract.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="communicationServiceRequestBusinessPartnerNumber"> (optional)</param>
        /// <param name="communicationServiceRequestUserBusinessPartnerNumber"> (optional)</param>
        /// <param name="communicationServiceRequestContractAccountNumber"> (optional)</param>
        /// <param name="communicationServiceRequestUserLevel"> (optional)</param>
        /// <param name="communicationServiceRequestLanguagePreference"> (optional)</param>
        /// <param name="communicationServiceRequestChannel"> (optional)</param>
        /// <returns>List&lt;UserCommunicationMessages&gt;</returns>
        List<UserCommunicationMessages> ProfileAndSettingsGetEnergyManagementAlerts(string communicationServiceRequestBusinessPartnerNumber = null, string communicationServiceRequestUserBusinessPartnerNumber = null, string communicationServiceRequestContractAccountNumber = null, string communicationServiceRequestUserLevel = null, string communicationServiceRequestLanguagePreference = null, string communicationServiceRequestChannel = null);

        /// <summary>
        /// Gets all the communication messages (Alerts &amp; messages) associated with that Users Profile &amp;
        /// Contract.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="communicationServiceRequestBusinessPartnerNumber"> (optional)</param>
        /// <param name="communicationServiceRequestUserBusinessPartnerNumber"> (optional)</param>
        /// <param name="communicationServiceRequestContractAccountNumber"> (optional)</param>
        /// <param name="communicationServiceRequestUserLevel"> (optional)</param>
        /// <param name="communicationServiceRequestLanguagePreference"> (optional)</param>
        /// <param name="communicationServiceRequestChannel"> (optional)</param>
        /// <returns>ApiResponse of List&lt;UserCommunicationMessages&gt;</returns>
        ApiResponse<List<UserCommunicationMessages>> ProfileAndSettingsGetEnergyManagementAlertsWithHttpInfo(string communicationServiceRequestBusinessPartnerNumber = null, string communicationServiceRequestUserBusinessPartnerNumber = null, string communicationServiceRequestContractAccountNumber = null, string communicationServiceRequestUserLevel = null, string communicationServiceRequestLanguagePreference = null, string communicationServiceRequestChannel = null);
        /// <summary>
        /// Retrieves a security question for a retail username
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username"> (optional)</param>
        /// <returns>GetSecurityQuestionResponse</returns>
        GetSecurityQuestionResponse ProfileAndSettingsGetSecurityQuestion(string username);

        /// <summary>
        /// Retrieves a security question for a retail username
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username"> (optional)</param>
        /// <returns>ApiResponse of GetSecurityQuestionResponse</returns>
        ApiResponse<GetSecurityQuestionResponse> ProfileAndSettingsGetSecurityQuestionWithHttpInfo(string username);
        /// <summary>
        /// Marks specified message as read for the user
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestArchiveId"> (optional)</param>
        /// <param name="requestArcDocId"> (optional)</param>
        /// <param name="requestContactAccountNumber"> (optional)</param>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestLanguage"> (optional)</param>
        /// <param name="requestUserLevel"> (optional)</param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult ProfileAndSettingsMarkMessageAsRead(string requestArchiveId = null, string requestArcDocId = null, string requestContactAccountNumber = null, string requestBusinessPartnerNumber = null, string requestLanguage = null, string requestUserLevel = null);

        /// <summary>
        /// Marks specified message as read for the user
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestArchiveId"> (optional)</param>
        /// <param name="requestArcDocId"> (optional)</param>
        /// <param name="requestContactAccountNumber"> (optional)</param>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestLanguage"> (optional)</param>
        /// <param name="requestUserLevel"> (optional)</param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse<HttpStatusResult> ProfileAndSettingsMarkMessageAsReadWithHttpInfo(string requestArchiveId = null, string requestArcDocId = null, string requestContactAccountNumber = null, string requestBusinessPartnerNumber = null, string requestLanguage = null, string requestUserLevel = null);
        /// <summary>
        /// Sets the Average monthly Billing status for the customer
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult ProfileAndSettingsSetAMBStatus(SetAMBStatusRequest request);

        /// <summary>
        /// Sets the Average monthly Billing status for the customer
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse<HttpStatusResult> ProfileAndSettingsSetAMBStatusWithHttpInfo(SetAMBStatusRequest request);
        /// <summary>
        /// Verify the answer for a given question
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestSelectedQuestions"> (optional)</param>
        /// <param name="requestAnswer"> (optional)</param>
        /// <param name="requestUserName"> (optional)</param>
        /// <returns>HttpStatusResult</returns>
        HttpStatusResult ProfileAndSettingsValidateSecurityQuestion(string requestSelectedQuestions = null, string requestAnswer = null, string requestUserName = null);

        /// <summary>
        /// Verify the answer for a given question
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestSelectedQuestions"> (optional)</param>
        /// <param name="requestAnswer"> (optional)</param>
        /// <param name="requestUserName"> (optional)</param>
        /// <returns>ApiResponse of HttpStatusResult</returns>
        ApiResponse<HttpStatusResult> ProfileAndSettingsValidateSecurityQuestionWithHttpInfo(string requestSelectedQuestions = null, string requestAnswer = null, string requestUserName = null);
        /// <summary>
        /// Cancel AMB for the given customer
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> ProfileAndSettingsCancelAMBStatusAsync(CancelAMBRequest request);

        /// <summary>
        /// Cancel AMB for the given customer
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<HttpStatusResult>> ProfileAndSettingsCancelAMBStatusAsyncWithHttpInfo(CancelAMBRequest request);
        /// <summary>
        /// Archives specified communication message for the given customer
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> ProfileAndSettingsDeleteCommunicationMessageAsync(DeleteCommunicationMsgRequest request);

        /// <summary>
        /// Archives specified communication message for the given customer
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<HttpStatusResult>> ProfileAndSettingsDeleteCommunicationMessageAsyncWithHttpInfo(DeleteCommunicationMsgRequest request);
        /// <summary>
        /// Gets the average monthly Billing details of the customer
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <param name="ca"></param>
        /// <returns>Task of AverageMonthlyBillingResult</returns>
        System.Threading.Tasks.Task<AverageMonthlyBillingResult> ProfileAndSettingsGetAMBStatusAsync(string bp, string ca);

        /// <summary>
        /// Gets the average monthly Billing details of the customer
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="bp"></param>
        /// <param name="ca"></param>
        /// <returns>Task of ApiResponse (AverageMonthlyBillingResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<AverageMonthlyBillingResult>> ProfileAndSettingsGetAMBStatusAsyncWithHttpInfo(string bp, string ca);
        /// <summary>
        /// Gets all the communication messages (Alerts &amp; messages) associated with that Users Profile &amp;
        /// Contract.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="communicationServiceRequestBusinessPartnerNumber"> (optional)</param>
        /// <param name="communicationServiceRequestUserBusinessPartnerNumber"> (optional)</param>
        /// <param name="communicationServiceRequestContractAccountNumber"> (optional)</param>
        /// <param name="communicationServiceRequestUserLevel"> (optional)</param>
        /// <param name="communicationServiceRequestLanguagePreference"> (optional)</param>
        /// <param name="communicationServiceRequestChannel"> (optional)</param>
        /// <returns>Task of List&lt;UserCommunicationMessages&gt;</returns>
        System.Threading.Tasks.Task<List<UserCommunicationMessages>> ProfileAndSettingsGetCommunicationMessagesAsync(string communicationServiceRequestBusinessPartnerNumber = null, string communicationServiceRequestUserBusinessPartnerNumber = null, string communicationServiceRequestContractAccountNumber = null, string communicationServiceRequestUserLevel = null, string communicationServiceRequestLanguagePreference = null, string communicationServiceRequestChannel = null);

        /// <summary>
        /// Gets all the communication messages (Alerts &amp; messages) associated with that Users Profile &amp;
        /// Contract.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="communicationServiceRequestBusinessPartnerNumber"> (optional)</param>
        /// <param name="communicationServiceRequestUserBusinessPartnerNumber"> (optional)</param>
        /// <param name="communicationServiceRequestContractAccountNumber"> (optional)</param>
        /// <param name="communicationServiceRequestUserLevel"> (optional)</param>
        /// <param name="communicationServiceRequestLanguagePreference"> (optional)</param>
        /// <param name="communicationServiceRequestChannel"> (optional)</param>
        /// <returns>Task of ApiResponse (List&lt;UserCommunicationMessages&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<UserCommunicationMessages>>> ProfileAndSettingsGetCommunicationMessagesAsyncWithHttpInfo(string communicationServiceRequestBusinessPartnerNumber = null, string communicationServiceRequestUserBusinessPartnerNumber = null, string communicationServiceRequestContractAccountNumber = null, string communicationServiceRequestUserLevel = null, string communicationServiceRequestLanguagePreference = null, string communicationServiceRequestChannel = null);
        /// <summary>
        /// Gets all the communication messages (Alerts &amp; messages) associated with that Users Profile &amp;
        /// Contract.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="communicationServiceRequestBusinessPartnerNumber"> (optional)</param>
        /// <param name="communicationServiceRequestUserBusinessPartnerNumber"> (optional)</param>
        /// <param name="communicationServiceRequestContractAccountNumber"> (optional)</param>
        /// <param name="communicationServiceRequestUserLevel"> (optional)</param>
        /// <param name="communicationServiceRequestLanguagePreference"> (optional)</param>
        /// <param name="communicationServiceRequestChannel"> (optional)</param>
        /// <returns>Task of List&lt;UserCommunicationMessages&gt;</returns>
        System.Threading.Tasks.Task<List<UserCommunicationMessages>> ProfileAndSettingsGetEnergyManagementAlertsAsync(string communicationServiceRequestBusinessPartnerNumber = null, string communicationServiceRequestUserBusinessPartnerNumber = null, string communicationServiceRequestContractAccountNumber = null, string communicationServiceRequestUserLevel = null, string communicationServiceRequestLanguagePreference = null, string communicationServiceRequestChannel = null);

        /// <summary>
        /// Gets all the communication messages (Alerts &amp; messages) associated with that Users Profile &amp;
        /// Contract.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="communicationServiceRequestBusinessPartnerNumber"> (optional)</param>
        /// <param name="communicationServiceRequestUserBusinessPartnerNumber"> (optional)</param>
        /// <param name="communicationServiceRequestContractAccountNumber"> (optional)</param>
        /// <param name="communicationServiceRequestUserLevel"> (optional)</param>
        /// <param name="communicationServiceRequestLanguagePreference"> (optional)</param>
        /// <param name="communicationServiceRequestChannel"> (optional)</param>
        /// <returns>Task of ApiResponse (List&lt;UserCommunicationMessages&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<UserCommunicationMessages>>> ProfileAndSettingsGetEnergyManagementAlertsAsyncWithHttpInfo(string communicationServiceRequestBusinessPartnerNumber = null, string communicationServiceRequestUserBusinessPartnerNumber = null, string communicationServiceRequestContractAccountNumber = null, string communicationServiceRequestUserLevel = null, string communicationServiceRequestLanguagePreference = null, string communicationServiceRequestChannel = null);
        /// <summary>
        /// Retrieves a security question for a retail username
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username"> (optional)</param>
        /// <returns>Task of GetSecurityQuestionResponse</returns>
        System.Threading.Tasks.Task<GetSecurityQuestionResponse> ProfileAndSettingsGetSecurityQuestionAsync(string username);

        /// <summary>
        /// Retrieves a security question for a retail username
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username"> (optional)</param>
        /// <returns>Task of ApiResponse (GetSecurityQuestionResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<GetSecurityQuestionResponse>> ProfileAndSettingsGetSecurityQuestionAsyncWithHttpInfo(string username);
        /// <summary>
        /// Marks specified message as read for the user
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestArchiveId"> (optional)</param>
        /// <param name="requestArcDocId"> (optional)</param>
        /// <param name="requestContactAccountNumber"> (optional)</param>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestLanguage"> (optional)</param>
        /// <param name="requestUserLevel"> (optional)</param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> ProfileAndSettingsMarkMessageAsReadAsync(string requestArchiveId = null, string requestArcDocId = null, string requestContactAccountNumber = null, string requestBusinessPartnerNumber = null, string requestLanguage = null, string requestUserLevel = null);

        /// <summary>
        /// Marks specified message as read for the user
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestArchiveId"> (optional)</param>
        /// <param name="requestArcDocId"> (optional)</param>
        /// <param name="requestContactAccountNumber"> (optional)</param>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestLanguage"> (optional)</param>
        /// <param name="requestUserLevel"> (optional)</param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<HttpStatusResult>> ProfileAndSettingsMarkMessageAsReadAsyncWithHttpInfo(string requestArchiveId = null, string requestArcDocId = null, string requestContactAccountNumber = null, string requestBusinessPartnerNumber = null, string requestLanguage = null, string requestUserLevel = null);
        /// <summary>
        /// Sets the Average monthly Billing status for the customer
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> ProfileAndSettingsSetAMBStatusAsync(SetAMBStatusRequest request);

        /// <summary>
        /// Sets the Average monthly Billing status for the customer
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<HttpStatusResult>> ProfileAndSettingsSetAMBStatusAsyncWithHttpInfo(SetAMBStatusRequest request);
        /// <summary>
        /// Verify the answer for a given question
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestSelectedQuestions"> (optional)</param>
        /// <param name="requestAnswer"> (optional)</param>
        /// <param name="requestUserName"> (optional)</param>
        /// <returns>Task of HttpStatusResult</returns>
        System.Threading.Tasks.Task<HttpStatusResult> ProfileAndSettingsValidateSecurityQuestionAsync(string requestSelectedQuestions = null, string requestAnswer = null, string requestUserName = null);

        /// <summary>
        /// Verify the answer for a given question
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestSelectedQuestions"> (optional)</param>
        /// <param name="requestAnswer"> (optional)</param>
        /// <param name="requestUserName"> (optional)</param>
        /// <returns>Task of ApiResponse (HttpStatusResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<HttpStatusResult>> ProfileAndSettingsValidateSecurityQuestionAsyncWithHttpInfo(string requestSelectedQuestions = null, string requestAnswer = null, string requestUserName = null);
    }
}
