using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Services.Client.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IPlanApi : IApiAccessor
    {
        /// <summary>
        /// Get connect date.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestEsId"> (optional)</param>
        /// <param name="requestIntent"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>GetConnectDateResult</returns>
        GetConnectDateResult PlanGetConnectDates(string requestEsId = null, string requestIntent = null, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// Get connect date.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestEsId"> (optional)</param>
        /// <param name="requestIntent"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>ApiResponse of GetConnectDateResult</returns>
        ApiResponse<GetConnectDateResult> PlanGetConnectDatesWithHttpInfo(string requestEsId = null, string requestIntent = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// Get KYP/TDU eligibility
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestEsiId"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>GetKypEligibilityResult</returns>
        GetKypEligibilityResult PlanGetKypEligibility(string requestBusinessPartnerNumber = null, string requestEsiId = null, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// Get KYP/TDU eligibility
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestEsiId"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>ApiResponse of GetKypEligibilityResult</returns>
        ApiResponse<GetKypEligibilityResult> PlanGetKypEligibilityWithHttpInfo(string requestBusinessPartnerNumber = null, string requestEsiId = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// Get product and pricing for KYP enrollment.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestEsiid"> (optional)</param>
        /// <param name="requestPlanId"> (optional)</param>
        /// <param name="requestIntent"> (optional)</param>
        /// <param name="requestDwellingType"> (optional)</param>
        /// <param name="requestCustomerClassification"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>Product</returns>
        Product PlanGetKypProductOffer(string requestBusinessPartnerNumber = null, string requestEsiid = null, string requestPlanId = null, string requestIntent = null, string requestDwellingType = null, string requestCustomerClassification = null, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// Get product and pricing for KYP enrollment.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestEsiid"> (optional)</param>
        /// <param name="requestPlanId"> (optional)</param>
        /// <param name="requestIntent"> (optional)</param>
        /// <param name="requestDwellingType"> (optional)</param>
        /// <param name="requestCustomerClassification"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>ApiResponse of Product</returns>
        ApiResponse<Product> PlanGetKypProductOfferWithHttpInfo(string requestBusinessPartnerNumber = null, string requestEsiid = null, string requestPlanId = null, string requestIntent = null, string requestDwellingType = null, string requestCustomerClassification = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// Get plans and products
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestAccountNumber"> (optional)</param>
        /// <param name="requestEsiid"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>PlansAndProducts</returns>
        PlansAndProducts PlanGetPlansAndProducts(string requestBusinessPartnerNumber = null, string requestAccountNumber = null, string requestEsiid = null, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// Get plans and products
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestAccountNumber"> (optional)</param>
        /// <param name="requestEsiid"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>ApiResponse of PlansAndProducts</returns>
        ApiResponse<PlansAndProducts> PlanGetPlansAndProductsWithHttpInfo(string requestBusinessPartnerNumber = null, string requestAccountNumber = null, string requestEsiid = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// Get Renewal Plan
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestAccountNumber"> (optional)</param>
        /// <param name="requestEsiid"> (optional)</param>
        /// <param name="requestIsContractSpecific"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>RenewalPlan</returns>
        RenewalPlan PlanGetRenewalPlan(string requestBusinessPartnerNumber = null, string requestAccountNumber = null, string requestEsiid = null, bool? requestIsContractSpecific = null, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// Get Renewal Plan
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestAccountNumber"> (optional)</param>
        /// <param name="requestEsiid"> (optional)</param>
        /// <param name="requestIsContractSpecific"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>ApiResponse of RenewalPlan</returns>
        ApiResponse<RenewalPlan> PlanGetRenewalPlanWithHttpInfo(string requestBusinessPartnerNumber = null, string requestAccountNumber = null, string requestEsiid = null, bool? requestIsContractSpecific = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// KYP Renewal.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>ServiceContractResult</returns>
        ServiceContractResult PlanKypRenewal(KypRenewalRequest request);

        /// <summary>
        /// KYP Renewal.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>ApiResponse of ServiceContractResult</returns>
        ApiResponse<ServiceContractResult> PlanKypRenewalWithHttpInfo(KypRenewalRequest request);
        /// <summary>
        /// Get connect date.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestEsId"> (optional)</param>
        /// <param name="requestIntent"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>Task of GetConnectDateResult</returns>
        System.Threading.Tasks.Task<GetConnectDateResult> PlanGetConnectDatesAsync(string requestEsId = null, string requestIntent = null, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// Get connect date.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestEsId"> (optional)</param>
        /// <param name="requestIntent"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>Task of ApiResponse (GetConnectDateResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<GetConnectDateResult>> PlanGetConnectDatesAsyncWithHttpInfo(string requestEsId = null, string requestIntent = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// Get KYP/TDU eligibility
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestEsiId"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>Task of GetKypEligibilityResult</returns>
        System.Threading.Tasks.Task<GetKypEligibilityResult> PlanGetKypEligibilityAsync(string requestBusinessPartnerNumber = null, string requestEsiId = null, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// Get KYP/TDU eligibility
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestEsiId"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>Task of ApiResponse (GetKypEligibilityResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<GetKypEligibilityResult>> PlanGetKypEligibilityAsyncWithHttpInfo(string requestBusinessPartnerNumber = null, string requestEsiId = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// Get product and pricing for KYP enrollment.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestEsiid"> (optional)</param>
        /// <param name="requestPlanId"> (optional)</param>
        /// <param name="requestIntent"> (optional)</param>
        /// <param name="requestDwellingType"> (optional)</param>
        /// <param name="requestCustomerClassification"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>Task of Product</returns>
        System.Threading.Tasks.Task<Product> PlanGetKypProductOfferAsync(string requestBusinessPartnerNumber = null, string requestEsiid = null, string requestPlanId = null, string requestIntent = null, string requestDwellingType = null, string requestCustomerClassification = null, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// Get product and pricing for KYP enrollment.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestEsiid"> (optional)</param>
        /// <param name="requestPlanId"> (optional)</param>
        /// <param name="requestIntent"> (optional)</param>
        /// <param name="requestDwellingType"> (optional)</param>
        /// <param name="requestCustomerClassification"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>Task of ApiResponse (Product)</returns>
        System.Threading.Tasks.Task<ApiResponse<Product>> PlanGetKypProductOfferAsyncWithHttpInfo(string requestBusinessPartnerNumber = null, string requestEsiid = null, string requestPlanId = null, string requestIntent = null, string requestDwellingType = null, string requestCustomerClassification = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// Get plans and products
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestAccountNumber"> (optional)</param>
        /// <param name="requestEsiid"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>Task of PlansAndProducts</returns>
        System.Threading.Tasks.Task<PlansAndProducts> PlanGetPlansAndProductsAsync(string requestBusinessPartnerNumber = null, string requestAccountNumber = null, string requestEsiid = null, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// Get plans and products
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestAccountNumber"> (optional)</param>
        /// <param name="requestEsiid"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>Task of ApiResponse (PlansAndProducts)</returns>
        System.Threading.Tasks.Task<ApiResponse<PlansAndProducts>> PlanGetPlansAndProductsAsyncWithHttpInfo(string requestBusinessPartnerNumber = null, string requestAccountNumber = null, string requestEsiid = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// Get Renewal Plan
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestAccountNumber"> (optional)</param>
        /// <param name="requestEsiid"> (optional)</param>
        /// <param name="requestIsContractSpecific"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>Task of RenewalPlan</returns>
        System.Threading.Tasks.Task<RenewalPlan> PlanGetRenewalPlanAsync(string requestBusinessPartnerNumber = null, string requestAccountNumber = null, string requestEsiid = null, bool? requestIsContractSpecific = null, string requestLanguagePreference = null, string requestChannel = null);

        /// <summary>
        /// Get Renewal Plan
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="requestBusinessPartnerNumber"> (optional)</param>
        /// <param name="requestAccountNumber"> (optional)</param>
        /// <param name="requestEsiid"> (optional)</param>
        /// <param name="requestIsContractSpecific"> (optional)</param>
        /// <param name="requestLanguagePreference"> (optional)</param>
        /// <param name="requestChannel"> (optional)</param>
        /// <returns>Task of ApiResponse (RenewalPlan)</returns>
        System.Threading.Tasks.Task<ApiResponse<RenewalPlan>> PlanGetRenewalPlanAsyncWithHttpInfo(string requestBusinessPartnerNumber = null, string requestAccountNumber = null, string requestEsiid = null, bool? requestIsContractSpecific = null, string requestLanguagePreference = null, string requestChannel = null);
        /// <summary>
        /// KYP Renewal.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of ServiceContractResult</returns>
        System.Threading.Tasks.Task<ServiceContractResult> PlanKypRenewalAsync(KypRenewalRequest request);

        /// <summary>
        /// KYP Renewal.
        /// </summary>
        /// <exception cref="DRALEVIA.Services.Client.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"></param>
        /// <returns>Task of ApiResponse (ServiceContractResult)</returns>
        System.Threading.Tasks.Task<ApiResponse<ServiceContractResult>> PlanKypRenewalAsyncWithHttpInfo(KypRenewalRequest request);
    }
}
