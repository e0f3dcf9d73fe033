/*
 * Drives the running app through the billing and payment history screens, the bill PDF viewer,
 * cancelling a scheduled payment and redeeming rewards, and asserts on view model state and on
 * what the backend APIs report afterwards. Each test signs in through the shared fixture, reaches
 * a page from a menu or by executing a bound command, and polls with WaitFor until asynchronous
 * loads settle. The Dialog helper records the top popup before an action, so it waits for a new
 * dialog, reads its title and text, and dismisses it. Api and AmountDue resolve client interfaces
 * from the app's container so that results can be checked against the backend directly.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using DRALEVIA.Mobile.Core.Common.Dialogs;
using Rg.Plugins.Popup.Services;
using Syncfusion.XForms.TabView;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace DRALEVIA.Tests
{
    /// <summary>
    /// Being in the App collection, these tests run one after another with the other classes of
    /// that collection and share one fixture instance, so app state carries from test to test.
    /// </summary>
    [Collection("App")]
    public class HistoryTests
    {
        private readonly AppFixture app;

        public HistoryTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Signs in, opens the history from the menu and returns its view model once items have
        /// loaded, so callers can assert on the list straight away.
        /// </summary>
        private async Task<BillAndPaymentHistoryViewModel> OpenHistory(string user, string password)
        {
            await app.SignInToDashboard(user, password);
            await app.TapMenu("Billing & Payment History");
            return await OpenedHistory();
        }

        /// <summary>
        /// Used on its own when the history page is reached by another route, such as Done or the
        /// menu after redeeming. It waits for at least one item, so an account whose history is
        /// empty would time out here.
        /// </summary>
        private async Task<BillAndPaymentHistoryViewModel> OpenedHistory()
        {
            var history = await app.On<BillAndPaymentHistoryViewModel>("BillAndPaymentHistoryPage");
            await app.WaitFor(() => history.HistoryDataItems.Count > 0, "the history");
            return history;
        }

        /// <summary>Taps, waits for the dialog it brings (not one left on screen before), closes it; returns "title: text".</summary>
        private async Task<string> Dialog(ICommand tap, object parameter = null)
        {
            // The popup stack is read on the main thread. Comparing against this snapshot later
            // keeps a dialog that is already on screen from being taken for the new one.
            var before = await Device.InvokeOnMainThreadAsync(() => PopupNavigation.Instance.PopupStack.LastOrDefault());
            // A null command means the caller triggers the action itself, as the redeem test does
            // when it starts Dialog before tapping.
            if (tap != null)
                await app.Tap(tap, parameter);
            // Only a BaseDialogPage counts, and reference inequality with the snapshot ignores an
            // earlier dialog still on top.
            await app.WaitFor(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is BaseDialogPage d && d != before, "a dialog");
            var (dialog, title, text) = await app.Dialog();
            // Answers the dialog so the next step starts with it gone. The result joins title and
            // text with a colon, e.g. "Error: Required permissions…".
            await app.AnswerDialog(dialog);
            return title + ": " + text;
        }

        [Fact]
        public async Task The_history_lists_bills_and_payments_by_period_and_a_bill_pdf_opens_and_is_saved()
        {
            var history = await OpenHistory("jsmith", "Energy#2024");

            Assert.Contains(history.HistoryDataItems, i => (i as BillHistoryModel)?.documentId == "B-7001");
            Assert.Contains(history.HistoryDataItems, i => (i as PaymentHistoryModel)?.ConfirmationId == "P-5001");
            // The default period is Last 12 Months. Switching to Year to Date must leave exactly
            // the items whose operation year matches the dropdown key.
            Assert.Equal("Last 12 Months", history.DropDownItems.Values.Single(i => i.IsSelected).Text);
            var ytd = history.DropDownItems.Values.Single(i => i.Text == "Year to Date");
            // The key is compared with the year as text, so it holds the year number. This count
            // is taken from the 12-month list before switching, and the filtered list must then
            // have the same count.
            var inYear = history.HistoryDataItems.Count(i => i.OperationDate.Value.Year.ToString() == ytd.Key);
            await app.Ui(() => ((ICommand)history.DropdownItemTappedCommand).Execute(ytd));
            await app.WaitFor(() => history.HistoryDataItems.Count == inYear && history.HistoryDataItems.All(i => i.OperationDate.Value.Year.ToString() == ytd.Key), "the year's items");

            var bill = history.HistoryDataItems.OfType<BillHistoryModel>().First(b => b.documentId == "B-7001");
            await app.Ui(() => ((ICommand)history.OpenBillPDFCommand).Execute(bill));
            var pdf = await app.On<PdfViewerViewModel>("PdfViewerPage");
            // ToArray copies the whole MemoryStream whatever its position, and its first four
            // bytes must be the PDF header.
            var bytes = ((MemoryStream)pdf.PdfDocumentStream).ToArray();
            Assert.StartsWith("%PDF", Encoding.ASCII.GetString(bytes, 0, 4));

            // The user first refuses the storage permission, then allows it.
            Permissions.Answer = PermissionStatus.Denied;
            // With the permission denied, saving shows an error dialog and writes nothing.
            Assert.Equal("Error: Required permissions are not granted, save operation is not available", await Dialog(pdf.SavePdfCommand, pdf.PdfDocumentStream));
            Permissions.Answer = PermissionStatus.Granted;
            var saved = await Dialog(pdf.SavePdfCommand, pdf.PdfDocumentStream);
            Assert.StartsWith("Success: The PDF has been saved to ", saved);
            // The success text ends with the file path. Reading that file back must give exactly
            // the bytes the viewer showed.
            Assert.Equal(bytes, File.ReadAllBytes(saved.Substring("Success: The PDF has been saved to ".Length)));
        }

        [Fact]
        public async Task A_bill_without_a_pdf_opens_nothing_and_one_the_backend_lacks_is_reported()
        {
            var history = await OpenHistory("jsmith", "Energy#2024");
            // A bill with no documentId must not navigate away. The final page-name check confirms
            // that the history page is still shown.
            await app.Ui(() => ((ICommand)history.OpenBillPDFCommand).Execute(new BillHistoryModel()));
            Assert.Equal("Temporarily Unavailable: There was a problem retrieving your bill. Please check back later.",
                await Dialog(history.OpenBillPDFCommand, new BillHistoryModel { documentId = "B-0000" }));
            Assert.Equal("BillAndPaymentHistoryPage", app.Page.GetType().Name);
        }

        [Fact]
        public async Task Cancelling_the_scheduled_payment_shows_its_cancellation_number_and_the_reloaded_history_drops_it()
        {
            var history = await OpenHistory("jsmith", "Energy#2024");
            var scheduled = history.HistoryDataItems.OfType<PaymentHistoryModel>().Single(p => p.ConfirmationId == "P-5002");
            // Only P-5002 is scheduled, which is why tapping it offers cancellation.
            Assert.True(scheduled.HasPaymentScheduled);

            // Tapping it asks whether to cancel; Close keeps it.
            await app.Ui(() => ((ICommand)history.PaymentHistoryItemSelectedCommand).Execute(scheduled));
            Assert.True(history.ShowSchedulePaymentPopup);
            Assert.Contains("$50.00", history.FormattedLabelText);
            await app.Ui(() => ((ICommand)history.CloseCommand).Execute(null));
            Assert.False(history.ShowSchedulePaymentPopup);

            await app.Ui(() => ((ICommand)history.PaymentHistoryItemSelectedCommand).Execute(scheduled));
            await app.Ui(() => ((ICommand)history.CancelPaymentCommand).Execute(null));
            // Cancelling is asynchronous. The confirm popup replaces the schedule popup once the
            // backend has answered.
            await app.WaitFor(() => history.ShowConfirmPopup, "the cancellation");
            Assert.False(history.ShowSchedulePaymentPopup);
            Assert.Matches(@"Cancellation confirmation number is <b>\S+</b>", history.FormattedConfirmText);
            var confirmation = history.FormattedConfirmText;

            // The list is not reloaded yet: cancelling the same payment again is refused, and no confirmation shows.
            await app.Ui(() => ((ICommand)history.PaymentHistoryItemSelectedCommand).Execute(scheduled));
            // The backend has already cancelled this payment, so a second attempt shows an alert
            // and leaves the earlier confirmation text unchanged.
            Assert.StartsWith("Alert: Something is going on at our end.", await Dialog(history.CancelPaymentCommand));
            Assert.Equal(confirmation, history.FormattedConfirmText);

            await app.Ui(() => ((ICommand)history.DoneCommand).Execute(null));
            // Done brings up a new page. The test waits until the page's binding context is no
            // longer the old view model before it reads the reloaded list.
            await app.WaitFor(() => app.Page.BindingContext != history, "the reloaded page");
            var reloaded = await OpenedHistory();
            // After reloading, the cancelled payment is gone and the completed one remains.
            Assert.DoesNotContain(reloaded.HistoryDataItems, i => (i as PaymentHistoryModel)?.ConfirmationId == "P-5002");
            Assert.Contains(reloaded.HistoryDataItems, i => (i as PaymentHistoryModel)?.ConfirmationId == "P-5001");
        }

        [Fact]
        public async Task Energy_cash_shows_its_balance_and_history_and_redeeming_lowers_it_and_the_amount_due()
        {
            var dashboard = await app.SignInToDashboard("mgarcia", "Sunny$Days9");
            var rewards = await app.WidgetOf<FreedomRewardsViewModel>("freedomRewardsView");
            await app.WaitFor(() => rewards.ShouldShowEstimatedRewards, "the rewards and their estimate");
            // The balance and the amount due are captured before redeeming. Every later check
            // subtracts the 10 redeemed from them.
            var balance = rewards.RewardsSummary.ActiveAmount;
            var amountDue = await AmountDue(dashboard.UserProfile);

            await app.TapBound(app.Page.FindByName<View>("freedomRewardsView"), rewards.ViewRewardsHistoryCommand);
            await app.On<BillAndPaymentHistoryViewModel>("BillAndPaymentHistoryPage");
            // Viewing history from the widget opens the history page on its second tab, index 1,
            // where the rewards history lives.
            await app.WaitFor(() => app.Page.FindByName<SfTabView>("billAndPaymentTabView").SelectedIndex == 1, "the rewards tab");
            var history = await app.WidgetOf<RewardsHistoryViewModel>("rewardsHistoryView");
            await app.WaitFor(() => history.ShowRewardsHistoryTab && history.RewardsHistoryItems?.Count > 0, "the rewards history");
            Assert.Equal(balance, history.AvailableRewardsBalance);
            Assert.Contains(history.RewardsHistoryItems, i => i.EngDesc == "Energy Cash earned");

            await app.TapMenu("Dashboard");
            await app.On<AccountDashboardViewModel>("AccountDashboardPage");
            rewards = await app.WidgetOf<FreedomRewardsViewModel>("freedomRewardsView");
            await app.WaitFor(() => rewards.RewardsSummary != null, "the rewards");
            await app.TapBound(app.Page.FindByName<View>("freedomRewardsView"), rewards.RedeemRewardsCommand);
            var redeem = await app.On<RedeemRewardsViewModel>("RedeemRewardsPage");
            // The redeem page counts as ready once its balance before rewards equals the amount
            // due fetched from the API.
            await app.WaitFor(() => redeem.CurrentItem != null && redeem.BalanceBeforeRewards == amountDue, "the redeem page");
            Assert.Equal(balance, redeem.AvailableRewardsBalance);
            // The field suggests the lower of the amount due and the rewards balance, ready to redeem as it stands.
            var suggested = System.Math.Min(amountDue, balance).ToString("$0.00", CultureInfo.InvariantCulture);
            // The entry is found by AutomationId among the page's descendants. With an amount due
            // of 120.50 and a balance of 35, the text must read $35.00.
            await app.WaitFor(() => ((IElementController)app.Page).Descendants().OfType<GlobalEntryWithImageControl>().Single(e => e.AutomationId == "txtRedeemThisAmount").Text == suggested
                && ((ICommand)redeem.RedeemRewardsCommand).CanExecute(null), "the suggested amount");

            // The later assertions expect 1000 typed here to become $10.00, so the entry reads the
            // typed digits as cents.
            await app.TypeInto("txtRedeemThisAmount", "1000");
            await app.WaitFor(() => ((ICommand)redeem.RedeemRewardsCommand).CanExecute(null), "the redeem button");
            Assert.Equal(amountDue - 10, redeem.BalanceUponRedeeming);
            // Started before the tap with no command, so its snapshot and wait are already in
            // place when the confirmation dialog appears.
            var redeemed = Dialog(null);
            await app.TapBound(app.Page, (ICommand)redeem.RedeemRewardsCommand);
            Assert.Contains("$10.00", await redeemed);
            // Answering the confirmation leads to a second dialog that reports success.
            Assert.StartsWith("Success: ", await Dialog(null));

            // The backend's rewards activity holds a single entry whose active amount is the old
            // balance less 10.
            Assert.Equal(balance - 10, (await Api<IRewardsApi>().GetRewardsActivity(redeem.UserProfile.SelectedAccountNumber)).Single().ActiveAmount.Value);
            Assert.Equal(amountDue - 10, await AmountDue(redeem.UserProfile));
            await app.TapMenu("Dashboard");
            await app.On<AccountDashboardViewModel>("AccountDashboardPage");
            await app.WaitFor(() => app.Shows(app.Page.FindByName<View>("freedomRewardsView"), (balance - 10).ToString("$0.00")), "the new balance on the widget");

            // The payment history lists the redemption as paid with rewards.
            await app.TapMenu("Billing & Payment History");
            var payments = await OpenedHistory();
            // The redemption appears in the payment history as a payment of 10 whose method is
            // Rewards.
            Assert.Contains(payments.HistoryDataItems.OfType<PaymentHistoryModel>(), p => p.Amount == 10 && p.PaymentMethodDescription == "Rewards");
        }

        [Fact]
        public async Task Redeeming_nothing_or_more_than_the_rewards_balance_is_refused()
        {
            var dashboard = await app.SignInToDashboard("mgarcia", "Sunny$Days9");
            var rewards = await app.WidgetOf<FreedomRewardsViewModel>("freedomRewardsView");
            await app.WaitFor(() => rewards.RewardsSummary != null, "the rewards");
            await app.Ui(() => ((ICommand)rewards.RedeemRewardsCommand).Execute(null));
            var redeem = await app.On<RedeemRewardsViewModel>("RedeemRewardsPage");
            // Waits until a non-zero amount is suggested, so the $0.00 typed next differs from
            // what the field held.
            await app.WaitFor(() => redeem.CurrentItem != null && redeem.RedeemAmount != "$0.00", "the redeem page and its suggested amount");

            await app.TypeInto("txtRedeemThisAmount", "$0.00");
            await app.WaitFor(() => redeem.RedeemAmountError == "Please enter an amount greater than zero", "the zero refused");
            Assert.False(((ICommand)redeem.RedeemRewardsCommand).CanExecute(null));

            // One dollar over the balance; with a balance of 35 this types $36.00, and the error
            // must quote $35.00.
            var tooMuch = redeem.AvailableRewardsBalance + 1;
            await app.TypeInto("txtRedeemThisAmount", tooMuch.ToString("$0.00", CultureInfo.InvariantCulture));
            await app.WaitFor(() => redeem.RedeemAmountError.Contains(redeem.AvailableRewardsBalance.ToString("$0.00", CultureInfo.InvariantCulture)), "too much refused");
            Assert.True(redeem.ErrorContentIsVisible);
            Assert.False(((ICommand)redeem.RedeemRewardsCommand).CanExecute(null));

            // The backend refuses it as well.
            var refused = await Assert.ThrowsAsync<ApiException>(() => Api<IRewardsApi>().PaymentRewardPaymentAsync(new RewardPaymentRequest
            {
                Amount = tooMuch, ContractAccount = dashboard.UserProfile.SelectedAccountNumber, Source = "SCU1", PayAgent = "SFDC"
            }));
            // The UI never sends this request, so the API is called directly to show the backend
            // also rejects an over-balance payment, with status 400.
            Assert.Equal(400, refused.ErrorCode);
        }

        /// <summary>
        /// Resolves an API client from the app's own container, the same container the app resolves
        /// its pages from.
        /// </summary>
        private T Api<T>() => (T)app.App.Container.Resolve(typeof(T));

        /// <summary>
        /// Picks the selected account from the partner's accounts. Single throws if the account is
        /// missing or listed twice, and .Value throws if AmountDue is null.
        /// </summary>
        private async Task<decimal> AmountDue(UserProfile profile) =>
            (decimal)(await Api<ICustomerAccountApi>().CustomerAccountGetAccountsAsync(profile.PartnerNumber, null, null))
                .Single(a => a.ContractAccountNumber == profile.SelectedAccountNumber).AmountDue.Value;
    }
}
