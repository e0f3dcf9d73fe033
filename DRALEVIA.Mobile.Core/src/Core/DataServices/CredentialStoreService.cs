/*
 * Keeps the app's saved login accounts as one JSON list in SecureStorage under the
 * application-name key, with a settings-based single-account path used when the debug flag is set.
 * SaveAsync replaces any stored account with the same username and appends the new one, so the
 * list ends with the most recently saved account. FindAccountAsync and the two matching lookups
 * read only that last entry. MigrateAllAccountsAsync merges accounts from the older Xamarin.Auth
 * AccountStore into the same list once, guarded by a flag in SecureStorage.
 * FindAccountsForServiceAsync is the shared reader behind saving, lookup and migration.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
using Xamarin.Auth;
using Newtonsoft.Json;
using DRALEVIA.Mobile.Core.Models;
using System.Collections.Concurrent;
using System.Reactive.Subjects;
using DRALEVIA.Mobile.Common;
using Xamarin.Essentials;
using Xamarin.Forms;
using Plugin.Settings;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public class CredentialStoreService : ICredentialStoreService
    {
        /// <summary>
        /// When true, SaveAsync and FindAccountAsync use a single JSON account in app settings
        /// under "DebugAccount" instead of the SecureStorage list; as a readonly field initialised
        /// to false, that path is not taken here.
        /// </summary>
        private readonly bool debugggerEnabled = false;

        /// <summary>
        /// Builds an Account keyed by userName, records the login details and per-user flags as
        /// account properties, wraps it in a LocalAccount and persists it through
        /// SaveAsync(Account). The LocalAccount is returned even when that save skips storing it,
        /// as it does for admin accounts.
        /// </summary>
        public async Task<LocalAccount> SaveAsync(string userName, string password,
            string partnerNumber,
            bool enableBiometricAuthentication = false,
            bool rememberUser = false,
            bool isTORRADORAlreadyLoggedIn = false,
            bool isAppTourDismissed = false,
            string email = "")
        {
            var account = new Account(userName);
            // Domain is always set to "extranet"; callers cannot choose it.
            account.SetPropertyValue(AccountProperty.Domain, "extranet");
            account.SetPropertyValue(AccountProperty.PartnerNumber, partnerNumber);
            account.SetPropertyValue(AccountProperty.RememberUserEnabled, rememberUser);
            account.SetPropertyValue(AccountProperty.BiometricEnabled, enableBiometricAuthentication);
            account.SetPropertyValue(AccountProperty.TORRADORUserAlreadyLoggedIn, isTORRADORAlreadyLoggedIn);
            account.SetPropertyValue(AccountProperty.IsAppTourDismissed, isAppTourDismissed);
            account.SetPropertyValue(AccountProperty.Email, email);

            // The username is stored both as the Account's own username and as a property;
            // SaveAsync deduplicates on the former.
            account.SetPropertyValue(AccountProperty.Username, userName);
            account.SetPropertyValue(AccountProperty.Password, password);

            var localAccount = new LocalAccount(account);
            if (localAccount != null)
            {
                await this.SaveAsync((Account)localAccount);
            }

            return localAccount;
        }

        /// <summary>
        /// Upserts by exact, case-sensitive username: "jdoe" replaces an existing "jdoe" but is
        /// stored beside "JDoe". Removing and then appending moves the saved account to the end of
        /// the list, which is the entry FindAccountAsync returns.
        /// </summary>
        public async Task SaveAsync(Account account)
        {
            // Null accounts and accounts for which IsAdminUser is true are never persisted.
            if (account == null || account.IsAdminUser())
            {
                return;
            }
            if (debugggerEnabled)
            {
                CrossSettings.Current.AddOrUpdateValue("DebugAccount", JsonConvert.SerializeObject(account));
                return;
            }

            var serviceId = Constants.APPLICATION_NAME;

            var existingAccounts = await FindAccountsForServiceAsync(serviceId);

            var accounts = existingAccounts;

            accounts.RemoveAll(existing => existing.Username == account.Username);

            accounts.Add(account);

            var serializedAccounts = JsonConvert.SerializeObject(accounts);

            // The whole list is rewritten in one SetAsync, so every stored account is serialized
            // again on each save.
            await SecureStorage.SetAsync(serviceId, serializedAccounts);
        }

        /// <summary>
        /// Only the most recently saved account is compared, case-insensitively: with "JDoe" stored
        /// last, "jdoe" matches, but an older stored "asmith" never does and yields null.
        /// </summary>
        public async Task<LocalAccount> FindMatchingAccountAsync(string userName)
        {
            var account = await this.FindAccountAsync();
            if (account != null)
            {
                var isMatching = string.Equals(account.UserName, userName, StringComparison.InvariantCultureIgnoreCase);
                if (isMatching)
                {
                    return account;
                }
            }

            return null;
        }

        /// <summary>
        /// Same rule as FindMatchingAccountAsync, applied to the Email property of the last saved
        /// account.
        /// </summary>
        public async Task<LocalAccount> FindMatchingEmailAccountAsync(string email)
        {
            var account = await this.FindAccountAsync();
            if (account != null)
            {
                var isMatching = string.Equals(account.Email, email, StringComparison.InvariantCultureIgnoreCase);
                if (isMatching)
                {
                    return account;
                }
            }

            return null;
        }
        /// <summary>
        /// Returns the last account in the stored list, or null when the list is empty; the debug
        /// path instead reads the single account kept in settings.
        /// </summary>
        public async Task<LocalAccount> FindAccountAsync()
        {
            if (debugggerEnabled)
            {
                var debugAccount = CrossSettings.Current.GetValueOrDefault("DebugAccount", string.Empty);
                if (!debugAccount.HasValue())
                {
                    return null;
                }
                var account = JsonConvert.DeserializeObject<Account>(debugAccount);
                if (account == null)
                {
                    return null;
                }
                return GetLocalAccount(account);
            }

            var accounts = await FindAccountsForServiceAsync(Constants.APPLICATION_NAME);
            if (accounts != null && accounts.Any())
            {
                var account = accounts.LastOrDefault();
                if (account != null)
                {
                    return GetLocalAccount(account);
                }
            }

            return null;
        }

        /// <summary>
        /// The biometric-enrollment flag comes from a single app-wide setting, not from the
        /// account, so every LocalAccount built here carries the same value.
        /// </summary>
        private LocalAccount GetLocalAccount(Account account)
        {
            var isBiometricEnrollmentCompleted = CrossSettings.Current.GetValueOrDefault("BiometricEnrollmentCompleted", false);
            return new LocalAccount(account)
            {
                IsBiometricEnrollmentCompleted = isBiometricEnrollmentCompleted
            };
        }

        /// <summary>
        /// Returns false without changes once the migration flag holds "1". Otherwise appends each
        /// AccountStore account whose username is not already in the SecureStorage list, so
        /// existing entries win, then writes the merged list, sets the flag and returns true.
        /// </summary>
        public async Task<bool> MigrateAllAccountsAsync()
        {
            var serviceId = Constants.APPLICATION_NAME;
            var isMigrated = await SecureStorage.GetAsync("XamarinAuthAccountStoreMigrated" + serviceId);
            if (isMigrated == "1")
            {
                return false;
            }

            var accountStoreAccounts = AccountStore.Create().FindAccountsForService(serviceId);
            var existingAccounts = await FindAccountsForServiceAsync(serviceId);
            var accounts = existingAccounts;
            foreach (var account in accountStoreAccounts)
            {
                if (!accounts.Any(existing => existing.Username == account.Username))
                {
                    accounts.Add(account);
                }
            }
            var serializedAccounts = JsonConvert.SerializeObject(accounts);

            await SecureStorage.SetAsync(serviceId, serializedAccounts);
            await SecureStorage.SetAsync("XamarinAuthAccountStoreMigrated" + serviceId, "1"); //flag to avoid overlapping accounts on future logins.

            return true;
        }

        /// <summary>
        /// Reads the JSON list stored under serviceId. Missing text, which makes JsonConvert throw
        /// on a null string, or text that fails to parse yields a new empty list instead of an
        /// exception.
        /// </summary>
        public async Task<List<Account>> FindAccountsForServiceAsync(string serviceId)
        {
            var acctString = await SecureStorage.GetAsync(serviceId);
            List<Account> accounts;
            try
            {
                accounts = JsonConvert.DeserializeObject<List<Account>>(acctString);
            }
            catch
            {
                accounts = new List<Account>();
            }

            return accounts;
        }
    }
}
