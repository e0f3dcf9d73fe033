/*
 * Declares the holder of the current user profile: setting it from a local account and access
 * token, reading or reloading it, selecting an account by number and esiId, and raising events
 * that carry the profile.
 */
using System;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Core.Models;
using static DRALEVIA.Mobile.Models.AppEnums;

namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface IUserProfileService
    {
        event Action<UserProfile> ProfileChanged;
        event Action<UserProfile> AccountSelectionChanged;

        void SetSelectedAccount(string accountNumber, string esiId);

        Task<AuthenticationEnum> SetCurrentProfile(LocalAccount localAccount, string accessToken);

        UserProfile GetCurrentProfile();

        Task<AuthenticationEnum> ReloadCurrentProfile();

        bool HasProfile();
    }
}
