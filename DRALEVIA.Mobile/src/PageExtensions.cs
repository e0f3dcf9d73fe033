using Prism.Common;
using DRALEVIA.Mobile.Views;
using Xamarin.Forms;

namespace DRALEVIA.Mobile
{
    /// <summary>
    /// A class with Prism's page helpers as extension methods; similar to PageUtilities.
    /// </summary>
    public static class PageExtensions
    {
        public static bool IsMaintenanceShowing(this Application app)
        {
            // The as-cast yields null for any other page type, so only a MaintenancePage on top
            // reports true; a null MainPage is passed straight to Prism.
            var page = PageUtilities.GetCurrentPage(app.MainPage) as MaintenancePage;
            return page != null;
        }
        
        /// <summary>
        /// Same check as IsMaintenanceShowing, but for LoginPage.
        /// </summary>
        public static bool IsLoginShowing(this Application app)
        {
            var page = PageUtilities.GetCurrentPage(app.MainPage) as LoginPage;
            return page != null;
        }
    }
}
