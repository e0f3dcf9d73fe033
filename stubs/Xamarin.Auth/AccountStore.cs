// Stand-in for Xamarin.Auth's AccountStore: the device's account store, kept in memory for the life of the process, per service id.
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Auth
{
    public class AccountStore
    {
        private static readonly Dictionary<string, List<Account>> accountsByService = new Dictionary<string, List<Account>>();

        public static AccountStore Create()
        {
            return new AccountStore();
        }

        public IEnumerable<Account> FindAccountsForService(string serviceId)
        {
            lock (accountsByService)
            {
                return accountsByService.TryGetValue(serviceId, out var accounts) ? accounts.ToList() : new List<Account>();
            }
        }

        /// <summary>
        /// Stores the account for the service, replacing a stored one with the same username.
        /// </summary>
        public void Save(Account account, string serviceId)
        {
            lock (accountsByService)
            {
                if (!accountsByService.TryGetValue(serviceId, out var accounts))
                {
                    accountsByService[serviceId] = accounts = new List<Account>();
                }
                accounts.RemoveAll(existing => existing.Username == account.Username);
                accounts.Add(account);
            }
        }
    }
}
