// Stand-in for Prism's PageUtilities: finds the page on screen under a root page.
using System.Linq;
using Xamarin.Forms;

namespace Prism.Common
{
    public static class PageUtilities
    {
        /// <summary>
        /// The top modal page if any, else the page itself, followed down through a flyout's detail,
        /// a navigation page's current page and a tabbed page's current page.
        /// </summary>
        public static Page GetCurrentPage(Page mainPage)
        {
            var page = mainPage?.Navigation.ModalStack.LastOrDefault() ?? mainPage;
            while (true)
            {
                switch (page)
                {
                    case FlyoutPage flyout when flyout.Detail != null:
                        page = flyout.Detail;
                        break;
                    case NavigationPage navigation when navigation.CurrentPage != null:
                        page = navigation.CurrentPage;
                        break;
                    case TabbedPage tabbed when tabbed.CurrentPage != null:
                        page = tabbed.CurrentPage;
                        break;
                    default:
                        return page;
                }
            }
        }
    }
}
