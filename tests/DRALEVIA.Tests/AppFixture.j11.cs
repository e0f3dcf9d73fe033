using System.Threading.Tasks;
using System.Windows.Input;
using DRALEVIA.Mobile.ViewModels;

namespace DRALEVIA.Tests
{
    public static class AppFixtureJ11
    {
        /// <summary>Starts from the login page; returns its view model.</summary>
        public static async Task<LoginViewModel> AtLogin(this AppFixture app)
        {
            await app.Navigate("/LoginPage");
            return await app.On<LoginViewModel>("LoginPage");
        }

        /// <summary>Taps a bound command on the UI thread.</summary>
        public static Task Tap(this AppFixture app, ICommand command, object parameter = null) => app.Ui(() => command.Execute(parameter));

        /// <summary>Taps the command, waits for the alert (a popup) it raises and closes it; returns the alert's title and text.</summary>
        public static async Task<string> AlertOn(this AppFixture app, ICommand command, object parameter = null)
        {
            await app.Tap(command, parameter);
            var (dialog, title, text) = await app.Dialog();
            await app.AnswerDialog(dialog);
            return title + "\n" + text;
        }

        /// <summary>Signs in from the login page as a user does; returns the login page's view model.</summary>
        public static async Task<LoginViewModel> EnterLogin(this AppFixture app, string user, string password)
        {
            var login = await app.AtLogin();
            await app.Ui(() => { login.UserName = user; login.Password = password; });
            await app.WaitFor(() => ((ICommand)login.LoginCommand).CanExecute(null), "the login command");
            return login;
        }
    }
}
