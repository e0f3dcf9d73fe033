using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels;
using Rg.Plugins.Popup.Services;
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
    

        /// <summary>
        /// Taps the command, waits for the dialog it raises (not one that was open already) and closes it;
        /// returns the dialog's title and text.
        /// </summary>
        public static async Task<string> NewAlertOn(this AppFixture app, ICommand command)
        {
            var open = await Device.InvokeOnMainThreadAsync(() => PopupNavigation.Instance.PopupStack.ToList());
            await app.Tap(command);
            await app.WaitFor(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is var top && top != null && !open.Contains(top), "the command's dialog");
            var (dialog, title, text) = await app.Dialog();
            await app.AnswerDialog(dialog);
            return title + "\n" + text;
        }
    }
}
