/*
 * Loads this screen's content by the view model's name only when no item is held yet, then lets
 * the base initialize. ContinueCommand navigates to AccountDashboardPage.
 */
using System.Threading.Tasks;
using Prism.Navigation;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.ViewModels.Events;

namespace DRALEVIA.Mobile.ViewModels
{
    /// <summary>
    /// One-time welcome shown after sign-in; its texts come from content and Continue goes on to
    /// the dashboard.
    /// </summary>
    public class TORRADORWelcomeMessageViewModel : BaseViewModel
    {
        public CustomDelegateCommand ContinueCommand { get; private set; }

        public TORRADORWelcomeMessageViewModel(ISitecoreService sitecoreService, INavigationService navigationService)
            : base(sitecoreService, navigationService)
        {
            ContinueCommand = new CustomDelegateCommand(async () => await NavigateAsync("AccountDashboardPage", true));
        }

        public override async Task InitializeAsync(INavigationParameters parameters)
        {
            // The check skips the content fetch once CurrentItem is set, so a repeated initialize
            // reuses what it has. The base runs only after the fetch has finished.
            if (CurrentItem == null)
            {
                await GetSitecoreContentByName(ViewModelName);
            }

            await base.InitializeAsync(parameters);
        }
    }
}
