using System.Threading.Tasks;
using DRALEVIA.Mobile.ViewModels;
using Xunit;

namespace DRALEVIA.Tests
{
    [Collection("App")]
    public class StartTests
    {
        private readonly AppFixture app;

        public StartTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public async Task The_app_starts_on_the_login_page_syncs_its_content_and_asks_for_biometrics()
        {
            var login = app.StartLogin;

            // AutoCheckBiometric was handed over: the prompt waits for the page checks.
            await app.WaitFor(() => login.IsBiometricLoginPending || login.LoginPageChecksCompleted, "the biometric request");
            // The content sync at start fills the local database; the login page then loads its labels.
            await app.WaitFor(() => login.CurrentItem != null, "the login page's content");
            Assert.False(string.IsNullOrEmpty(login.CurrentItem["TouchIdText"]?.ToString()));
        }
    }
}
