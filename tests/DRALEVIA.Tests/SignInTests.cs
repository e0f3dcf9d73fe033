/*
 * Drives the running app through its sign-in flows end to end. Each test navigates, types into
 * named entries and executes view-model commands on the UI thread through the shared AppFixture,
 * then waits for pages, popups or backend state. All tests share one app instance, so a test that
 * changes shared state (secure storage, the sensor type, admin headers, the posted maintenance
 * notice) puts it back in a finally block. Menu entries are found by walking the flyout's logical
 * children for visible labels. PostMaintenance edits the backend content item over HTTP so that
 * the app sees a maintenance notice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using DRALEVIA.Mobile.Views;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using ClientConfiguration = DRALEVIA.Services.Client.Client.Configuration;

namespace DRALEVIA.Tests
{
    /// <summary>
    /// The xUnit collection shares one AppFixture with the other classes in "App" and runs those
    /// classes one after another, so no two tests drive the same app at once.
    /// </summary>
    [Collection("App")]
    public class SignInTests
    {
        private readonly AppFixture app;

        /// <summary>
        /// xUnit injects the collection's fixture, so every test in the class reaches the same
        /// running app.
        /// </summary>
        public SignInTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Asks the app's own container for a service, so tests check the same API clients and
        /// caches the app uses.
        /// </summary>
        private T Resolve<T>() => (T)app.App.Container.Resolve(typeof(T));

        /// <summary>
        /// Runs a command directly instead of tapping its button; an argument that is not an
        /// ICommand throws InvalidCastException.
        /// </summary>
        private static void Tap(object command, object parameter = null) => ((ICommand)command).Execute(parameter);

        /// <summary>
        /// Returns the view model only after its start-up checks finish, so typing and tapping do
        /// not race the loading overlay.
        /// </summary>
        private async Task<LoginViewModel> LoginPage()
        {
            await app.Navigate("/LoginPage");
            var login = await app.On<LoginViewModel>("LoginPage");
            // The page's checks (content, sensor, version) end its loading overlay.
            await app.WaitFor(() => login.LoginPageChecksCompleted, "the login page's checks");
            return login;
        }

        /// <summary>
        /// Fills both entries, then waits until the command can run before executing it; the second
        /// test shows that CanExecute turns false while a field is empty.
        /// </summary>
        private async Task Login(LoginViewModel login, string user, string password)
        {
            await app.TypeInto("TxtUserName", user);
            await app.TypeInto("TxtPassword", password);
            await app.WaitFor(() => ((ICommand)login.LoginCommand).CanExecute(null), "the login command");
            await app.Ui(() => Tap(login.LoginCommand));
        }

        /// <summary>Waits for the app's alert (a popup), closes it with its first button; returns its title and text.</summary>
        private async Task<string> Alert()
        {
            var (dialog, title, text) = await app.Dialog();
            await app.AnswerDialog(dialog);
            // Title and text joined by a newline, so a test compares the whole alert in one
            // string.
            return title + "\n" + text;
        }

        /// <summary>Taps the entry the flyout menu shows with the text.</summary>
        private async Task TapMenu(string text)
        {
            // Waits until the master page is the main page and a label with the text is visible; a
            // label hidden on itself or on any parent does not count.
            await app.WaitFor(() => app.App.MainPage is MasterPage master && Labels(master.Flyout).Any(l => l.Text == text && IsShown(l)), "the menu entry " + text);
            await app.Ui(() =>
            {
                Element item = Labels(((MasterPage)app.App.MainPage).Flyout).First(l => l.Text == text);
                // Labels carry no gesture, so this climbs parents to the first View that has a
                // recognizer and fires its first one; if no ancestor has one, the climb reaches a
                // null parent and throws.
                while (!(item is View view && view.GestureRecognizers.Count > 0))
                    item = item.Parent;
                ((TapGestureRecognizer)((View)item).GestureRecognizers[0]).SendTapped((View)item);
            });
        }

        /// <summary>A phone as after a fresh install: no stored account, no biometric enrollment; a sensor of the given type.</summary>
        private Task FreshPhone(AuthenticationType sensor) => app.Ui(() =>
        {
            // Removes the secure-storage entry kept under the application name.
            SecureStorage.Remove(DRALEVIA.Mobile.Common.Constants.APPLICATION_NAME);
            // Marks biometric enrollment as not done, which the third test relies on to reach the
            // enrollment offer after login.
            Plugin.Settings.CrossSettings.Current.AddOrUpdateValue("BiometricEnrollmentCompleted", false);
            // Sets the sensor type the fingerprint plugin reports; the tests restore None in
            // finally so that later tests see no sensor.
            CrossFingerprint.AvailableType = sensor;
        });

        /// <summary>A content editor sets the maintenance notice's fields on the content service.</summary>
        private async Task PostMaintenance(string posted, string type)
        {
            var settings = app.App.Configuration.AppConfiguration;
            // The fixture's backend process serves the content API that the app reads.
            using var client = new HttpClient { BaseAddress = new Uri(BackendProcess.Url) };
            var login = await client.PostAsJsonAsync("sitecore/api/ssc/auth/login", new { Domain = "sitecore", Username = settings.SitecoreDefaultUserName, Password = settings.SitecoreDefaultPassword });
            // The token is read from the login answer's JSON; a missing "Token" key throws
            // KeyNotFoundException.
            var token = (await login.Content.ReadFromJsonAsync<Dictionary<string, string>>())["Token"];
            // Both fields go as strings: the tests pass "1" or "0" for posted and a type name that
            // matches a MaintenanceTypeEnum member.
            var patch = new HttpRequestMessage(HttpMethod.Patch, "sitecore/api/ssc/item/" + settings.SitecoreMaintenanceItemId)
            {
                Content = JsonContent.Create(new Dictionary<string, string> { ["MaintenancePosted"] = posted, ["MaintenanceType"] = type })
            };
            // EnsureSuccessStatusCode on the next line makes a refused update fail here, not later
            // as an unexpected page.
            patch.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            (await client.SendAsync(patch)).EnsureSuccessStatusCode();
        }

        [Fact]
        public async Task A_customer_signs_in_to_the_dashboard_in_the_app_frame_whose_menu_opens_its_pages()
        {
            await Login(await LoginPage(), "jsmith", "Energy#2024");

            // The larger wait value covers the sign-in round trip and the dashboard load.
            var dashboard = await app.On<AccountDashboardViewModel>("AccountDashboardPage", 40);
            Assert.Equal("1000012345", dashboard.UserProfile.PartnerNumber);
            // The expiry check must not report success, which this test takes to mean the new
            // session's ticket is live.
            Assert.False((await Resolve<IUserApi>().UserIsAuthorizationTicketExpiredAsync()).Success);
            // The menu shows the content's entries (no staff entry) and opens each one's page.
            List<string> shown = null;
            // Each poll re-reads the visible menu texts and keeps the last list, so the next
            // assertion checks the menu as it stood once the content entry appeared.
            await app.WaitFor(() => (shown = Labels(((MasterPage)app.App.MainPage).Flyout).Where(IsShown).Select(l => l.Text).ToList()).Contains("Pay My Bill"), "the menu");
            Assert.DoesNotContain("Admin Login", shown);
            // The entry must open its page; On fails if the support view model never appears.
            await TapMenu("Customer Support");
            await app.On<CustomerSupportViewModel>("CustomerSupportPage");
        }

        [Fact]
        public async Task Login_needs_both_fields_and_a_wrong_password_is_refused_and_cleared()
        {
            var login = await LoginPage();
            await app.TypeInto("TxtUserName", "jsmith");
            await app.TypeInto("TxtPassword", "Wrong#1");
            await app.WaitFor(() => ((ICommand)login.LoginCommand).CanExecute(null), "login enabled");
            await app.TypeInto("TxtUserName", "");
            // Clearing only the user name must disable the command again.
            await app.WaitFor(() => !((ICommand)login.LoginCommand).CanExecute(null), "login disabled without a user name");

            // Login retypes both fields, so the user name cleared above is restored before the
            // wrong password is sent.
            await Login(login, "jsmith", "Wrong#1");

            Assert.Equal("Invalid Credentials\nThe user name or password you entered was incorrect.", await Alert());
            // After the refusal the view model empties the password, and the app stays on the
            // login page.
            await app.WaitFor(() => login.Password == "" && app.Page is LoginPage, "the password cleared on the login page");
        }

        [Fact]
        public async Task A_first_login_by_email_offers_biometrics_then_shows_the_welcome_once()
        {
            // A fingerprint sensor on a fresh install lets the app offer enrollment after the
            // first login.
            await FreshPhone(AuthenticationType.Fingerprint);
            try
            {
                var login = await LoginPage();
                await app.Ui(() => Tap(login.TapBiometricCommand));
                // Signs in with an email address rather than a user name.
                await Login(login, "maria.garcia@example.com", "Sunny$Days9");

                var offer = await app.On<FingerPrintAuthViewModel>("FingerPrintAuthPage", 40);
                await app.WaitFor(() => offer.EnableButtonText == "Enable touch ID", "the offer's texts");
                // Declining the offer leads to the welcome message.
                await app.Ui(() => Tap(offer.CancelCommand));

                var welcome = await app.On<TORRADORWelcomeMessageViewModel>("TORRADORWelcomeMessagePage");
                await app.WaitFor(() => welcome.CurrentItem?["TextWelcomeMessagePartOne"]?.ToString() == "Welcome to the DRALEVIA Energy app.", "the welcome text");
                await app.Ui(() => Tap(welcome.ContinueCommand));
                // The partner number shows that the dashboard belongs to the account just signed
                // in.
                Assert.Equal("1000067890", (await app.On<AccountDashboardViewModel>("AccountDashboardPage", 40)).UserProfile.PartnerNumber);

                // The welcome shows once: the next sign-in (on a phone without a sensor) goes to the dashboard.
                CrossFingerprint.AvailableType = AuthenticationType.None;
                // The same account signed in by its user name; with no sensor there is no offer
                // page.
                await Login(await LoginPage(), "mgarcia", "Sunny$Days9");
                await app.On<AccountDashboardViewModel>("AccountDashboardPage", 40);
            }
            finally
            {
                // Closes any popup left open by a failure midway, before the phone is reset.
                await app.Ui(() => PopupNavigation.Instance.PopAllAsync());
                await FreshPhone(AuthenticationType.None);
            }
        }

        [Fact]
        public async Task Biometric_sign_in_turned_on_after_login_signs_in_again_when_the_ticket_expired_on_resume()
        {
            await FreshPhone(AuthenticationType.Fingerprint);
            try
            {
                var login = await LoginPage();
                await app.Ui(() => Tap(login.TapBiometricCommand));
                await Login(login, "jsmith", "Energy#2024");
                var offer = await app.On<FingerPrintAuthViewModel>("FingerPrintAuthPage", 40);
                // Accepting the offer turns biometric sign-in on for this account.
                await app.Ui(() => Tap(offer.EnableTouchCommand));
                await app.On<AccountDashboardViewModel>("AccountDashboardPage", 40);
                // The page instance is kept so that the later dashboard can be told apart by
                // reference.
                var before = app.Page;
                // The dashboard's calls end first: the app keeps each call's task (a failed one too) for its run.
                var cache = Resolve<DRALEVIA.Mobile.Core.DataServices.ITaskCacheService>();
                // Reads the cache's non-public TaskDictionary by reflection; if that property is
                // renamed, GetProperty returns null and this line throws.
                var calls = (System.Collections.IDictionary)cache.GetType().GetProperty("TaskDictionary", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(cache);
                var ended = 0;
                // Counts polls in a row on which every cached task has completed and falls back to
                // 0 while one still runs (complete, complete, running gives 1, 2, 0). Ten in a row
                // lets the logout below start after the dashboard's calls.
                await app.WaitFor(() => (ended = calls.Values.Cast<Task>().All(t => t.IsCompleted) ? ended + 1 : 0) >= 10, "the dashboard's calls");

                // The ticket ends on the server while the app sleeps: on resume the login page signs in by the sensor.
                Assert.True(await Resolve<ILoginApi>().LogoutAsync());
                // SendResume runs the app's resume handling as if it came back from the
                // background.
                await app.Ui(() => app.App.SendResume());

                // Only a dashboard page other than the saved instance counts as the new sign-in.
                await app.WaitFor(() => app.Page is AccountDashboardPage && app.Page != before, "a new sign-in", 40);
                Assert.Equal("1000012345", ((AccountDashboardViewModel)app.Page.BindingContext).UserProfile.PartnerNumber);
                Assert.False((await Resolve<IUserApi>().UserIsAuthorizationTicketExpiredAsync()).Success);
            }
            finally
            {
                await FreshPhone(AuthenticationType.None);
            }
        }

        [Fact]
        public async Task Staff_with_admin_options_impersonate_a_customer_from_the_menu()
        {
            var settings = app.App.Configuration.AppConfiguration;
            // The setting lives on the shared configuration, so finally turns it off again.
            settings.ShowAdminOptions = true;
            // The app reads the setting as it starts (into its client defaults); this runs that step again.
            await app.Ui(() => typeof(DRALEVIA.Mobile.App).GetMethod("InitializeHttpClientDefaults", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(app.App, null));
            try
            {
                await Login(await LoginPage(), "jsmith", "Energy#2024");
                await app.On<AccountDashboardViewModel>("AccountDashboardPage", 40);
                // This entry appears only with admin options on; the first test asserts that it is
                // absent.
                await TapMenu("Admin Login");
                var admin = await app.On<AdminLoginViewModel>("AdminLoginPage");
                await app.TypeInto("txtRacfId", "staff1");
                await app.Ui(() => Tap(admin.LoginCommand));
                // A staff id without a partner number is refused with an alert.
                Assert.StartsWith("Invalid Partner", await Alert());

                await app.TypeInto("txtPartnerNumber", "1000067890");
                await app.Ui(() => Tap(admin.LoginCommand));

                Assert.Contains("continue as mgarcia", await Alert());
                var dashboard = await app.On<AccountDashboardViewModel>("AccountDashboardPage", 40);
                Assert.Equal("1000067890", dashboard.UserProfile.PartnerNumber);
                // Impersonation travels as a default header on the generated client's
                // configuration, joining the staff id and the customer's login.
                Assert.Equal("staff1@mgarcia", ClientConfiguration.Default.DefaultHeader["Current-Impersonating-User"]);
                // The backend answers for the customer: her past-due bill.
                var bill = await app.WidgetOf<BillAndPaymentViewModel>("billAndPaymentView");
                await app.WaitFor(() => bill.DueAmountIntegerPart != null, "the customer's bill");
                // The text is parsed as a whole decimal, so "245.10" or "245.1" passes but "245"
                // does not.
                Assert.Equal(245.10m, decimal.Parse(bill.DueAmountIntegerPart));
            }
            finally
            {
                await app.Ui(() => PopupNavigation.Instance.PopAllAsync());
                settings.ShowAdminOptions = false;
                // Removes all three admin headers; Remove returns false for a header that was
                // never added.
                foreach (var header in new[] { "IsAdminClient", "Current-User", "Current-Impersonating-User" })
                    ClientConfiguration.Default.DefaultHeader.Remove(header);
                app.App.IsAdmin = false;
            }
        }

        [Fact]
        public async Task Posted_maintenance_shows_the_maintenance_page_and_retry_returns_to_login_once_it_ends()
        {
            // Posts an unexpected-error notice before the login page is requested; finally clears
            // it so later tests reach login.
            await PostMaintenance("1", "unexpectederror");
            try
            {
                await app.Navigate("/LoginPage");
                // While a notice is posted, asking for the login page lands on the maintenance
                // page instead.
                var maintenance = await app.On<MaintenanceViewModel>("MaintenancePage");
                Assert.Equal(MaintenanceResult.MaintenanceTypeEnum.unexpectederror, maintenance.MaintenanceType);
                Assert.True(maintenance.IsReloadEnabled);
                await app.WaitFor(() => Labels(app.Page).Any(l => l.Text == "Something went wrong" && IsShown(l)), "the unexpected-maintenance notice");

                await PostMaintenance("0", "none");
                // The notice is cleared first, so reload then returns to the login page.
                await app.Ui(() => Tap(maintenance.ReloadPageCommand));
                await app.On<LoginViewModel>("LoginPage");
            }
            finally
            {
                await PostMaintenance("0", "none");
            }
        }

        /// <summary>
        /// Depth-first walk of the logical children that yields every Label at any depth, each
        /// parent before its descendants; non-Label children are searched as well.
        /// </summary>
        private static IEnumerable<Label> Labels(Element element) =>
            element.LogicalChildren.OfType<Element>().SelectMany(c => (c is Label l ? new[] { l } : Enumerable.Empty<Label>()).Concat(Labels(c)));

        /// <summary>
        /// Shown only if the element and every VisualElement ancestor are visible; the climb stops
        /// at a null parent or one that is not a VisualElement.
        /// </summary>
        private static bool IsShown(VisualElement element) =>
            element.IsVisible && (element.Parent is not VisualElement parent || IsShown(parent));
    }
}
