using Prism.Mvvm;
using Xamarin.Forms;

namespace DRALEVIA.Mobile.Views
{
    /// <summary>
    /// The flyout page that "/MasterPage/NavigationPage/..." routes go through: the menu
    /// (MasterMenuPage, with its own view model) is the flyout, navigation puts the
    /// NavigationPage in as the detail.
    /// </summary>
    public class MasterPage : FlyoutPage
    {
        public MasterPage()
        {
            var menu = new MasterMenuPage();
            ViewModelLocator.SetAutowireViewModel(menu, true);
            // Xamarin.Forms accepts a flyout only with a title.
            if (menu.Title == null)
            {
                menu.Title = "Menu";
            }
            Flyout = menu;
        }
    }
}
