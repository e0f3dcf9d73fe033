/*
 * Lists properties kept for a local account, each member carrying a Description string; code that
 * looks a member up by its description must use that text, not the member name.
 */
namespace DRALEVIA.Mobile.Common
{
    using System.ComponentModel;

    public enum AccountProperty
    {
        [Description("Password")]
        Password,
        [Description("BiometricEnabled")]
        BiometricEnabled,
        [Description("IsAdminUser")]
        IsAdminUser,
        [Description("BiometricEnrollmentCompleted")]
        BiometricEnrollmentCompleted,
        [Description("RememberUserEnabled")]
        RememberUserEnabled,
        [Description("Domain")]
        Domain,
        /// <summary>
        /// Its description is BusinessPartnerNumber, so here the text differs from the member name.
        /// </summary>
        [Description("BusinessPartnerNumber")]
        PartnerNumber,
        [Description("TORRADORUserAlreadyLoggedIn")]
        TORRADORUserAlreadyLoggedIn,
        [Description("IsAppTourDismissed")]
        IsAppTourDismissed,
        [Description("Email")]
        Email,
        [Description("Username")]
        Username
    }
}
