using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using System.Windows.Input;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.Core.Common.Dialogs;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;
using Rg.Plugins.Popup.Services;
using Syncfusion.SfAutoComplete.XForms;
using Xamarin.Forms;

namespace DRALEVIA.Tests
{
    /// <summary>The steps a user takes in the app, shared by the tests.</summary>
    public static class AppSteps
    {
        /// <summary>Starts from the login page; returns its view model.</summary>
        public static async Task<LoginViewModel> AtLogin(this AppFixture app)
        {
            await app.Navigate("/LoginPage");
            return await app.On<LoginViewModel>("LoginPage");
        }

        /// <summary>Taps a bound command on the UI thread.</summary>
        public static Task Tap(this AppFixture app, ICommand command, object parameter = null) => app.Ui(() => command.Execute(parameter));

        /// <summary>Signs in from the login page as a user does; returns the login page's view model.</summary>
        public static async Task<LoginViewModel> EnterLogin(this AppFixture app, string user, string password)
        {
            var login = await app.AtLogin();
            await app.TypeInto("TxtUserName", user);
            await app.TypeInto("TxtPassword", password);
            await app.WaitFor(() => ((ICommand)login.LoginCommand).CanExecute(null), "the login command");
            return login;
        }

        /// <summary>
        /// Starts from the login page and signs in as a user does, going on past the one-time welcome;
        /// returns the dashboard's view model.
        /// </summary>
        public static async Task<AccountDashboardViewModel> SignInToDashboard(this AppFixture app, string user, string password)
        {
            var login = await app.EnterLogin(user, password);
            await app.Tap((ICommand)login.LoginCommand);
            await app.WaitFor(() => app.Page is Page page && (page.GetType().Name == "AccountDashboardPage" || page.BindingContext is TORRADORWelcomeMessageViewModel), "the dashboard", 40);
            if (await Device.InvokeOnMainThreadAsync(() => app.Page.BindingContext) is TORRADORWelcomeMessageViewModel welcome)
                await app.Ui(() => welcome.ContinueCommand.Execute());
            return await app.On<AccountDashboardViewModel>("AccountDashboardPage", 40);
        }

        /// <summary>The contract account as the backend holds it now.</summary>
        public static async Task<ContractAccountDetail> BackendAccount(this AppFixture app, string ca, string bp = "1000012345") =>
            (await ((ICustomerApi)app.App.Container.Resolve(typeof(ICustomerApi))).CustomerGetAsync(bp)).ContractAccounts.Single(a => a.ContractAccountNumber == ca);

        /// <summary>The view model of the named view (a widget) on the page shown.</summary>
        public static Task<T> WidgetOf<T>(this AppFixture app, string name) =>
            Device.InvokeOnMainThreadAsync(() => (T)app.Page.FindByName<BindableObject>(name).BindingContext);

        /// <summary>
        /// A content editor changes fields of a content item on the content service; the app then syncs
        /// its content as it does at start.
        /// </summary>
        public static async Task PublishContent(this AppFixture app, string itemId, Dictionary<string, string> fields)
        {
            var settings = app.App.Configuration.AppConfiguration;
            using var client = new HttpClient { BaseAddress = new Uri(BackendProcess.Url) };
            var login = await client.PostAsJsonAsync("sitecore/api/ssc/auth/login", new { Domain = "sitecore", Username = settings.SitecoreDefaultUserName, Password = settings.SitecoreDefaultPassword });
            var token = (await login.Content.ReadFromJsonAsync<Dictionary<string, string>>())["Token"];
            var patch = new HttpRequestMessage(HttpMethod.Patch, "sitecore/api/ssc/item/" + itemId) { Content = JsonContent.Create(fields) };
            patch.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            (await client.SendAsync(patch)).EnsureSuccessStatusCode();
            await ((ISitecoreService)app.App.Container.Resolve(typeof(ISitecoreService))).RefreshSitecoreContent(Settings.SitecoreDefaultLanguage);
        }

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
        public static async Task<string> AlertOn(this AppFixture app, ICommand command, object parameter = null)
        {
            var open = await Device.InvokeOnMainThreadAsync(() => PopupNavigation.Instance.PopupStack.ToList());
            await app.Tap(command, parameter);
            await app.WaitFor(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is var top && top != null && !open.Contains(top), "the command's dialog");
            var (dialog, title, text) = await app.Dialog();
            await app.AnswerDialog(dialog);
            return title + "\n" + text;
        }

