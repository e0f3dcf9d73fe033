/*
 * Logs a user in by loading customer data through the customer API, checking it against the local
 * account, and registering a UserProfile per application in the container. SetCurrentProfile with
 * an account and token reports failures as AuthenticationEnum values, throws for a missing local
 * account or an unsupported account type, and records Analytics events along the way. The other
 * methods read or change that registered profile, and ReloadCurrentProfile repeats the login with
 * the stored credentials.
 */
using AutoMapper;
using Microsoft.AppCenter.Analytics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Common;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.Common;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Core.Unity;
using DRALEVIA.Mobile.Models;
using static DRALEVIA.Mobile.Models.AppEnums;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using Xamarin.Auth;


namespace DRALEVIA.Mobile.Core.DataServices
{
    public class UserProfileService : IUserProfileService
    {
        private readonly IMapper mapper;

        private readonly ICustomerApi customerService;

        private readonly IContainerAdapter containerAdapter;

        private readonly ICredentialStoreService credentialStoreService;

        /// <summary>
        /// Both events start with an empty handler, so they can be invoked without a null check.
        /// </summary>
        public event System.Action<UserProfile> ProfileChanged = delegate (UserProfile profile) { };
        public event System.Action<UserProfile> AccountSelectionChanged = delegate (UserProfile profile) { };

        public UserProfileService(ICustomerApi customerService, ICredentialStoreService credentialStoreService, IContainerAdapter containerAdapter, IMapper mapper)
        {
            this.mapper = mapper;
            this.customerService = customerService;
            this.containerAdapter = containerAdapter;
            this.credentialStoreService = credentialStoreService;
        }

        public async System.Threading.Tasks.Task<DRALEVIA.Mobile.Models.AppEnums.AuthenticationEnum> SetCurrentProfile(DRALEVIA.Mobile.Core.Models.LocalAccount localAccount, string accessToken)
        {
            // Shared property bag for every Analytics event in this method; some branches add
            // entries before tracking.
            Dictionary<string, string> eventProperties = new Dictionary<string, string>
            {
                {
                    "OS",
                    Xamarin.Forms.Device.RuntimePlatform
                }
            };

            // An empty user name or partner number is treated like a null account: the event is
            // tracked and an ArgumentNullException is thrown instead of a status being returned.
            if (localAccount == null || string.IsNullOrEmpty(localAccount.UserName) || string.IsNullOrEmpty(localAccount.PartnerNumber))
            {
                string setProfileEventName = "InvalidLocalAccount";
                Analytics.TrackEvent(setProfileEventName, eventProperties);
                throw new ArgumentNullException("localAccount");
            }

            ServiceResult<CustomerData> customerResult = await ApiExtensions.CallAsync<ICustomerApi, CustomerData>(customerService, (api) => api.CustomerGetAsync(localAccount.PartnerNumber, localAccount.UserName), null);

            // A null result, missing response, error flag or empty result all count as a service
            // error.
            if (customerResult == null || customerResult.Response == null || customerResult.HasError || customerResult.IsEmpty)
            {
                string invalidResponseEvent = "Invalid CustomerGetAsync response";
                Analytics.TrackEvent(invalidResponseEvent, eventProperties);
                return AuthenticationEnum.ServiceError;
            }

            CustomerData customer = customerResult.Response;

            string extranetUsernameFormat = string.Format(@"{0}\{1}", "extranet", localAccount.UserName);
            // A customer without contract accounts is rejected with an exception unless classified
            // as INDIVIDUAL; individuals continue to the checks below.
            if (customer != null && customer.ContractAccounts.NullOrEmpty())
            {
                if (customer.CustomerClassification != CustomerData.CustomerClassificationEnum.INDIVIDUAL)
                {
                    eventProperties.Add("CustomerClassification", customer.CustomerClassification.ToString());
                    string unsupportedAccountEvent = "Account not supported";
                    Analytics.TrackEvent(unsupportedAccountEvent, eventProperties);
                    throw new ApplicationException("Your account type is not supported. Please call 1-800-555-0100 for assistance.");
                }
            }

            string eventName = "Service username does not match localusername";
            // The service user name must equal extranet\ plus the local user name, ignoring case;
            // e.g. local jdoe matches EXTRANET\JDoe. A mismatch logs both names and returns
            // AuthenticationError.
            if ((customer == null) || (customer?.UserName?.ToLower() != extranetUsernameFormat?.ToLower()))
            {
                eventProperties.Add("ServiceUsername", customer?.UserName?.ToLower());
                eventProperties.Add("LocalUsername", extranetUsernameFormat?.ToLower());
                Analytics.TrackEvent(eventName, eventProperties);
                return AuthenticationEnum.AuthenticationError;
            }

            // Accounts come from mapping the whole customer object; an empty list ends the login
            // with ServiceError.
            var contractAccounts = mapper.Map<IEnumerable<CustomerAccountModel>>(customer).ToList();

            if ((contractAccounts == null) || !contractAccounts.Any())
            {
                string noContractAccountEvent = "There is no contract account";
                Analytics.TrackEvent(noContractAccountEvent, eventProperties);
                return AuthenticationEnum.ServiceError;
            }

            // Prefers the customer's default account and falls back to the first mapped one; the
            // list is non-empty here, so selectedAccount is not null.
            CustomerAccountModel selectedAccount = contractAccounts.FirstOrDefault(acct => acct.AccountNumber == customer.DefaultAccountNumber);

            if (selectedAccount == null)
            {
                selectedAccount = contractAccounts.FirstOrDefault();
            }

            var deviceId = Guid.NewGuid().ToString();

            var MailingAddress = mapper.Map<DRALEVIA.Mobile.Models.Address>(customer.MailingAddress);

            // Nullable flags default to false and the login count to 0; a past-due warning is
            // pending when the selected account's dunning level is above NA.
            var currentProfile = new UserProfile(localAccount, accessToken)
            {
                UserName = localAccount.UserName,
                FirstName = customer.FirstName,
                LastName = customer.LastName,
                AccountOwner = customer.AccountOwner,
                PartnerNumber = customer.Identity.PersonPartnerNumber,
                ContractAccounts = contractAccounts.ToList(),
                SelectedAccountNumber = selectedAccount.AccountNumber, // default account if set for credential
                IsPastDueWarningPending = selectedAccount.DunningLevel > ContractAccountDetail.DunningLevelEnum.NA,
                HomePhoneNumber = customer.HomePhone,
                WorkPhoneNumber = customer.WorkPhone,
                WorkPhoneNumberExtension = customer.WorkPhoneExtension,
                CellPhoneNumber = customer.CellPhone,
                SelectedEsiId = selectedAccount.EsiId,
                EmailAddress = customer.PrimaryEmail,
                SecurityQuestion = customer.SecurityQuestion,
                MailingAddress = MailingAddress,
                IsCashOnly = (customer.IsCashOnly.GetValueOrDefault()),
                IsFraud = (customer.IsFraud.GetValueOrDefault()),
                EnrollmentChannel = customer.EnrollmentChannel,
                LoginCount = customer.LoginCount.GetValueOrDefault(0)
            };

            // Calls the synchronous overload to register the profile, not this method again.
            this.SetCurrentProfile(currentProfile);
            return AuthenticationEnum.LoginSuccess;

        }

