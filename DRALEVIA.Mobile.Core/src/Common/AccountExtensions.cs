/*
 * Reads and writes string entries in the Properties dictionary of a Xamarin.Auth Account. Entries
 * are keyed either by a raw name or by an AccountProperty member. The typed flag readers all go
 * through GetPropertyValue and parse the text with bool.TryParse. They fall back to false on a
 * null account, a missing key or unparseable text. SetPropertyValue stores values as strings, so a
 * flag written through the object overload (true becomes "True") reads back as true through the
 * matching Is... method.
 */
using System;
using DRALEVIA.Mobile.Models;
using Xamarin.Auth;

namespace DRALEVIA.Mobile.Common
{
    public static class AccountExtensions
    {
             
        /// <summary>
        /// A null account, null Properties or an absent key all yield string.Empty rather than
        /// null, while a key stored with a null value returns that null. Only a null or empty name
        /// throws.
        /// </summary>
        public static string GetPropertyValue(this Account account, string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentException("The property name was either null or empty", nameof(propertyName));
            }

            if (account != null && account.Properties != null && account.Properties.TryGetValue(propertyName, out string propertyValue))
            {
                return propertyValue;
            }

            return string.Empty;
        }

        /// <summary>
        /// Converts the enum member with GetStringValue and delegates to the string overload, so
        /// the same empty-name check and fallbacks apply. Because this is an extension call, a null
        /// account still reaches the string overload and gets string.Empty instead of an exception.
        /// </summary>
        public static string GetPropertyValue(this Account account, AccountProperty property)
        {
            return account.GetPropertyValue(property.GetStringValue());
        }

        public static bool IsRememberUserEnabled(this Account account)
        {
            if (account != null)
            {
                // bool.TryParse accepts "true" or "True" regardless of case. An absent key comes
                // back as string.Empty, which fails parsing, so the method returns false. The
                // other flag readers below follow the same steps, each with its own property.
                bool isSuccessfull = bool.TryParse(account.GetPropertyValue(AccountProperty.RememberUserEnabled), out bool value);
                if (isSuccessfull)
                {
                    return value;
                }
            }

            return false;
        }
        public static bool IsTORRADORUserAlreadyLoggedIn(this Account account)
        {
            if (account != null)
            {
                bool isSuccessfull = bool.TryParse(account.GetPropertyValue(AccountProperty.TORRADORUserAlreadyLoggedIn), out bool value);
                if (isSuccessfull)
                {
                    return value;
                }
            }

            return false;
        }      

        public static bool IsAppTourDismissed(this Account account)
        {
            if (account != null)
            {
                bool isSuccessfull = bool.TryParse(account.GetPropertyValue(AccountProperty.IsAppTourDismissed), out bool value);
                if (isSuccessfull)
                {
                    return value;
                }
            }

            return false;
        }

        public static bool IsBiometricAuthEnabled(this Account account)
        {
            if (account != null)
            {
                bool isSuccessfull = bool.TryParse(account.GetPropertyValue(AccountProperty.BiometricEnabled), out bool value);
                if (isSuccessfull)
                {
                    return value;
                }
            }

            return false;
        }

        public static bool IsBiometricEnrollmentCompleted(this Account account)
        {
            if (account != null)
            {
                bool isSuccessfull = bool.TryParse(account.GetPropertyValue(AccountProperty.BiometricEnrollmentCompleted), out bool value);
                if (isSuccessfull)
                {
                    return value;
                }
            }
            return false;
        }

        public static bool IsAdminUser(this Account account)
        {
            if (account != null)
            {
                bool isSuccessfull = bool.TryParse(account.GetPropertyValue(AccountProperty.IsAdminUser), out bool value);
                if (isSuccessfull)
                {
                    return value;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the same account so calls can be chained, and an existing key is overwritten.
        /// When Properties is null, nothing is stored and no error is raised.
        /// </summary>
        public static Account SetPropertyValue(this Account account, string propertyName, string propertyValue)
        {
            if (account == null)
            {
                throw new ArgumentNullException(nameof(account));
            }

            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentException("Property name cannot be null or empty", nameof(propertyName));
            }

            if (account.Properties != null)
            {
                account.Properties[propertyName] = propertyValue;
            } 
            return account;
        }

        public static Account SetPropertyValue(this Account account, AccountProperty property, object value)
        {
            // A null value is passed through as null, while any other value is stored as its
            // ToString text.
            return account.SetPropertyValue(property.GetStringValue(), value != null ? value.ToString() : null);
        }        
    }
}
