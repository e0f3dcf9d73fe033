// Stand-in for Prism.Forms' PageNavigationService: navigation by URI over Xamarin.Forms pages resolved from the container.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Common;
using Prism.Ioc;
using Prism.Mvvm;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public class PageNavigationService : INavigationService
    {
        private readonly IContainerProvider container;

        public PageNavigationService(IContainerProvider container)
        {
            this.container = container;
        }

        /// <summary>The page whose view model holds this service; null navigates from the page on screen.</summary>
        internal Page Page { get; set; }

        public Task NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null)
        {
            return Run($"navigate to '{name}'", () => Navigate(name, parameters, useModalNavigation));
        }

        public Task GoBackAsync(INavigationParameters parameters = null)
        {
            return Run("go back", async () =>
            {
                var mainNavigation = Application.Current.MainPage.Navigation;
                var from = Page ?? PageUtilities.GetCurrentPage(Application.Current.MainPage);
                if (from?.Parent is NavigationPage navigationPage && navigationPage.Navigation.NavigationStack.Count > 1)
                    await navigationPage.PopAsync(false);
                else if (mainNavigation.ModalStack.Count > 0)
                    await mainNavigation.PopModalAsync(false);
                else
                    return;

                parameters = parameters ?? new NavigationParameters();
                (from.BindingContext as INavigatedAware)?.OnNavigatedFrom(parameters);
                (PageUtilities.GetCurrentPage(Application.Current.MainPage)?.BindingContext as INavigatedAware)?.OnNavigatedTo(parameters);
                (from.BindingContext as IDestructible)?.Destroy();
            });
        }

        public Task GoBackToRootAsync(INavigationParameters parameters = null)
        {
            return Run("go back to the root page", async () =>
            {
                var from = Page ?? PageUtilities.GetCurrentPage(Application.Current.MainPage);
                if (!(from?.Parent is NavigationPage navigationPage) || navigationPage.Navigation.NavigationStack.Count < 2)
                    return;

                var popped = navigationPage.Navigation.NavigationStack.Skip(1).ToList();
                await navigationPage.PopToRootAsync(false);
                parameters = parameters ?? new NavigationParameters();
                (from.BindingContext as INavigatedAware)?.OnNavigatedFrom(parameters);
                (navigationPage.RootPage.BindingContext as INavigatedAware)?.OnNavigatedTo(parameters);
                foreach (var page in popped)
                    (page.BindingContext as IDestructible)?.Destroy();
            });
        }

        /// <summary>
        /// Creates and initializes every page of the URI, then places each in the one before it:
        /// a flyout page takes the next page as its Detail, a navigation page gets the following
        /// pages pushed onto it, any other page gets the next one pushed modally. An absolute URI
        /// ("/...") makes its first page the main page; a relative one starts from this service's
        /// page (its navigation page if it has one).
        /// </summary>
        private async Task Navigate(string uri, INavigationParameters parameters, bool? useModalNavigation)
        {
            var application = Application.Current;
            var path = uri;
            var query = string.Empty;
            var queryStart = uri.IndexOf('?');
            if (queryStart >= 0)
            {
                path = uri.Substring(0, queryStart);
                query = uri.Substring(queryStart + 1);
            }
            var names = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (names.Length == 0)
                throw new ArgumentException($"No page named in '{uri}'.");

            var pages = new List<(Page Page, NavigationParameters Parameters)>();
            for (var i = 0; i < names.Length; i++)
            {
                var pageParameters = new NavigationParameters();
                if (i == names.Length - 1)
                    pageParameters.AddQuery(query);
                if (parameters != null)
                    foreach (var parameter in parameters)
                        pageParameters.Add(parameter.Key, parameter.Value);

                var page = CreatePage(names[i]);
                await InitializeAsync(page, pageParameters);
                pages.Add((page, pageParameters));
            }

            var leaving = PageUtilities.GetCurrentPage(application.MainPage);
            Page target;
            var next = 0;
            // An absolute URI's first page becomes the main page once its flyout detail and
            // navigation stack are in place (Xamarin.Forms wants a flyout page complete by then).
            var mainPagePending = path.StartsWith("/") || application.MainPage == null;
            if (mainPagePending)
            {
                while (application.MainPage?.Navigation.ModalStack.Count > 0)
                    await application.MainPage.Navigation.PopModalAsync(false);
                target = pages[0].Page;
                next = 1;
            }
            else
            {
                var from = Page ?? leaving;
                target = useModalNavigation == true ? null : from.Parent as NavigationPage ?? from;
            }

            for (; next < pages.Count; next++)
            {
                var page = pages[next].Page;
                switch (target)
                {
                    case FlyoutPage flyoutPage:
                        flyoutPage.Detail = page;
                        break;
                    case NavigationPage navigationPage:
                        await navigationPage.PushAsync(page, false);
                        break;
                    default:
                        if (mainPagePending)
                        {
                            application.MainPage = pages[0].Page;
                            mainPagePending = false;
                        }
                        await application.MainPage.Navigation.PushModalAsync(page, false);
                        break;
                }
                if (page is NavigationPage || page is FlyoutPage || !(target is NavigationPage))
                    target = page;
            }
            if (mainPagePending)
                application.MainPage = pages[0].Page;

            (leaving?.BindingContext as INavigatedAware)?.OnNavigatedFrom(parameters ?? new NavigationParameters());
            foreach (var (page, pageParameters) in pages)
                (page.BindingContext as INavigatedAware)?.OnNavigatedTo(pageParameters);
        }

        private Page CreatePage(string name)
        {
            var pageType = PageNavigationRegistry.GetPageType(name)
                ?? throw new KeyNotFoundException($"No page is registered for navigation as '{name}'.");
            var page = (Page)container.Resolve(pageType);
            if (ViewModelLocator.GetAutowireViewModel(page) == null)
                ViewModelLocator.SetAutowireViewModel(page, true);
            return page;
        }

        /// <summary>IInitializeAsync when the view model has it, else IInitialize.</summary>
        private static async Task InitializeAsync(Page page, INavigationParameters parameters)
        {
            switch (page.BindingContext)
            {
                case IInitializeAsync initializeAsync:
                    await initializeAsync.InitializeAsync(parameters);
                    break;
                case IInitialize initialize:
                    initialize.Initialize(parameters);
                    break;
            }
        }

        /// <summary>As in Prism, a failed navigation does not throw to the caller; it is reported on the error output.</summary>
        private static async Task Run(string what, Func<Task> navigation)
        {
            try
            {
                await navigation();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"Prism navigation: could not {what}: {ex}");
            }
        }
    }
}
