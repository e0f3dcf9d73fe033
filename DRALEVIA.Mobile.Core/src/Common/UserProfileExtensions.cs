/*
 * Formats postal addresses as one-line or two-line text and finds the account a user profile
 * currently has selected. In both formats, a post office box number, when HasValue reports one,
 * replaces the street number and name.
 */
using System;
using DRALEVIA.Mobile.Core.Common;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;

namespace DRALEVIA.Mobile.Common
{
    public static class UserProfileExtensions
    {
        public static string GetFormattedString(this Address address)
        {
            if (address.PostOfficeBoxNumber.HasValue())
            {
                return $"P.O. Box {address.PostOfficeBoxNumber}, {address.City}, {address.State} {address.PostalCode}";
            }

            return $"{address.StreetNumber} {address.StreetName}, {address.City}, {address.State} {address.PostalCode}";
        }

        /// <summary>
        /// Uses the same layout as GetFormattedString, except that the street or box part and the
        /// city line are separated by Environment.NewLine.
        /// </summary>
        public static string GetFormattedMultiLineString(this Address address)
        {
            if (address.PostOfficeBoxNumber.HasValue())
            {
                return $"P.O. Box {address.PostOfficeBoxNumber}{System.Environment.NewLine}{address.City}, {address.State} {address.PostalCode}";
            }

            return $"{address.StreetNumber} {address.StreetName}{System.Environment.NewLine}{address.City}, {address.State} {address.PostalCode}";

        }
        public static CustomerAccountModel GetSelectedAccount(this UserProfile profile)
        {
            // List.Find returns the first account whose account number and EsiId both match the
            // selected pair, or null if none matches.
            return profile.ContractAccounts.Find(acct => acct.AccountNumber == profile.SelectedAccountNumber && acct.EsiId == profile.SelectedEsiId);
        }

        public static ServiceAddress GetSelectedServiceAddress(this UserProfile profile)
        {
            var account = GetSelectedAccount(profile);
            // The null-conditional access turns a missing selected account into a null address
            // instead of an exception.
            return account?.ServiceAddress;
        }
    }
}
