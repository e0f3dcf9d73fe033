using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using System.Windows.Input;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;

namespace DRALEVIA.Tests
{
    public static class AppFixtureJ12
    {
        /// <summary>
        /// Starts from the login page and signs in as a user does, going on past the one-time welcome;
        /// returns the dashboard's view model.
        /// </summary>
        public static async Task<AccountDashboardViewModel> SignInToDashboard(this AppFixture app, string user, string password)
        {
            await app.Navigate("/LoginPage");
            var login = await app.On<LoginViewModel>("LoginPage");
            await app.Ui(() => { login.UserName = user; login.Password = password; });
            await app.WaitFor(() => ((ICommand)login.LoginCommand).CanExecute(null), "the login command");
            await app.Ui(() => ((ICommand)login.LoginCommand).Execute(null));
            await app.WaitFor(() => app.Page is Page page && (page.GetType().Name == "AccountDashboardPage" || page.BindingContext is TORRADORWelcomeMessageViewModel), "the dashboard", 40);
            if (await Device.InvokeOnMainThreadAsync(() => app.Page.BindingContext) is TORRADORWelcomeMessageViewModel welcome)
                await app.Ui(() => welcome.ContinueCommand.Execute());
            return await app.On<AccountDashboardViewModel>("AccountDashboardPage", 40);
        }

        /// <summary>The view model of the named view (a widget) on the page shown.</summary>
        public static Task<T> WidgetOf<T>(this AppFixture app, string name) =>
            Device.InvokeOnMainThreadAsync(() => (T)app.Page.FindByName<BindableObject>(name).BindingContext);

        /// <summary>
        /// A content editor changes fields of a content item on the content service; the app then syncs
        /// its content as it does at start.
        /// </summary>
        public static async Task PublishContent(this AppFixture app, string itemId, Dictionary<string, string> fields)
        {
            var settings = app.App.Configuration.AppConfiguration;
            using var client = new HttpClient { BaseAddress = new Uri(BackendProcess.Url) };
            var login = await client.PostAsJsonAsync("sitecore/api/ssc/auth/login", new { Domain = "sitecore", Username = settings.SitecoreDefaultUserName, Password = settings.SitecoreDefaultPassword });
            var token = (await login.Content.ReadFromJsonAsync<Dictionary<string, string>>())["Token"];
            var patch = new HttpRequestMessage(HttpMethod.Patch, "sitecore/api/ssc/item/" + itemId) { Content = JsonContent.Create(fields) };
            patch.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            (await client.SendAsync(patch)).EnsureSuccessStatusCode();
            await ((ISitecoreService)app.App.Container.Resolve(typeof(ISitecoreService))).RefreshSitecoreContent(Settings.SitecoreDefaultLanguage);
        }
    }
}
