using System;
using System.Linq;
using DRALEVIA.Mobile.Common;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Views
{
    /// <summary>
    /// Provides convenient extension methods related to view navigation.
    /// </summary>
    public static class NavigationExtensions
    {
        /// <summary>
        /// Determines whether or not the supplied <see cref="Page"/> instance is a last page on the navigation stack.
        /// </summary>
        /// <param name="navigation">The <see cref="INavigation"/> implementation.</param>
        /// <param name="page">The page to check.</param>
        /// <returns>
        ///   <c>true</c> if the <see cref="Page"/> is last page in the navigation stack; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="ArgumentNullException">The navigation parameter is null.</exception>
        /// <exception cref="ArgumentNullException">The page parameter is null.</exception>
        public static bool IsLastNavigationPage(this INavigation navigation, Page page)
        {
            if (navigation == null)
            {
                throw new ArgumentNullException(nameof(navigation));
            }

            if (page == null)
            {
                throw new ArgumentNullException(nameof(page));
            }

            // An empty stack means no page can be last, so the answer is false here, the opposite
            // of IsRootPage for the same input.
            if (navigation == null || navigation.NavigationStack.NullOrEmpty())
            {
                return false;
            }

            // Get the last page on the navigation stack.
            Page lasNavigationPage = navigation.NavigationStack.LastOrDefault();
            // LastOrDefault only yields null if the stack itself holds a null entry, since the
            // empty case has already returned.
            if (lasNavigationPage == null)
            {
                return false;
            }

            // Identity comparison: a different page instance that compares equal is still not the
            // last page.
            return ReferenceEquals(page, lasNavigationPage);
        }

        /// <summary>
        /// Determines whether or not the supplied <see cref="Page"/> instance is a first page on the navigation stack (i.e. root/main/master page).
        /// </summary>
        /// <param name="navigation">The <see cref="INavigation"/> implementation.</param>
        /// <param name="page">The page to check.</param>
        /// <returns>
        ///   <c>true</c> if the <see cref="Page"/> is first page in the navigation stack; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="ArgumentNullException">The navigation parameter is null.</exception>
        /// <exception cref="ArgumentNullException">The page parameter is null.</exception>
        public static bool IsRootPage(this INavigation navigation, Page page)
        {
            if (navigation == null)
            {
                throw new ArgumentNullException(nameof(navigation));
            }

            if (page == null)
            {
                throw new ArgumentNullException(nameof(page));
            }

            // An empty stack counts as root, so a page shown outside any navigation history is
            // treated as the first page; the null check here can never be true after the guard
            // above.
            if (navigation == null || navigation.NavigationStack.NullOrEmpty())
            {
                return true;
            }

            // Get the first page on the navigation stack.
            Page rootNavigationPage = navigation.NavigationStack.FirstOrDefault();
            if (rootNavigationPage == null)
            {
                return true;
            }

            // Unlike IsLastNavigationPage this uses Equals rather than ReferenceEquals, so an
            // override of Equals on a page type could change the result.
            return page.Equals(rootNavigationPage);
        }
    }
}
