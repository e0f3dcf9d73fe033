/*
 * Checks what a signed-in user sees on the dashboard. This covers the bill widget and the past-due
 * alert, switching between contract accounts, and the account settings page with its default
 * account, call-us command and nickname and address editing. It also covers the emergency notice,
 * shown as a popup or held in an expander. Widget view models are taken from named views through
 * the fixture. Popups are found on the Rg.Plugins.Popup stack and are clicked through their
 * buttons as a tap would be. Each test that changes backend data or published content puts it back
 * in a finally block. That matters because the shared fixture carries backend state from one test
 * to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.Core.Common.Dialogs;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.Views;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace DRALEVIA.Tests
{
    [Collection("App")]
    public class DashboardTests
    {
        private readonly AppFixture app;

        public DashboardTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// The condition assigns the topmost past-due popup as it checks, so the value the wait
        /// last saw is the one returned.
        /// </summary>
        private async Task<DunningLevelAlertView> DunningAlert()
        {
            DunningLevelAlertView alert = null;
            await app.WaitFor(() => (alert = PopupNavigation.Instance.PopupStack.OfType<DunningLevelAlertView>().LastOrDefault()) != null, "the past-due alert");
            return alert;
        }

        /// <summary>
        /// Resolves the customer client anew on every access, from the same container the app uses.
        /// </summary>
        private ICustomerApi Customers => (ICustomerApi)app.App.Container.Resolve(typeof(ICustomerApi));

        /// <summary>
        /// Opens settings from the menu and returns once AccountNumber and CurrentItem are loaded,
        /// so assertions do not read empty fields.
        /// </summary>
        private async Task<AccountSettingsViewModel> AccountSettings()
        {
            await app.TapMenu("Account Settings");
            var settings = await app.On<AccountSettingsViewModel>("AccountSettingsPage");
            await app.WaitFor(() => settings.AccountNumber != null && settings.CurrentItem != null, "the account settings");
            return settings;
        }

        /// <summary>
        /// The selector must list exactly two accounts before one is picked; Single throws if no
        /// entry, or more than one, has that number. The selection command gets the list item, as a
        /// tap on that row would.
        /// </summary>
        private async Task SwitchTo(string ca)
        {
            var selector = await app.On<AccountSelectorViewModel>("AccountSelectorViewPage");
            await app.WaitFor(() => selector.AccountListItems.Count == 2, "the accounts");
            await app.Ui(() => selector.OnAccountSelctedCommand.Execute(selector.AccountListItems.Single(a => a.AccountNumber == ca)));
        }

        /// <summary>
        /// SendClicked raises the button's Clicked event and runs its command as a real tap does; a
        /// name not on the popup gives null and throws.
        /// </summary>
        private Task Tap(Page popup, string button) => app.Ui(() => ((IButtonController)popup.FindByName<Button>(button)).SendClicked());

        [Fact]
        public async Task The_dashboard_shows_the_amount_due_date_and_autopay_of_the_selected_account()
        {
            await app.SignInToDashboard("jsmith", "Energy#2024");
            var bill = await app.WidgetOf<BillAndPaymentViewModel>("billAndPaymentView");
            var header = await app.WidgetOf<AccountServiceAddressHeaderViewModel>("accountServiceAddressHeaderView");

            await app.WaitFor(() => bill.DueAmountIntegerPart != null && bill.TypeOfAutoPayButton != null, "the bill widget");
            // Only the integer part of the amount shown is parsed, so this holds when the seeded
            // amount has no cents; for example, 142.00 in the backend equals "142".
            Assert.Equal((decimal)(await app.BackendAccount("210000000101")).AmountDue, decimal.Parse(bill.DueAmountIntegerPart));
            // The seed sets this account's due date 12 days after today, so the test date needs no
            // fixed value.
            Assert.Equal(DateTime.Today.AddDays(12), bill.DueDate.Date);
            Assert.False(bill.IsPastDue);
            Assert.Equal("Turn on AutoPay", bill.TypeOfAutoPayButton);
            Assert.Equal("Pay my bill", bill.TypeOfMakePaymentButton);
            Assert.Equal("210000000101", header.SelectedCustomerAccount.AccountNumber);
            // An account that is not behind raises no past-due alert.
            Assert.Empty(PopupNavigation.Instance.PopupStack.OfType<DunningLevelAlertView>());
        }

        [Fact]
        public async Task A_past_due_account_on_autopay_with_freedom_rewards_shows_past_due_and_offers_to_redeem()
        {
            await app.SignInToDashboard("mgarcia", "Sunny$Days9");
            var bill = await app.WidgetOf<BillAndPaymentViewModel>("billAndPaymentView");

            // The redeem button is the last thing this account's widget shows; the past-due and
            // autopay flags are read after it.
            await app.WaitFor(() => bill.ShowReedemRewardsButton, "the redeem button");
            Assert.True(bill.IsPastDue);
            Assert.True(bill.IsAutopayScheduled);
            Assert.Equal("AutoPay is on", bill.TypeOfAutoPayButton);
            Assert.Equal("Redeem rewards", bill.TypeOfMakePaymentButton);
            // The alert is dismissed so it does not stay on the popup stack for the next test
            // sharing the fixture.
            await Tap(await DunningAlert(), "BtnDone");
        }

        [Fact]
        public async Task The_past_due_alert_shows_the_amount_and_takes_the_user_to_pay()
        {
            await app.SignInToDashboard("mgarcia", "Sunny$Days9");
            var alert = await DunningAlert();
            var overlay = (DunningLevelOverlayViewModel)alert.BindingContext;

            Assert.Equal("Payment past due", overlay.OverlayTitle);
            // The amount text starts with "$", which is trimmed before parsing and comparing with
            // the backend's past-due amount.
            Assert.Equal((decimal)(await app.BackendAccount("210000000201", "1000067890")).PastDueAmount, decimal.Parse(overlay.AmountDue.TrimStart('$')));
            Assert.Equal("210000000201", overlay.AccountNum);
            Assert.True(overlay.CanMakePayment);
            await Tap(alert, "btnMakePayment");
            // The null check covers the moment during navigation when no page is shown.
            await app.WaitFor(() => app.Page?.GetType().Name == "PayMyBillPage", "the payment page");
            Assert.Empty(PopupNavigation.Instance.PopupStack.OfType<DunningLevelAlertView>());
        }

        [Fact]
        public async Task Dismissing_the_past_due_alert_keeps_the_dashboard_and_it_does_not_come_back()
        {
            await app.SignInToDashboard("mgarcia", "Sunny$Days9");
            await Tap(await DunningAlert(), "BtnDone");

            // After dismissal the dashboard is opened again; the one-second pause gives a
            // returning popup time to appear before the stack is checked as empty.
            await app.WaitFor(() => !PopupNavigation.Instance.PopupStack.Any(), "the alert to close");
            await app.Navigate("/MasterPage/NavigationPage/AccountDashboardPage");
            await app.On<AccountDashboardViewModel>("AccountDashboardPage");
            await Task.Delay(1000);
            Assert.Empty(PopupNavigation.Instance.PopupStack);
        }

        [Fact]
        public async Task Switching_the_contract_account_reloads_the_dashboard_for_it()
        {
            await app.SignInToDashboard("jsmith", "Energy#2024");
            var header = await app.WidgetOf<AccountServiceAddressHeaderViewModel>("accountServiceAddressHeaderView");
            var bill = await app.WidgetOf<BillAndPaymentViewModel>("billAndPaymentView");
            // The header must allow switching and the bill must be loaded before the switch, or
            // the later wait could pass on old values.
            await app.WaitFor(() => header.CanSwitchContractAccount && bill.DueAmountIntegerPart != null, "the dashboard");

            await app.Ui(() => header.SwitchContractAccountCommand.Execute());
            await SwitchTo("210000000102");

            await app.On<AccountDashboardViewModel>("AccountDashboardPage");
            var due = (decimal)(await app.BackendAccount("210000000102")).AmountDue;
            // The same widget view models stay in use after the switch, so the test waits for
            // their amount to change to the second account's due amount.
            await app.WaitFor(() => bill.DueAmountIntegerPart != null && decimal.Parse(bill.DueAmountIntegerPart) == due, "the other account's bill");
            Assert.Equal("210000000102", header.SelectedCustomerAccount.AccountNumber);
            Assert.Equal("Lake House", header.SelectedCustomerAccount.Nickname);
            // The second account's seeded due date is five days after today.
            Assert.Equal(DateTime.Today.AddDays(5), bill.DueDate.Date);
        }

        [Fact]
        public async Task With_one_contract_account_the_switch_is_ignored()
        {
            await app.SignInToDashboard("mgarcia", "Sunny$Days9");
            var header = await app.WidgetOf<AccountServiceAddressHeaderViewModel>("accountServiceAddressHeaderView");
            await app.WaitFor(() => header.SelectedCustomerAccount != null, "the header");
            // The past-due alert is closed first, so the page check below sees the dashboard
            // rather than a popup.
            await Tap(await DunningAlert(), "BtnDone");

            Assert.False(header.CanSwitchContractAccount);
            // With one account the switch command runs but must not navigate; half a second later
            // the dashboard is still shown.
            await app.Ui(() => header.SwitchContractAccountCommand.Execute());
            await Task.Delay(500);
            Assert.Equal("AccountDashboardPage", app.Page.GetType().Name);
        }

        [Fact]
        public async Task Account_settings_show_the_service_details_set_the_default_account_and_call_to_delete()
        {
            await app.SignInToDashboard("jsmith", "Energy#2024");
            var settings = await AccountSettings();
            Assert.Equal("210000000101", settings.AccountNumber);
            Assert.Equal("10443720001234501", settings.ESI);
            Assert.Contains("1201 Elm St", settings.ServiceAddress);
            Assert.Equal("Home", settings.AccountNickname);
            Assert.True(settings.IsDefault);

            // The settings page opens the same account selector as the dashboard header does.
            await app.Ui(() => settings.SwitchAccountCommand.Execute());
            await SwitchTo("210000000102");
            await app.On<AccountSettingsViewModel>("AccountSettingsPage");
            await app.WaitFor(() => settings.AccountNumber == "210000000102", "the other account's settings");
            Assert.False(settings.IsDefault);
            // The default account is restored through the API in finally, whether or not the
            // checks pass.
            try
            {
                // The user turns the default switch on: the backend keeps the new default.
                await app.Ui(() => settings.IsDefault = true);
                await app.WaitFor(() => settings.UserProfile.GetSelectedAccount().IsDefaultAccount, "the new default");
                // Both the backend's default account and the local profile must change, with the
                // first account no longer marked default.
                Assert.Equal("210000000102", (await Customers.CustomerGetAsync("1000012345")).DefaultAccountNumber);
                Assert.False(settings.UserProfile.ContractAccounts.Single(a => a.AccountNumber == "210000000101").IsDefaultAccount);
            }
            finally
            {
                await Customers.CustomerChangeDefaultAccountAsync(new ChangeDefaultAccountRequest { PartnerNumber = "1000012345", DefaultAccountNumber = "210000000101" });
            }

            // The list of dialled numbers is cleared first, so the assertion sees only what
            // CallUsCommand dials.
            Xamarin.Essentials.PhoneDialer.Opened.Clear();
            await app.Ui(() => settings.CallUsCommand.Execute());
            Assert.Equal(new[] { "8005550100" }, Xamarin.Essentials.PhoneDialer.Opened);
        }

        [Fact]
        public async Task Editing_the_nickname_and_mailing_address_saves_them_and_a_missing_city_is_refused()
        {
            await app.SignInToDashboard("jsmith", "Energy#2024");
            var settings = await AccountSettings();
            await app.Ui(() => settings.EditAccountSettingsCommand.Execute(null));
            var edit = await app.On<EditAccountSettingsViewModel>("EditAccountSettingsPage");
            await app.WaitFor(() => edit.City == "Dallas" && edit.CurrentItem != null, "the account's address");
            // The backend account is kept as it was, for the restore in finally.
            var before = await app.BackendAccount("210000000101");

            await app.TypeInto("txtAccountNickname", "Main House");
            // A blank city must be refused before anything is saved; the check below confirms the
            // nickname typed with it did not reach the backend.
            await app.TypeInto("txtCity", "");
            await app.Ui(() => edit.SaveCommand.Execute(null));
            AlertDialogPage alert = null;
            await app.WaitFor(() => (alert = PopupNavigation.Instance.PopupStack.OfType<AlertDialogPage>().LastOrDefault()) != null, "the validation alert");
            // The validation alert's message is read by joining the text of all its labels, since
            // no single label is named.
            Assert.Contains("Please enter a city.", await Device.InvokeOnMainThreadAsync(() => string.Join("\n", ((IElementController)alert).Descendants().OfType<Label>().Select(l => l.Text))));
            await Tap(alert, "btnClose");
            Assert.Equal("EditAccountSettingsPage", app.Page.GetType().Name);
            Assert.Equal("Home", (await app.BackendAccount("210000000101")).AccountNickname);

            try
            {
                await app.TypeInto("txtCity", "Plano");
                await app.TypeInto("txtStreetNumber", "77");
                await app.TypeInto("txtStreetName", "Oak Ln");
                await app.TypeInto("txtPostalCode", "75023");
                await app.Ui(() => edit.SaveCommand.Execute(null));
                await app.On<AccountSettingsViewModel>("AccountSettingsPage");
                await app.WaitFor(() => settings.AccountNickname == "Main House", "the saved nickname");
                Assert.Contains("77 Oak Ln", settings.MailingAddress);
                var after = await app.BackendAccount("210000000101");
                Assert.Equal("Main House", after.AccountNickname);
                // All four typed address parts must be saved on the backend's mailing address.
                Assert.Equal(("77", "Oak Ln", "Plano", "75023"), (after.MailingAddress.StreetNumber, after.MailingAddress.StreetName, after.MailingAddress.City, after.MailingAddress.PostalCode));
            }
            finally
            {
                // The restore uses the nickname and mailing address read before the edit; when the
                // account had no separate mailing address, its service address is sent in its
                // place.
                await Customers.CustomerUpdateMailingAddressAsync(new UpdateMailingAddressRequest
                {
                    PartnerNumber = "1000012345", AccountNumber = "210000000101", IsProfileMailingAddress = false, Nickname = before.AccountNickname,
                    MailingAddress = before.MailingAddress ?? before.Address
                });
            }
        }

        private string NoticeId => app.App.Configuration.AppConfiguration.SitecoreEmergencyNotificationItemId;

        // The notice's popup flags as at a new launch of the app.
        private void NewLaunch() => ((IEmergencyNotificationSyncService)app.App.Container.Resolve(typeof(IEmergencyNotificationSyncService))).ResetToDefaultStatus();

        private async Task PostNotice()
        {
            // The notice is published as shown, with its text; the popup flags are reset after
            // publishing so the next sign-in checks the notice as at a fresh launch.
            await app.PublishContent(NoticeId, new Dictionary<string, string> { ["ShowEmergencyNotification"] = "1", ["LabelNotificationDescription"] = "Storms may cause outages tonight." });
            NewLaunch();
        }

        /// <summary>
        /// Publishing the hidden state in finally keeps the notice from showing in other tests.
        /// </summary>
        private Task TakeNoticeDown() => app.PublishContent(NoticeId, new Dictionary<string, string> { ["ShowEmergencyNotification"] = "0", ["LabelNotificationDescription"] = "There is no notice at this time." });

        [Fact]
        public async Task An_emergency_notice_pops_up_on_the_dashboard_and_once_dismissed_that_revision_stays_away()
        {
            await PostNotice();
            try
            {
                await app.SignInToDashboard("jsmith", "Energy#2024");
                EmergencyNotificationAlertView popup = null;
                await app.WaitFor(() => (popup = PopupNavigation.Instance.PopupStack.OfType<EmergencyNotificationAlertView>().LastOrDefault()) != null, "the notice");
                var notice = (EmergencyNotificationOverlayViewModel)popup.BindingContext;
                Assert.Equal("Storms may cause outages tonight.", notice.CurrentItem["LabelNotificationDescription"]);

                await Tap(popup, "btnDismiss");
                await app.WaitFor(() => !PopupNavigation.Instance.PopupStack.Any(), "the notice to close");
                // Dismissing stores the notice's revision ID in Settings; the second sign-in below
                // loads the same content but must not show it again.
                Assert.Equal(notice.EmergencyNotificationItemRevisionID, Settings.EmergencyNotificationRevisionId);

                // A fresh launch and sign-in load the notice content, and
                // ShowEmergencyNotification must be false because that revision was dismissed.
                NewLaunch();
                await app.SignInToDashboard("jsmith", "Energy#2024");
                var again = await app.WidgetOf<EmergencyNotificationOverlayViewModel>("emergencyNotificationAlertManagerView");
                await app.WaitFor(() => again.EmergencyNotificationItem != null, "the notice content");
                Assert.False(again.ShowEmergencyNotification);
                Assert.Empty(PopupNavigation.Instance.PopupStack);
            }
            finally
            {
                await TakeNoticeDown();
            }
        }

        [Fact]
        public async Task Behind_another_alert_the_notice_waits_in_the_dashboard_expander_and_remind_later_keeps_it()
        {
            await PostNotice();
            try
            {
                await app.SignInToDashboard("mgarcia", "Sunny$Days9");
                // While the past-due alert is up, the notice must wait in the dashboard's expander
                // rather than open its own popup.
                await DunningAlert();
                await app.WaitFor(() => ((AccountDashboardPage)app.Page).ShouldShowExpanderView, "the notice in the expander");
                var expander = await app.WidgetOf<EmergencyNotificationAlertExpanderViewModel>("emergencyNotificationAlertExpanderView");
                Assert.Empty(PopupNavigation.Instance.PopupStack.OfType<EmergencyNotificationAlertView>());

                // Remind-me-later closes the expander but keeps the notice active and does not
                // store its revision, so it would come back on a later launch.
                await app.Ui(() => ((IButtonController)app.Page.FindByName<ContentView>("emergencyNotificationAlertExpanderView").FindByName<Button>("btnRemindMeLater")).SendClicked());
                await app.WaitFor(() => !((AccountDashboardPage)app.Page).ShouldShowExpanderView, "the expander to close");
                Assert.True(expander.ShowEmergencyNotification);
                Assert.NotEqual(expander.EmergencyNotificationItemRevisionID, Settings.EmergencyNotificationRevisionId);
                await Tap(await DunningAlert(), "BtnDone");
            }
            finally
            {
                await TakeNoticeDown();
            }
        }
    }
}