        /// <summary>
        /// Passes the current profile to the given update handler.
        /// </summary>
        /// <param name="updateHandler">The handler that updates the current profile.</param>
        public void UpdateProfile(Action<UserProfile> updateHandler)
        {
            // A null handler is ignored; the handler receives null when no profile is registered.
            if (updateHandler != null)
            {
                updateHandler(GetCurrentProfile());
            }
        }

        /// <summary>
        /// Sets the current profile.
        /// </summary>
        /// <param name="profile">The profile.</param>
        public void SetCurrentProfile(UserProfile profile)
        {
            // The per-application instance registered here is what GetCurrentProfile and
            // HasProfile read back.
            containerAdapter.RegisterInstance(profile, LifetimeManagerType.PerApplication);
        }

        public void SetSelectedAccount(string accountNumber, string esiId)
        {
            UserProfile profile = this.GetCurrentProfile();

            // Does nothing when no profile is registered.
            if (profile != null)
            {
                profile.SelectAccount(accountNumber, esiId);
            }
        }

        /// <summary>
        /// Determines whether a current profile is registered.
        /// </summary>
        /// <returns></returns>
        public bool HasProfile()
        {
            return containerAdapter.IsRegistered<UserProfile>();
        }

        public async Task<AuthenticationEnum> ReloadCurrentProfile()
        {
            var profile = GetCurrentProfile();
            if (profile != null)
            {
                var selectedAccount = profile.SelectedAccountNumber;
                var selectedEsiid = profile.SelectedEsiId;
                // Re-runs the full login with the stored account and token, which picks the
                // default account again, so the previous selection is restored only on
                // LoginSuccess.
                var status = await this.SetCurrentProfile(profile.LocalAccount, profile.AccessToken);

                if (status == AuthenticationEnum.LoginSuccess)
                {
                    this.SetSelectedAccount(selectedAccount, selectedEsiid);
                }

                // ReloadSuccess is returned whenever a profile existed, even if the login status
                // was an error; exceptions from the login still propagate.
                return AuthenticationEnum.ReloadSuccess;
            }

            return AuthenticationEnum.ReloadFailed;
        }

        /// <summary>
        /// Gets the current profile.
        /// </summary>
        /// <returns></returns>
        public UserProfile GetCurrentProfile()
        {
            // Returns null instead of resolving when nothing is registered.
            if (containerAdapter.IsRegistered<UserProfile>())
            {
                return containerAdapter.Resolve<UserProfile>();
            }

            return null;
        }
    }
}
