using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels;
using Xamarin.Forms;

namespace DRALEVIA.Tests
{
    public static class AppFixtureJ13
    {
        /// <summary>Taps the flyout menu's item (or submenu item) with the given text.</summary>
        public static async Task TapMenu(this AppFixture app, string text)
        {
            MasterMenuPageViewModel menu = null;
            MenuItemModel item = null;
            await app.WaitFor(() =>
            {
                menu = (app.App.MainPage as FlyoutPage)?.Flyout.BindingContext as MasterMenuPageViewModel;
                item = menu?.MenuItems?.SelectMany(i => new[] { i }.Concat(i.SubMenu ?? Enumerable.Empty<MenuItemModel>())).FirstOrDefault(i => i.Text == text);
                return item != null;
            }, "the menu item " + text);
            await app.Ui(() => menu.TapGestureCommand.Execute(item));
        }
    }
}