        /// <summary>Waits for the app's own dialog (a popup) on screen; returns it with its title and its text.</summary>
        public static async Task<(BaseDialogPage Dialog, string Title, string Text)> Dialog(this AppFixture app, int seconds = 30)
        {
            BaseDialogPage dialog = null;
            await app.WaitFor(() => (dialog = PopupNavigation.Instance.PopupStack.LastOrDefault() as BaseDialogPage) != null, "a dialog", seconds);
            return await Device.InvokeOnMainThreadAsync(() =>
            {
                var actions = ((IElementController)dialog.ActionsPlaceHolder).Descendants();
                var labels = ((IElementController)dialog).Descendants().OfType<Label>().Where(l => !actions.Contains(l)).ToList();
                var text = labels.Skip(1).Where(l => l.IsVisible && !string.IsNullOrEmpty(l.Text)).Select(l => l.Text);
                return (dialog, labels[0].Text, string.Join("\n", text.Concat(dialog.Items?.Select(i => i.ToString()) ?? Enumerable.Empty<string>())));
            });
        }

        /// <summary>Taps the dialog's button (close or yes), or with accept false its "no".</summary>
        public static async Task AnswerDialog(this AppFixture app, BaseDialogPage dialog, bool accept = true)
        {
            await app.Ui(() => Answer(dialog, accept));
            await app.WaitFor(() => !PopupNavigation.Instance.PopupStack.Contains(dialog), "the dialog to close");
        }

        private static void Answer(BaseDialogPage dialog, bool accept)
        {
            var actions = new[] { (Element)dialog.ActionsPlaceHolder }.Concat(((IElementController)dialog.ActionsPlaceHolder).Descendants()).OfType<View>();
            if (accept)
                actions.OfType<Button>().First().SendClicked();
            else
            {
                var no = actions.First(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any());
                no.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(no);
            }
        }

        /// <summary>On the dashboard, switches to the contract account from the header's account selector.</summary>
        public static async Task SwitchAccount(this AppFixture app, string ca)
        {
            var header = await app.WidgetOf<AccountServiceAddressHeaderViewModel>("accountServiceAddressHeaderView");
            await app.WaitFor(() => header.CanSwitchContractAccount, "the account switch");
            await app.Ui(() => header.SwitchContractAccountCommand.Execute());
            var selector = await app.On<AccountSelectorViewModel>("AccountSelectorViewPage");
            await app.WaitFor(() => selector.AccountListItems.Any(a => a.AccountNumber == ca), "the accounts");
            await app.Ui(() => selector.OnAccountSelctedCommand.Execute(selector.AccountListItems.Single(a => a.AccountNumber == ca)));
            await app.WaitFor(() => header.SelectedCustomerAccount?.AccountNumber == ca, "the account " + ca);
        }

        /// <summary>Picks the item in the named picker of the page shown (a picker, or a control holding one) as the phone's renderer does.</summary>
        public static async Task Choose(this AppFixture app, string picker, string item) => await app.Choose(await app.Field(picker), item);

        /// <summary>Picks the item in the picker (or the control holding one) as the phone's renderer does.</summary>
        public static Task Choose(this AppFixture app, View picker, string item) => app.Ui(() =>
        {
            var inner = picker as Picker ?? ((IElementController)picker).Descendants().OfType<Picker>().Single();
            ((IElementController)inner).SetValueFromRenderer(Picker.SelectedIndexProperty, inner.Items.IndexOf(item));
        });

        /// <summary>Picks the month and year in the page's month/year picker (by name) as the phone's renderer does.</summary>
        public static Task PickPeriod(this AppFixture app, string picker, int month, int year) => app.Ui(() =>
            ((IElementController)((IElementController)app.Page.FindByName<View>(picker)).Descendants().OfType<MonthAndYearPickerView>().Single())
                .SetValueFromRenderer(MonthAndYearPickerView.SelectedPeriodProperty, new Period { Month = month, Year = year }));

        /// <summary>The page's field by its name or automation ID.</summary>
        private static Task<View> Field(this AppFixture app, string field) =>
            Device.InvokeOnMainThreadAsync(() => app.Page.FindByName<View>(field) ?? Shown(app.Page).Single(v => v.AutomationId == field));

