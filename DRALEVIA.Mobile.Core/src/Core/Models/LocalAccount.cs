using System;

using Xamarin.Auth;
using DRALEVIA.Mobile.Common;

namespace DRALEVIA.Mobile.Core.Models
{
    /// <summary>
    /// Device account wrapper.
    /// </summary>
    public class LocalAccount
    {
        /// <summary>
        /// Device account wrapper.
        /// </summary>
        /// <param name="userName">Account user name.</param>
        /// <param name="impersonatingUserName">Account impersonating user name.</param>
        public LocalAccount(string userName, string impersonatingUserName = null)
        {
            // Whitespace-only names are rejected as well as null and empty ones.
            if (string.IsNullOrWhiteSpace(userName))
            {
                throw new ArgumentException("The user name cannot be null or empty.", nameof(userName));
            }

            // An impersonating name without content leaves ImpersonatingUserName null.
            if (StringExtensions.HasValue(impersonatingUserName))
            {
                this.ImpersonatingUserName = impersonatingUserName;
            }

            this.LocalDeviceAccount = new Account(userName);
        }

        /// <summary>
        /// Device account wrapper.
        /// </summary>
        /// <param name="localDeviceAccount">Local device account.</param>
        public LocalAccount(Account localDeviceAccount)
        {
            // No null check here; members that use the account throw if it is null.
            this.LocalDeviceAccount = localDeviceAccount;
        }

        /// <summary>
        /// Implicitly converts to Device account.
        /// </summary>
        /// <returns>The device account.</returns>
        /// <param name="account">Account.</param>
        public static implicit operator Account(LocalAccount account)
        {
            // A null LocalAccount converts to a null Account.
            return account?.LocalDeviceAccount;
        }

        /// <summary>
        /// Gets or sets the device account instance.
        /// </summary>
        /// <value>The local device account.</value>
        Account LocalDeviceAccount { get; set; }

        /// <summary>
        /// Gets the Impersonating user name.
        /// </summary>
        /// <value>The impersonating user name.</value>
        public string ImpersonatingUserName { get; private set; }

        /// <summary>
        /// Gets or sets the account user name.
        /// </summary>
        /// <value>The user name.</value>
        public string UserName
        {
            get{ return this.LocalDeviceAccount.Username; }
            set { this.LocalDeviceAccount.Username = value; }
        }

        /// <summary>
        /// Gets whether the account has a stored credential.
        /// </summary>
        /// <value>The account has a credential.</value>
        public bool HasCredential
        {
            // True only when the stored password has content.
            get { return this.LocalDeviceAccount.GetPropertyValue(AccountProperty.Password).HasValue(); }
        }

        /// <summary>
        /// Gets or sets the partner number.
        /// </summary>
        /// <value>The partner number.</value>
        public string PartnerNumber
        {
            get { return this.LocalDeviceAccount.GetPropertyValue(AccountProperty.PartnerNumber); }
            set { this.LocalDeviceAccount.SetPropertyValue(AccountProperty.PartnerNumber, value); }
        }

        /// <summary>
        /// Gets or sets the Domain name.
        /// </summary>
        public string DomainName
        {
            get { return this.LocalDeviceAccount.GetPropertyValue(AccountProperty.Domain); }
            set { this.LocalDeviceAccount.SetPropertyValue(AccountProperty.Domain, value); }
        }

        /// <summary>
        /// Gets or sets whether the biometric authentication is enabled on the shared secure device.
        /// </summary>
        /// <value>The biometric auth is enabled.</value>
        public bool IsBiometricAuthenticationEnabled
        {
            get { return this.LocalDeviceAccount.IsBiometricAuthEnabled(); }
            set { this.LocalDeviceAccount.SetPropertyValue(AccountProperty.BiometricEnabled, value); }
        }

        /// <summary>
        /// Gets or sets whether the biometric enrollment is completed for the user.
        /// </summary>
        /// <value>the enrollment completed.</value>
        public bool IsBiometricEnrollmentCompleted
        {
            get { return this.LocalDeviceAccount.IsBiometricEnrollmentCompleted(); }
            set { this.LocalDeviceAccount.SetPropertyValue(AccountProperty.BiometricEnrollmentCompleted, value); }
        }

        /// <summary>
        /// Gets or sets the remember user.
        /// </summary>
        /// <value>The remember user.</value>
        public bool IsRememberUserEnabled
        {
            get { return this.LocalDeviceAccount.IsRememberUserEnabled(); }
            set { this.LocalDeviceAccount.SetPropertyValue(AccountProperty.RememberUserEnabled, value); }
        }

        /// <summary>
        /// Gets or sets whether MyMobile user is already logged in on the shared secure device.
        /// </summary>
        /// <value>the User Is reset to false on app restart.</value>
        public bool IsTORRADORUserAlreadyLoggedIn
        {
            get { return this.LocalDeviceAccount.IsTORRADORUserAlreadyLoggedIn(); }
            set { this.LocalDeviceAccount.SetPropertyValue(AccountProperty.TORRADORUserAlreadyLoggedIn, value); }
        }

        /// <summary>
        /// Gets or sets whether logged in user is admin user(CCMT) on the shared secure device.
        /// </summary>
        /// <value>Is admin user.</value>
        public bool IsAdminUser
        {
            get { return this.LocalDeviceAccount.IsAdminUser(); }
            set { this.LocalDeviceAccount.SetPropertyValue(AccountProperty.IsAdminUser, value); }
        }

        /// <summary>
        /// Gets or sets whether the app tour dismissed.
        /// </summary>
        /// <value>the app tour dismissed.</value>
        public bool IsAppTourDismissed
        {
            get { return this.LocalDeviceAccount.IsAppTourDismissed(); }
            set { this.LocalDeviceAccount.SetPropertyValue(AccountProperty.IsAppTourDismissed, value); }
        }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>The email.</value>
        public string Email
        {
            get { return this.LocalDeviceAccount.GetPropertyValue(AccountProperty.Email); }
            set { this.LocalDeviceAccount.SetPropertyValue(AccountProperty.Email, value); }
        }

        /// <summary>
        /// Gets the  property value.
        /// </summary>
        /// <returns>The property value.</returns>
        /// <param name="property">Property.</param>
        public string GetPropertyValue(AccountProperty property)
        {
            return this.LocalDeviceAccount.GetPropertyValue(property);
        }

        /// <summary>
        /// Sets the LocalAccount  property of the specific property.
        /// </summary>
        /// <param name="property">Property.</param>
        /// <param name="value">Value.</param>
        public Account SetPropertyValue(AccountProperty property, object value)
        {
            return this.LocalDeviceAccount.SetPropertyValue(property, value);
        }

        /// <summary>
        /// Sets the property.
        /// </summary>
        /// <returns>The property.The LocalAccount with the value set.</returns>
        /// <param name="property">Property.</param>
        /// <param name="value">Value.</param>
        public LocalAccount SetProperty(AccountProperty property, object value)
        {
            if (this.LocalDeviceAccount != null && this.LocalDeviceAccount.Properties != null)
            {
                var device = this.LocalDeviceAccount.SetPropertyValue(property, value);

                if (device != null)
                {
                    // Returns a new wrapper around the account that SetPropertyValue returned;
                    // ImpersonatingUserName is not carried over.
                    return new LocalAccount(device);
                }
            }

            // If the account or its Properties are missing, or the setter returns null, the
            // current instance is returned unchanged.
            return this;
        }
    }
}
