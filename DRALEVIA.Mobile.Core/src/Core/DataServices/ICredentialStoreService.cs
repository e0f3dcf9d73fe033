/*
 * Declares a credential store built on Xamarin.Auth Account: saving from separate fields or from a
 * ready Account, finding a LocalAccount by user name, by email or with no key, migrating stored
 * accounts, and listing the Accounts for a service id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Core.Models;
using Xamarin.Auth;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface ICredentialStoreService
    {
        /// <summary>
        /// Only the user name, password and partner number are required; the flags default to false
        /// and the email to empty.
        /// </summary>
        Task<LocalAccount> SaveAsync(string userName, string password, string partnerNumber, bool enableBiometricAuthentication = false, bool rememberUser = false, bool isTORRADORAlreadyLoggedIn = false, bool isAppTourDismissed = false, string email = "");

        Task SaveAsync(Account account);

        Task<LocalAccount> FindMatchingAccountAsync(string userName);

        Task<LocalAccount> FindMatchingEmailAccountAsync(string email);

        Task<LocalAccount> FindAccountAsync();

        Task<bool> MigrateAllAccountsAsync();

        Task<List<Account>> FindAccountsForServiceAsync(string serviceId);

    }
}