        /// <summary>The views under the element (and itself) that are on screen: they and all their parents are visible.</summary>
        private static IEnumerable<View> Shown(Element root) =>
            new[] { root }.Concat(((IElementController)root).Descendants()).OfType<View>()
                .Where(v => Parents(v).OfType<VisualElement>().All(e => e.IsVisible));

        private static IEnumerable<Element> Parents(Element element)
        {
            for (; element != null; element = element.Parent)
                yield return element;
        }

        /// <summary>Taps what the page or widget shows for the command: the button, else the view with a tap gesture, bound to it.</summary>
        public static Task TapBound(this AppFixture app, Element root, ICommand command) => app.Ui(() =>
        {
            var shown = Shown(root).ToList();
            if (shown.OfType<Button>().FirstOrDefault(b => b.Command == command) is IButtonController button)
                button.SendClicked();
            else
            {
                var view = shown.First(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any(g => g.Command == command));
                view.GestureRecognizers.OfType<TapGestureRecognizer>().First(g => g.Command == command).SendTapped(view);
            }
        });

        /// <summary>
        /// Types into the page's field (by its name or automation ID: an entry, or a control holding one) as a user
        /// does: taps its edit icon while its entry is read-only; then the entry takes the focus, gets the text and
        /// loses the focus, as the phone's renderer sets them.
        /// </summary>
        public static async Task TypeInto(this AppFixture app, string field, string text) => await app.TypeInto(await app.Field(field), text);

        /// <summary>Types into the field (an entry, or a control holding one) as <see cref="TypeInto(AppFixture, string, string)"/> does.</summary>
        public static async Task TypeInto(this AppFixture app, View field, string text)
        {
            Entry Writable() => new[] { field }.Concat(((IElementController)field).Descendants()).OfType<Entry>().FirstOrDefault(e => !e.IsReadOnly);
            await app.Ui(() =>
            {
                if (Writable() == null && Shown(field).OfType<Image>().FirstOrDefault(i => i.GestureRecognizers.Any()) is Image icon)
                    icon.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(icon);
            });
            await app.WaitFor(() => Writable() != null, "the field " + (field.AutomationId ?? field.GetType().Name));
            await app.Ui(() =>
            {
                IElementController entry = Writable();
                entry.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
                entry.SetValueFromRenderer(Entry.TextProperty, text);
                entry.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
            });
        }

        /// <summary>Whether a label shown under the element reads the text (read on the UI thread, as in WaitFor).</summary>
        public static bool Shows(this AppFixture app, Element root, string text) => Shown(root).OfType<Label>().Any(l => l.Text == text);

        /// <summary>Picks the item in the page's picker that lists it (a picker with no name or automation ID) as the phone's renderer does.</summary>
        public static async Task ChooseItem(this AppFixture app, string item) =>
            await app.Choose(await Device.InvokeOnMainThreadAsync(() => (View)((IElementController)app.Page).Descendants().OfType<Picker>().Single(p => p.Items.Contains(item))), item);

        /// <summary>Types into the page's plain entry that shows the placeholder (an entry with no name or automation ID) as the phone's renderer does.</summary>
        public static async Task TypeIntoPlaceholder(this AppFixture app, string placeholder, string text) =>
            await app.TypeInto(await Device.InvokeOnMainThreadAsync(() => (View)Shown(app.Page).OfType<Entry>().Single(e => e.Placeholder == placeholder)), text);

        /// <summary>Types into the page's auto-complete box (by name) as its renderer does.</summary>
        public static Task TypeIntoSearch(this AppFixture app, string box, string text) =>
            app.Ui(() => ((IElementController)app.Page.FindByName<SfAutoComplete>(box)).SetValueFromRenderer(SfAutoComplete.TextProperty, text));

        /// <summary>Taps the suggestion that the page's auto-complete box (by name) lists at the index, as its renderer does.</summary>
        public static Task PickSuggestion(this AppFixture app, string box, int index = 0) => app.Ui(() =>
        {
            var view = app.Page.FindByName<SfAutoComplete>(box);
            ((IElementController)view).SetValueFromRenderer(SfAutoComplete.SelectedItemProperty, view.DataSource.Cast<object>().ElementAt(index));
        });
    }
}
