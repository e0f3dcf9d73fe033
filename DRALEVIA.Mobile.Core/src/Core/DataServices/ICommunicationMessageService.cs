/*
 * Declares fetching communication messages for a partner, user partner, contract account and user
 * level; forceRefresh has no default, so each caller must choose it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface ICommunicationMessageService
    {
        Task<ServiceResult<List<UserCommunicationMessages>>> GetCommunicationMessages(string businessPartnerNumber,
            string userBusinessPartnerNumber, string contractAccountNumber, string userLevel, bool forceRefresh);
    }
}
