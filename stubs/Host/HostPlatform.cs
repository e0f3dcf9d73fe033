// Stand-in for the Android host (MainActivity over Xamarin.Forms' Android platform): sets up the platform and DRALEVIA.Mobile.Droid's services, starts the app, shows its pages and answers its alerts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DRALEVIA.Mobile.Core;
using DRALEVIA.Mobile.Core.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DRALEVIA.Mobile.Host
{
    public static class HostPlatform
    {
        private static readonly object subscriber = new object();
        private static UiThread ui;
        private static List<Page> shown = new List<Page>();

        /// <summary>
        /// The app's private folder (the phone's personal folder): the content database and saved files.
        /// </summary>
        public static string DataDirectory { get; set; } = Path.Combine(AppContext.BaseDirectory, "AppData");

        /// <summary>
        /// The button the user taps on an alert: true for Accept. By default Accept where there is one.
        /// </summary>
        public static Func<AlertArguments, bool> AnswerAlert { get; set; } = args => args.Accept != null;

        /// <summary>
        /// The button the user taps on an action sheet. By default the first button.
        /// </summary>
        public static Func<ActionSheetArguments, string> AnswerActionSheet { get; set; } = args => args.Buttons?.FirstOrDefault() ?? args.Cancel;

        /// <summary>
        /// The page on screen.
        /// </summary>
        public static Page CurrentPage => shown.LastOrDefault();

        /// <summary>
        /// What Forms.Init and MainActivity set up before the app is created: the platform, its UI
        /// thread, and the platform services the shared code asks DependencyService for.
        /// </summary>
        public static void Init()
        {
            if (ui != null)
                return;
            // The phone's locale: a US phone, so amounts read and show as $1.00.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("en-US");
            // The phone's en-US numbers have two decimal digits ("F": 1.00); ICU here gives three.
            CultureInfo.DefaultThreadCurrentCulture.NumberFormat.NumberDecimalDigits = 2;
            ui = new UiThread(ShowPages);
            Device.PlatformServices = new PlatformServices(ui);
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            DependencyService.Register<ISQLiteDb, SQLiteDb>();
            DependencyService.Register<ICultureInfo, PlatformCultureInfo>();
            DependencyService.Register<ISaveFile, SaveFile>();
            DependencyService.Register<IAnalyticsTracker, PlatformAnalyticsTracker>();
            DependencyService.Register<IGooglePayService, GooglePayService>();

            MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, "Xamarin.SendAlert", (page, args) => ui.Post(() =>
            {
                var accept = AnswerAlert(args);
                Console.WriteLine($"[alert] {args.Title}: {args.Message} [{args.Accept}|{args.Cancel}] -> {(accept ? args.Accept : args.Cancel)}");
                args.SetResult(accept);
            }));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(subscriber, "Xamarin.ShowActionSheet", (page, args) => ui.Post(() =>
            {
                var answer = AnswerActionSheet(args);
                Console.WriteLine($"[action sheet] {args.Title} [{string.Join("|", args.Buttons ?? new string[0])}|{args.Cancel}] -> {answer}");
                args.SetResult(answer);
            }));
        }

        /// <summary>
        /// Creates the app on the UI thread as MainActivity loads it, and sends its start.
        /// </summary>
        public static App Start()
        {
            Init();
            App app = null;
            Device.InvokeOnMainThreadAsync(() =>
            {
                app = new App(new HostInitializer());
                app.SendStart();
            }).GetAwaiter().GetResult();
            return app;
        }

        public static void Stop() => ui?.Stop();

        public static void WaitUntilStopped() => ui?.Join();

        /// <summary>
        /// Runs after each piece of UI work, as the renderers do when the page tree changes: pages that
        /// leave the screen disappear, pages that come on it appear, and the host prints the new page.
        /// </summary>
        private static void ShowPages()
        {
            for (var i = 0; i < 10; i++)
            {
                var onScreen = PagesOnScreen();
                if (onScreen.SequenceEqual(shown))
                    return;
                var previous = shown;
                shown = onScreen;
                foreach (var page in Enumerable.Reverse(previous.Except(onScreen).ToList()))
                    page.SendDisappearing();
                foreach (var page in onScreen)
                    page.IsPlatformEnabled = true;
                if (onScreen.LastOrDefault() != previous.LastOrDefault())
                    Console.WriteLine("[page] " + string.Join(" > ", onScreen.Select(p => p.GetType().Name)));
                foreach (var page in onScreen.Except(previous).ToList())
                {
                    HostWebView.Attach(page);
                    page.SendAppearing();
                }
            }
        }

        private static List<Page> PagesOnScreen()
        {
            var pages = new List<Page>();
            var main = Application.Current?.MainPage;
            var page = main?.Navigation.ModalStack.LastOrDefault() ?? main;
            while (page != null)
            {
                pages.Add(page);
                if (page is FlyoutPage flyoutPage)
                {
                    if (flyoutPage.IsPresented)
                        pages.Add(flyoutPage.Flyout);
                    page = flyoutPage.Detail;
                }
                else
                    page = (page as IPageContainer<Page>)?.CurrentPage;
            }
            return pages;
        }
    }
}
