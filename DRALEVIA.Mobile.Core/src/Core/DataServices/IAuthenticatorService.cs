/*
 * Declares sign-in calls: one returns a string for a user name and password, and the others return
 * an AuthenticationEnum, either for a cached user or after authenticating and caching the account
 * together with its flags.
 */
using System.Threading.Tasks;
using static DRALEVIA.Mobile.Models.AppEnums;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface IAuthenticatorService
    {
        Task<string> AuthenticateAsync(string userName, string password);
        Task<AuthenticationEnum> AuthenticateCachedUserAsync(string userName, bool setCurrentProfile = false);
        /// <summary>
        /// Every argument after the password is optional: the flags default to false and the last
        /// string to empty.
        /// </summary>
        Task<AuthenticationEnum> AuthenticateAndCacheAsync(string userName, string password, bool biometricEnabled = false, bool rememberUserEnabled = false, bool isTORRADORAlreadyLoggedIn = false, bool isAppTourDismissed = false, string EmergencyNotificationDismissed = "");
    }
}
