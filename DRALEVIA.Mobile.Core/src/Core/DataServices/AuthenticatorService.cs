/*
 * Signs users in against the login API and keeps their credentials in a local credential store.
 * AuthenticateAsync sends the name and password; when a token comes back, it becomes a bearer
 * Authorization default header on the login API's configuration. AuthenticateAndCacheAsync turns
 * an email into a user name, signs in, finds the partner number, saves the account and then sets
 * the current profile. AuthenticateCachedUserAsync signs in again with the password already saved
 * in the store and reports each failure as an analytics event.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Models;
using static DRALEVIA.Mobile.Models.AppEnums;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;
using Unity;
using Constants = DRALEVIA.Mobile.Common.Constants;
using Microsoft.AppCenter.Analytics;
using DRALEVIA.Services.Client.Client;
using System.Text.RegularExpressions;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public class AuthenticatorService : IAuthenticatorService
    {
        private readonly ILoginApi loginService;
        private readonly ICustomerApi customerApi;
        private readonly ICredentialStoreService credentialStoreService;
        private readonly IUserProfileService userProfileService;

        public AuthenticatorService(ILoginApi loginService,
                                    ICustomerAccountApi customerAccountApi,
                                    ICustomerApi customerApi,
                                    ICredentialStoreService credentialStoreService,
                                    IUserProfileService userProfileService)
        {
            this.loginService = loginService;
            this.customerApi = customerApi;
            this.credentialStoreService = credentialStoreService;
            this.userProfileService = userProfileService;
        }

        /// <summary>
        /// Set by Unity property injection after the constructor runs, so it is not available
        /// inside the constructor.
        /// </summary>
        [Dependency]
        public Mobile.Models.Configuration Configuration { get; set; }


        public async Task<string> AuthenticateAsync(string userName, string password)
        {
            try
            {
                var request = new LoginRequest(userName, password, "extranet");
                var response = await this.loginService.LoginAsync(request);

                // Only a SitecoreResponseEntity with a non-empty token counts as success; any
                // other response falls through to the empty-string result.
                if (response is SitecoreResponseEntity entity)
                {
                    if (entity.Token.HasValue())
                    {
                        // The header goes on the login API's configuration, so later calls made
                        // through that configuration carry the token.
                        this.loginService.Configuration.AddDefaultHeader("Authorization", "Bearer " + entity.Token);
                        return entity.Token;
                    }
                }
            }
            catch (ApiException apiException)
            {
                // A 401 or 403 means the credentials were rejected, so it is swallowed and ends as
                // an empty string like any failed login; every other API error code propagates to
                // the caller.
                if (apiException.ErrorCode != 401 && apiException.ErrorCode != 403)
                {
                    throw apiException;
                }
            }

            // An empty string is the failure signal, and callers test it with HasValue.
            return string.Empty;
        }

        public async Task<AuthenticationEnum> AuthenticateCachedUserAsync(string userName, bool setCurrentProfile = false)
        {
            // A missing account and a missing stored password both map to ServiceError, each with
            // its own analytics event.
            var localAccount = await credentialStoreService.FindMatchingAccountAsync(userName);

            var properties = new Dictionary<string, string>
            {
                { "OS", Xamarin.Forms.Device.RuntimePlatform },
                { "UserName", userName }
            };

            if (localAccount == null)
            {
                Analytics.TrackEvent("Local account not found", properties);
                return AuthenticationEnum.ServiceError;
            }

            string storedPassword = localAccount.GetPropertyValue(AccountProperty.Password);

            if (string.IsNullOrEmpty(storedPassword))
            {
                Analytics.TrackEvent("Stored password is null", properties);
                return AuthenticationEnum.ServiceError;
            }

            // API errors other than 401 or 403 thrown by AuthenticateAsync are not caught here.
            var token = await AuthenticateAsync(userName, storedPassword);

            // The profile is set only when asked; a sign-in without it still succeeds.
            if (token.HasValue())
            {
                return setCurrentProfile ? await userProfileService.SetCurrentProfile(localAccount, token) : AuthenticationEnum.LoginSuccess;
            }
            else
            {
                // A stored password that the server now rejects also ends as ServiceError, not
                // AuthenticationError.
                var eventName = "Unknown authentication error";
                Analytics.TrackEvent(eventName, properties);
                return AuthenticationEnum.ServiceError;
            }
        }

        /// <summary>
        /// Looks in the local store first and calls the customer API only when no non-empty partner
        /// number is stored, then strips every non-digit from the result.
        /// </summary>
        private async Task<string> LocatePartnerNumberForUser(string userName)
        {
            if (string.IsNullOrEmpty(userName))
            {
                throw new ArgumentException("Argument value cannot be null or empty", nameof(userName));
            }

            var partnerNumber = string.Empty;

            var localAccount = await credentialStoreService.FindMatchingAccountAsync(userName);

            if (localAccount != null)
            {
                partnerNumber = localAccount.PartnerNumber;
            }

            if (string.IsNullOrEmpty(partnerNumber))
            {
                var response = await customerApi.CustomerGetUserBPAsync(userName);

                // Only a string response is taken as the partner number; any other response leaves
                // it empty and leads to the exception below.
                if (response is string BP)
                {
                    partnerNumber = BP;
                }
            }

            if (string.IsNullOrEmpty(partnerNumber))
            {
                throw new ArgumentException("Could not find matching partner information for the user name provided");
            }

            if (partnerNumber.HasValue())
            {
                // For example, "BP-00123" becomes "00123", while a value with no digits becomes
                // "", which makes AuthenticateAndCacheAsync return ServiceError.
                return Regex.Replace(partnerNumber, @"[^\d]", string.Empty);
            }
            else
            {
                throw new Exception("Could not locate matching partner information for the provided user");
            }
        }

        /// <summary>
        /// Returns an empty string instead of throwing when no local account matches, so the caller
        /// can fall back to the API.
        /// </summary>
        private async Task<string> LocateUsernameByEmailForUser(string email)
        {
            if (string.IsNullOrEmpty(email))
            {
                throw new ArgumentException("Argument value cannot be null or empty", nameof(email));
            }

            var userName = string.Empty;

            var localAccount = await credentialStoreService.FindMatchingEmailAccountAsync(email);

            if (localAccount != null && !string.IsNullOrEmpty(localAccount.UserName))
            {
                userName = localAccount.UserName;
            }

            return userName;
        }

        public async Task<AuthenticationEnum> AuthenticateAndCacheAsync(string userName, string password, bool biometricEnabled = false, bool rememberUserEnabled = false, bool isTORRADORAlreadyLoggedIn = false, bool isAppTourDismissed = false, string emergencyNotificationDismissed = "")
        {
            string email = string.Empty;
            // Input that matches the email pattern is resolved to a user name, and the original
            // email is kept so it can be saved with the account.
            if (Regex.IsMatch(userName, Constants.REGEX_EMAIL, RegexOptions.IgnoreCase))
            {
                email = userName;
                userName = await LocateUsernameByEmailForUser(email);
                if (string.IsNullOrEmpty(userName))
                {
                    userName = await customerApi.GetUsernameByEmailAsync(email);
                    if (string.IsNullOrEmpty(userName))
                    {
                        // An email that resolves to no user name is reported as
                        // AuthenticationError before any sign-in is tried.
                        return AuthenticationEnum.AuthenticationError;
                    }
                }
            }

            var accessToken = await AuthenticateAsync(userName, password);

            if (accessToken.HasValue())
            {
                // This can throw ArgumentException when no partner number is found, and that
                // exception propagates to the caller.
                var partnerNumber = await LocatePartnerNumberForUser(userName);

                if (string.IsNullOrEmpty(partnerNumber))
                {
                    return AuthenticationEnum.ServiceError;
                }

                // The account is saved only after a successful sign-in and partner-number lookup,
                // so a wrong password never overwrites stored credentials.
                var updatedAccount = await credentialStoreService.SaveAsync(userName, password, partnerNumber, biometricEnabled, rememberUserEnabled, isTORRADORAlreadyLoggedIn, isAppTourDismissed, email);

                if (updatedAccount == null)
                {
                    throw new Exception("There was a problem updating the local account");
                }

                // The final result comes from SetCurrentProfile, not from the sign-in itself.
                return await userProfileService.SetCurrentProfile(updatedAccount, accessToken);
            }
            else
            {
                return AuthenticationEnum.AuthenticationError;
            }
        }
    }
}
