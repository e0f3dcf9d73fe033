using System.Threading.Tasks;
using System.Windows.Input;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;

namespace DRALEVIA.Tests
{
    public static class AppFixtureJ16
    {
        /// <summary>The view model of a named child view on the page shown.</summary>
        public static Task<T> ViewModelOf<T>(this AppFixture app, string name) =>
            Device.InvokeOnMainThreadAsync<T>(() => (T)app.Page.FindByName<BindableObject>(name).BindingContext);

        /// <summary>Signs in as a user does and goes on past a first login's welcome; returns the dashboard's view model.</summary>
        public static async Task<AccountDashboardViewModel> SignInPastWelcome(this AppFixture app, string user, string password)
        {
            var login = await app.EnterLogin(user, password);
            await app.Tap((ICommand)login.LoginCommand);
            await app.WaitFor(() => app.Page?.GetType().Name is "AccountDashboardPage" or "TORRADORWelcomeMessagePage", "the signed-in page", 40);
            if (app.Page.BindingContext is TORRADORWelcomeMessageViewModel welcome)
                await app.Tap(welcome.ContinueCommand);
            return await app.On<AccountDashboardViewModel>("AccountDashboardPage", 40);
        }
    }
}
