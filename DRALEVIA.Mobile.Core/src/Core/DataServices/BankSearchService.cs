/*
 * Searches banks through a bank-search API client that the constructor builds itself, with its
 * base URL taken from Settings. The constructor makes sure the client's default headers carry an
 * "x-api-key" entry. Configuration and ExceptionFactory pass straight through to that client, and
 * searches forward a query and page size to it.
 */
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public class BankSearchService : IBankSearchService, IApiAccessor
    {
        private readonly IBankSearchApi BankSearchApi;
        public BankSearchService(IBankSearchApi bankSearchApi)
        {
            this.BankSearchApi = new BankSearchApi(GetBasePath());

            // The key is added only when absent, so a value already present in DefaultHeader is
            // kept, and Add never meets a duplicate key.
            if (!this.BankSearchApi.Configuration.DefaultHeader.ContainsKey("x-api-key"))
            {
                this.BankSearchApi.Configuration.DefaultHeader.Add("x-api-key", "YOUR_BANK_SEARCH_API_KEY");
            }
        }

        public Configuration Configuration
        {
            get => this.BankSearchApi.Configuration;
            // Setting this replaces the whole configuration on the wrapped client, including its
            // default headers.
            set => this.BankSearchApi.Configuration = value;
        }

        public ExceptionFactory ExceptionFactory
        {
            get => this.BankSearchApi.ExceptionFactory;
            set => this.BankSearchApi.ExceptionFactory = value;
        }


        public string GetBasePath()
        {
            return DRALEVIA.Mobile.Models.Settings.BankSearchBaseUrl;
        }

        public async Task<BankSearchResponse> PaymentMethodsSearchBank(string query = null, int pageSize = 10)
        {
            // A null or empty query returns null without calling the API.
            if (string.IsNullOrEmpty(query)) return null;
            return await this.BankSearchApi.PaymentMethodsSearchBank(query, pageSize);
        }
    }
}
