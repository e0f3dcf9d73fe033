/*
 * Holds the signed-in user's profile around a LocalAccount: access token, contact details,
 * contract accounts and the selected account. Only the public constructor is callable from
 * outside. It chains through the private ones, so every instance gets a LocalAccount, an access
 * token and a fresh CorrelationId. SelectAccount changes the selection.
 */
using System;
using System.Collections.Generic;
using DRALEVIA.Mobile.Models;

namespace DRALEVIA.Mobile.Core.Models
{

    public class UserProfile
    {
        /// <summary>
        /// Starts with an empty handler, so invoking the event works even when nothing has
        /// subscribed.
        /// </summary>
        public event Action<UserProfile> AccountSelected = (profile) => { };
        private UserProfile()
        {
        }

        private UserProfile(LocalAccount account) : this()
        {
            // A new random Guid for each instance. Its setter is private, so it stays fixed after
            // construction.
            CorrelationId = Guid.NewGuid().ToString();
            LocalAccount = account;
        }

        public UserProfile(LocalAccount account, string accessToken) : this(account)
        {
            AccessToken = accessToken;
        }

        public string CorrelationId { get; private set; }

        private bool IsDebugMode { get; set; }

        public string AccessToken { get; set; }

        public string PartnerNumber { get; set; }

        public string AccountOwner { get; set; }

        public string HomePhoneNumber { get; set; }

        public string CellPhoneNumber { get; set; }

        public string WorkPhoneNumber { get; set; }

        public string WorkPhoneNumberExtension { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string SecurityQuestion { get; set; }

        public string UserName { get; set; }

        public string SelectedAccountNumber { get; set; }

        public string SelectedEsiId { get; set; }

        public string EmailAddress { get; set; }

        public Address MailingAddress { get; set; }

        public List<CustomerAccountModel> ContractAccounts { get; set; }

        public bool IsPastDueWarningPending { get; set; }

        public bool IsCashOnly { get; set; }

        public bool IsFraud { get; set; }

        public string EnrollmentChannel { get; set; }

        public int LoginCount { get; set; }

        /// <summary>
        /// True only when EnrollmentChannel is exactly "2", LoginCount is 0 and
        /// LocalAccount.IsTORRADORUserAlreadyLoggedIn is false. It reads LocalAccount, which the
        /// constructors always assign.
        /// </summary>
        public bool ShouldDisplayMultiWelcomeMessage => EnrollmentChannel == "2" && LoginCount == 0 && !LocalAccount.IsTORRADORUserAlreadyLoggedIn;

        /// <summary>
        /// Reads LocalAccount on every access, so dismissing the tour there is reflected here
        /// immediately.
        /// </summary>
        public bool ShowAppTour => !LocalAccount.IsAppTourDismissed;

        public LocalAccount LocalAccount { get; private set; }

        /// <summary>
        /// Sets both values together and checks neither against ContractAccounts. It does not raise
        /// AccountSelected.
        /// </summary>
        public void SelectAccount(string accountNumber, string esiId)
        {
            SelectedAccountNumber = accountNumber;
            SelectedEsiId = esiId;
        }
    }
}
