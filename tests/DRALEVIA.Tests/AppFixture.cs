using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Mobile;
using DRALEVIA.Mobile.Host;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace DRALEVIA.Tests
{
    /// <summary>
    /// The app as a user meets it: the backend stand-in on the port the app's settings name, and the
    /// app started once per test run on the Android-host stand-in.
    /// </summary>
    public sealed class AppFixture : IAsyncLifetime
    {
        public App App { get; private set; }
        public List<AlertArguments> Alerts { get; } = new List<AlertArguments>();

        /// <summary>The answer the next alerts get: true taps Accept.</summary>
        public Func<AlertArguments, bool> Answer { get; set; } = args => args.Accept != null;

        /// <summary>The login page's view model as the app showed it at its start.</summary>
        public DRALEVIA.Mobile.ViewModels.LoginViewModel StartLogin { get; private set; }

        public async Task InitializeAsync()
        {
            BackendProcess.EnsureStarted();
            HostPlatform.DataDirectory = Path.Combine(Path.GetTempPath(), "dralevia-tests-" + Guid.NewGuid().ToString("N"));
            HostPlatform.AnswerAlert = args => { lock (Alerts) Alerts.Add(args); return Answer(args); };
            App = HostPlatform.Start();
            StartLogin = await On<DRALEVIA.Mobile.ViewModels.LoginViewModel>("LoginPage");
        }

        public Task DisposeAsync()
        {
            HostPlatform.Stop();
            return Task.CompletedTask;
        }

        public Page Page => HostPlatform.CurrentPage;

        public Task Ui(Action action) => Device.InvokeOnMainThreadAsync(action);

        public Task Ui(Func<Task> action) => Device.InvokeOnMainThreadAsync(action);

        /// <summary>Waits until the condition, read on the UI thread, holds.</summary>
        public async Task WaitFor(Func<bool> condition, string what, int seconds = 20)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!await Device.InvokeOnMainThreadAsync(condition))
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("Waited for " + what + "; the page is " + Page?.GetType().Name);
                await Task.Delay(50);
            }
        }

        /// <summary>Waits until the page of the given type is on screen and returns its view model.</summary>
        public async Task<TViewModel> On<TViewModel>(string page, int seconds = 20)
        {
            await WaitFor(() => Page?.GetType().Name == page && Page.BindingContext is TViewModel, page, seconds);
            return await Device.InvokeOnMainThreadAsync(() => (TViewModel)Page.BindingContext);
        }

        /// <summary>Navigates as the app does, from the app's own navigation service.</summary>
        public Task Navigate(string uri) => Ui(() => ((INavigationService)App.Container.Resolve(typeof(INavigationService))).NavigateAsync(uri));
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture> { }
}
