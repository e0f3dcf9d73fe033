/*
 * Drives the app's bill-payment flows on the shared, already started app, as a user would: each
 * test signs in, opens the payment page from the dashboard's bill widget, fills its fields and
 * taps its commands. It then checks both the screens and the backend's state, read through
 * services resolved from the app's own container. Balances are always compared against the amount
 * due read at the start of the same test, so payments left by earlier tests in the run do not
 * change what is expected. State that would reach later tests is undone: the scheduled payment is
 * cancelled and the Google Pay flag is reset in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.Views;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;
using Xunit;

namespace DRALEVIA.Tests
{
    /// <summary>
    /// The collection makes xUnit pass the one AppFixture into the constructor and keeps these
    /// tests from running in parallel with the collection's other tests, which share the same app
    /// and backend.
    /// </summary>
    [Collection("App")]
    public class PaymentTests
    {
        /// <summary>
        /// Every balance and history lookup below filters on this contract account.
        /// </summary>
        private const string Account = "210000000101";
        private readonly AppFixture app;

        public PaymentTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Resolving from the app's container means the calls go through the same configured
        /// clients the app uses, so they reach the same backend the screens show.
        /// </summary>
        private T Resolve<T>() => (T)app.App.Container.Resolve(typeof(T));

        /// <summary>
        /// First throws if the account is missing and Value throws if the amount is null; the cast
        /// gives a decimal, so the tests can subtract decimal literals from it and compare.
        /// </summary>
        private async Task<decimal> AmountDue() =>
            (decimal)(await Resolve<ICustomerService>().GetAccounts()).Response.First(a => a.ContractAccountNumber == Account).AmountDue.Value;

        /// <summary>
        /// SignInToDashboard navigates to the login page first, so this works whatever page an
        /// earlier test left on screen. The wait guarantees that callers can read PaymentMethods
        /// and pick from it straight away.
        /// </summary>
        private async Task<PayMyBillViewModel> OpenPayMyBill()
        {
            await app.SignInToDashboard("jsmith", "Energy#2024");
            var bill = await app.WidgetOf<BillAndPaymentViewModel>("billAndPaymentView");
            await app.Ui(() => bill.MakePaymentCommand.Execute());
            var pay = await app.On<PayMyBillViewModel>("PayMyBillPage");
            await app.WaitFor(() => pay.PaymentMethods != null && pay.CurrentItem != null, "the saved payment methods");
            return pay;
        }

        /// <summary>Opens the date selector from the page's date field, taps the day and Done.</summary>
        private async Task PickDate(DateTime date)
        {
            // The tappable field is the Content of the page's single GlobalDatePickerControl;
            // Single throws if the page holds none or more than one.
            await app.Ui(() =>
            {
                var field = (View)((IElementController)app.Page).Descendants().OfType<GlobalDatePickerControl>().Single().Content;
                field.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(field);
            });
            await app.WaitFor(() => app.Page is PaymentDateSelectorPage, "the date selector");
            await app.Ui(() =>
            {
                var selector = (PaymentDateSelectorPage)app.Page;
                // The selector's ListView is grouped, so each group is walked for its cells. The
                // cell chosen is the first ViewCell whose Week holds the date.
                var weeks = ((ITemplatedItemsView<Cell>)selector.FindByName<ListView>("LvDates")).TemplatedItems;
                var cell = Enumerable.Range(0, weeks.Count).SelectMany(g => Enumerable.Range(0, weeks.GetGroup(g).Count).Select(i => (ViewCell)weeks.GetGroup(g)[i]))
                    .First(c => ((Week)c.BindingContext).Dates.Contains(date));
                // Frames are taken by DayOfWeek, which runs from Sunday as 0 to Saturday as 6; for
                // a Wednesday this picks the fourth frame of the week's row. Its tap command
                // selects the day, and the page's only toolbar item confirms it.
                var day = ((Grid)cell.View).Children.OfType<Frame>().ElementAt((int)date.DayOfWeek);
                ((TapGestureRecognizer)day.GestureRecognizers.Single()).Command.Execute(null);
                ((IMenuItemController)selector.ToolbarItems.Single()).Activate();
            });
            // Confirming returns to the payment page, which later steps read from.
            await app.WaitFor(() => app.Page is PayMyBillPage, "the payment page");
        }

        [Fact]
        public async Task Paying_today_with_a_saved_method_lowers_the_balance_and_shows_in_the_history()
        {
            // The balance is read after sign-in, so this test's own payment is the only change
            // expected.
            var pay = await OpenPayMyBill();
            var due = await AmountDue();
            // The page must show the same amount due that the backend reports.
            Assert.Equal(due, pay.AmountDue);
            await app.TypeInto("TxtDefaultAmount", "12.34");
            // The view model's selection is set directly, picking the first bank method in the
            // list.
            await app.Ui(() => pay.SelectedPaymentMethod = pay.PaymentMethods.First(m => m.IsBank));
            await app.Ui(() => pay.ContinueCommand.Execute());
            var total = await app.On<PayMyBillTotalViewModel>("PayMyBillTotalPage");
            // The review fills its button text only after it has loaded, so the assertion waits
            // for it.
            await app.WaitFor(() => total.PaymentButtonText != null, "the review");
            Assert.Equal("Pay $12.34", total.PaymentButtonText);

            await app.Ui(() => ((ICommand)total.ContinueCommand).Execute(null));
            var (dialog, title, text) = await app.Dialog();
            Assert.Equal("Success!", title);
            await app.AnswerDialog(dialog);
            await app.On<AccountDashboardViewModel>("AccountDashboardPage");

            // A due of 100.00 should become 87.66.
            Assert.Equal(due - 12.34m, await AmountDue());
            var history = await Resolve<IPaymentApi>().PaymentGetPaymentHistoryAsync(Account, 27);
            // The history entry must be dated today and received, come from the bank account
            // ending 6789, and carry a confirmation ID that appeared in the success dialog.
            Assert.Contains(history, p => p.Amount == 12.34 && p.PostingDate == DateTime.Today && p.Status == PaymentData.StatusEnum.RECEIVED
                && p.DisplayAccountNumber.EndsWith("6789") && text.Contains(p.ConfirmationId));
        }
    
        [Fact]
        public async Task A_payment_dated_later_is_scheduled_and_leaves_the_balance_as_it_is()
        {
            var pay = await OpenPayMyBill();
            var due = await AmountDue();
            // Three days ahead, so the payment is scheduled rather than posted.
            var date = DateTime.Today.AddDays(3);
            await app.TypeInto("TxtDefaultAmount", "13.57");
            await app.Ui(() => pay.SelectedPaymentMethod = pay.PaymentMethods.First(m => m.IsCard));
            await PickDate(date);
            // Checks that the date selector wrote the chosen day back to the view model.
            Assert.Equal(date, pay.PaymentDate);
            await app.Ui(() => pay.ContinueCommand.Execute());
            var total = await app.On<PayMyBillTotalViewModel>("PayMyBillTotalPage");
            await app.WaitFor(() => total.PaymentButtonText != null, "the review");

            await app.Ui(() => ((ICommand)total.ContinueCommand).Execute(null));
            var (dialog, title, text) = await app.Dialog();
            Assert.Equal("Success!", title);
            // A scheduled payment brings up a second dialog about the rest of the bill after the
            // success dialog.
            await app.AnswerDialog(dialog);
            (dialog, _, text) = await app.Dialog();
            Assert.StartsWith("Thank you. The rest of your bill is due on", text);
            await app.AnswerDialog(dialog);
            await app.On<AccountDashboardViewModel>("AccountDashboardPage");

            // A scheduled payment leaves the balance as it was.
            Assert.Equal(due, await AmountDue());
            var payments = Resolve<IPaymentApi>();
            // Single also requires that exactly one payment has this amount and date.
            var scheduled = (await payments.PaymentGetPaymentHistoryAsync(Account, 27)).Single(p => p.Amount == 13.57 && p.PostingDate == date);
            Assert.Equal(PaymentData.StatusEnum.SCHEDULED, scheduled.Status);
            // Cancelling keeps the scheduled payment from staying in the shared backend for later
            // tests.
            await payments.PaymentCancelSchedulePaymentAsync(scheduled.ConfirmationId);
        }
    
        [Fact]
        public async Task A_payment_split_over_two_saved_methods_is_paid_from_both()
        {
            var pay = await OpenPayMyBill();
            var due = await AmountDue();
            await app.Ui(() => pay.SplitPaymentCommand.Execute());
            var split = await app.On<PayMyBillSplitPaymentViewModel>("PayMyBillSplitPaymentPage");
            // Waits until the split page has loaded every saved method and the same amount due as
            // the payment page.
            await app.WaitFor(() => split.PaymentMethods?.Count == pay.PaymentMethods.Count && split.AmountDue == due, "the methods to split over");
            async Task TapMethod(string method)
            {
                // A tap while the last one is still applied is dropped, as on the phone.
                await app.WaitFor(() => ((ICommand)split.SelectionChangedCommand).CanExecute(null), "the list to take a tap");
                // Setting SelectedPaymentMethod stands for a tap; the wait that follows relies on
                // the view model clearing the selection once it has applied the tap.
                await app.Ui(() => split.SelectedPaymentMethod = split.PaymentMethods.Single(m => m.DisplayAccountNumber == method));
                await app.WaitFor(() => split.SelectedPaymentMethod == null, "the selection");
            }
            // Three methods are tapped on, so three amount fields are shown.
            foreach (var method in new[] { "1111", "6789", "0019" })
                await TapMethod(method);
            await app.Ui(() => split.ContinueCommand.Execute());
            await app.WaitFor(() => split.ShowSplitAmount && split.HasThirdSplitAmount, "the amount fields");
            // An amount typed for a third method that the user then goes back and untaps is not paid.
            await app.TypeIntoPlaceholder("Third amount", "5.00");
            // Going back and tapping 0019 again takes it off the split, leaving two amount fields.
            await app.Ui(() => split.BackToPaymentDetailCommand.Execute());
            await app.WaitFor(() => !split.ShowSplitAmount, "the methods");
            await TapMethod("0019");
            await app.Ui(() => split.ContinueCommand.Execute());
            await app.WaitFor(() => split.ShowSplitAmount && !split.HasThirdSplitAmount, "the amount fields");
            // 10.00 and 11.02 go to the first and second methods.
            await app.TypeIntoPlaceholder("First amount", "10.00");
            await app.TypeIntoPlaceholder("Second amount", "11.02");
            await app.Ui(() => split.ContinueCommand.Execute());
            // Back from the review, an amount typed again changes the total.
            var review = await app.On<PayMyBillTotalViewModel>("PayMyBillTotalPage");
            await app.Ui(() => review.BackToPaymentDetailCommand.Execute());
            await app.On<PayMyBillSplitPaymentViewModel>("PayMyBillSplitPaymentPage");
            // Retyping on return gives 10.01 + 11.02 = 21.03.
            await app.TypeIntoPlaceholder("First amount", "10.01");
            Assert.Equal(21.03m, split.PaymentAmount);
            await app.Ui(() => split.ContinueCommand.Execute());

            var total = await app.On<PayMyBillTotalViewModel>("PayMyBillTotalPage");
            await app.WaitFor(() => total.PaymentButtonText != null, "the review");
            Assert.Equal(21.03m, total.PaymentAmount);
            // Each method is paired with its amount, in the order the methods were tapped.
            Assert.Equal(new[] { ("1111", 10.01m), ("6789", 11.02m) }, total.SelectedPaymentMethods.Select(p => (p.Item1.DisplayAccountNumber, p.Item2)));
            await app.Ui(() => ((ICommand)total.ContinueCommand).Execute(null));
            var (dialog, title, text) = await app.Dialog();
            Assert.Equal("Success!", title);
            await app.AnswerDialog(dialog);
            await app.On<AccountDashboardViewModel>("AccountDashboardPage");

            Assert.Equal(due - 21.03m, await AmountDue());
            var history = await Resolve<IPaymentApi>().PaymentGetPaymentHistoryAsync(Account, 27);
            // The split posts one history entry for each method, each dated today.
            Assert.Contains(history, p => p.Amount == 10.01 && p.PostingDate == DateTime.Today && p.DisplayAccountNumber.EndsWith("1111"));
            Assert.Contains(history, p => p.Amount == 11.02 && p.PostingDate == DateTime.Today && p.DisplayAccountNumber.EndsWith("6789"));
        }
    
        [Fact]
        public async Task A_one_time_payment_with_a_new_card_is_paid_with_the_tokenizers_token()
        {
            var pay = await OpenPayMyBill();
            var due = await AmountDue();
            await app.TypeInto("TxtDefaultAmount", "15.79");
            await app.Ui(() => pay.ManagePaymentMethodsCommand.Execute());
            var manage = await app.On<ManagePaymentMethodViewModel>("ManagePaymentMethodPage");
            await app.Ui(() => manage.AddCardCommand.Execute());
            var card = await app.On<CardPaymentMethodViewModel>("CardPaymentMethodPage");
            // EvaluateJavascript being set shows that the card form's tokenizer page is ready to
            // take the number.
            await app.WaitFor(() => card.CurrentItem != null && card.EvaluateJavascript != null, "the card form");
            // For a one-time card the save button reads Continue.
            Assert.Equal("Continue", card.SaveButtonText);
            // Leaving the number field has the tokenizer's page take the number.
            await app.TypeInto("TxtCreditCardNumber", "4012888888881881");
            // The card type is set only once the tokenizer has handled the number; the next fields
            // wait for it.
            await app.WaitFor(() => card.SelectedCardType == "Credit", "the card number to be tokenized");
            await app.TypeInto("TxtName", "John Smith");
            // Month 5, two years ahead, keeps the card from being treated as expired.
            await app.PickPeriod("expirationDate", 5, DateTime.Today.Year + 2);
            await app.TypeInto("TxtCvvNumber", "123");
            await app.TypeInto("TxtZipCode", "75201");
            await app.Ui(() => card.SaveCommand.Execute());

            var verify = await app.On<OneTimePaymentVerificationViewModel>("OneTimePaymentVerificationPage");
            await app.WaitFor(() => verify.AmountDue == due, "the verification");
            // AmountToPay holds the typed text, so it is compared as a string.
            Assert.Equal("15.79", verify.AmountToPay);
            // The verification names the new card by its last four digits.
            Assert.EndsWith("1881", verify.AccountTitle);
            await app.Ui(() => verify.ContinueCommand.Execute());
            var (dialog, title, text) = await app.Dialog();
            Assert.Equal("Success!", title);
            await app.AnswerDialog(dialog);
            await app.On<AccountDashboardViewModel>("AccountDashboardPage");

            Assert.Equal(due - 15.79m, await AmountDue());
            var history = await Resolve<IPaymentApi>().PaymentGetPaymentHistoryAsync(Account, 27);
            // The payment appears under the new card's last digits.
            Assert.Contains(history, p => p.Amount == 15.79 && p.PostingDate == DateTime.Today && p.DisplayAccountNumber.EndsWith("1881") && text.Contains(p.ConfirmationId));
        }
    
        [Fact]
        public async Task A_one_time_payment_from_a_new_bank_account_is_paid_without_saving_it()
        {
            var pay = await OpenPayMyBill();
            var due = await AmountDue();
            await app.TypeInto("TxtDefaultAmount", "16.18");
            await app.Ui(() => pay.ManagePaymentMethodsCommand.Execute());
            var manage = await app.On<ManagePaymentMethodViewModel>("ManagePaymentMethodPage");
            await app.Ui(() => manage.AddBankAccountCommand.Execute());
            var bank = await app.On<BankAccPaymentMethodViewModel>("BankAccPaymentMethodPage");
            await app.TypeInto("TxtAccountHolderName", "John Smith");
            // Choose sets the picker's selected index the way the phone's renderer does.
            await app.Choose("TxtBankAccountType", "Checking");
            await app.TypeInto("TxtBankAccountNumber", "55501234");
            await app.TypeInto("TxtConfirmBankAccountNumber", "55501234");
            // The typed routing-number prefix starts a bank search; the first suggestion is picked
            // once hits arrive.
            await app.TypeIntoSearch("TxtRoutingNumberAutoComplete", "1119");
            await app.WaitFor(() => bank.BankSearchHits.Count > 0, "the bank search");
            await app.PickSuggestion("TxtRoutingNumberAutoComplete");
            await app.Ui(() => bank.SaveCommand.Execute());

            // Saving with a payment pending leads to the one-time verification rather than back to
            // the method list.
            var verify = await app.On<OneTimePaymentVerificationViewModel>("OneTimePaymentVerificationPage");
            await app.WaitFor(() => verify.AmountDue == due, "the verification");
            Assert.EndsWith("1234", verify.AccountTitle);
            await app.Ui(() => verify.ContinueCommand.Execute());
            var (dialog, title, text) = await app.Dialog();
            Assert.Equal("Success!", title);
            await app.AnswerDialog(dialog);
            await app.On<AccountDashboardViewModel>("AccountDashboardPage");

            Assert.Equal(due - 16.18m, await AmountDue());
            var history = await Resolve<IPaymentApi>().PaymentGetPaymentHistoryAsync(Account, 27);
            Assert.Contains(history, p => p.Amount == 16.18 && p.PostingDate == DateTime.Today && p.DisplayAccountNumber.EndsWith("1234") && text.Contains(p.ConfirmationId));
            // The account was used for one payment only: the customer's saved bank list must not
            // contain it.
            Assert.DoesNotContain((await Resolve<IPaymentMethodsApi>().PaymentMethodsGetPaymentMethodsAsync("1000012345")).BankList, b => b.DisplayAccountNumber.EndsWith("1234"));
        }

        [Fact]
        public async Task Paying_with_Google_Pay_where_the_wallet_is_available_lowers_the_balance_and_shows_in_the_history()
        {
            var pay = await OpenPayMyBill();
            // While the wallet is unavailable, the payment page leaves the Google Pay entry out.
            Assert.DoesNotContain(pay.PaymentMethods, m => m.ProfileId == "___GooglePay___");
            Mobile.Host.GooglePayService.Available = true;
            try
            {
                // The page is opened again so that it reloads its methods with the wallet
                // available.
                pay = await OpenPayMyBill();
                var due = await AmountDue();
                var wallet = pay.PaymentMethods.Single(m => m.ProfileId == "___GooglePay___");
                var list = await Device.InvokeOnMainThreadAsync(() => app.Page.FindByName<CollectionView>("paymentMethodsCollection"));
                // The list shows the entry in the Google Pay row.
                var row = await Device.InvokeOnMainThreadAsync(() =>
                {
                    // The row is built as the CollectionView would build it: the selector's
                    // template is checked, its content is created and bound to the wallet entry,
                    // and the row's views are collected.
                    var templates = (PaymentMethodsTemplateSelector)list.ItemTemplate;
                    var template = templates.SelectTemplate(wallet, list);
                    Assert.Same(templates.GooglePayTemplate, template);
                    var view = (View)template.CreateContent();
                    view.BindingContext = wallet;
                    return ((IElementController)view).Descendants().ToList();
                });
                Assert.Contains(row, v => v is Label label && label.Text == "Google Pay");

                // The user types the amount, taps the Google Pay row and Continue; the wallet's sheet pays.
                await app.TypeInto("TxtDefaultAmount", "17.29");
                await app.Ui(() =>
                {
                    // Setting SelectedItem on the list and clicking Continue follows what a user
                    // does on screen.
                    list.SelectedItem = wallet;
                    ((IButtonController)app.Page.FindByName<Button>("btnContinue")).SendClicked();
                });
                var (dialog, title, text) = await app.Dialog();
                Assert.Equal("Success!", title);
                await app.AnswerDialog(dialog);
                await app.On<AccountDashboardViewModel>("AccountDashboardPage");

                Assert.Equal(due - 17.29m, await AmountDue());
                var history = await Resolve<IPaymentApi>().PaymentGetPaymentHistoryAsync(Account, 27);
                Assert.Contains(history, p => p.Amount == 17.29 && p.PostingDate == DateTime.Today && p.DisplayAccountNumber.EndsWith(Mobile.Host.GooglePayService.Card.Substring(12)));
            }
            finally
            {
                Mobile.Host.GooglePayService.Available = false;
            }
        }

        [Fact]
        public async Task A_bad_amount_a_repeated_payment_and_an_expired_card_are_stopped_before_paying()
        {
            var pay = await OpenPayMyBill();
            var bank = pay.PaymentMethods.First(m => m.IsBank);
            // Text that does not parse as an amount is refused before any review.
            await app.TypeInto("TxtDefaultAmount", "14,6x");
            await app.Ui(() => pay.ContinueCommand.Execute());
            var (dialog, title, text) = await app.Dialog();
            Assert.Equal("Please enter a valid amount.", text);
            await app.AnswerDialog(dialog);

            // The same amount, day and account as a payment just made: the user is asked first, and "Cancel Payment" sends nothing.
            var payments = Resolve<IPaymentApi>();
            // A payment made straight through the API, with the same account, amount and bank
            // token, is the earlier payment that the app's repeat check finds.
            await payments.PaymentMakeSplitPaymentAsync(new MultiPaymentRequest
            {
                ItemCriteria = new List<ItemCriteria> { new ItemCriteria { ContractAccountNumber = Account, Token = bank.AccountId, PayAmount = 14.68 } }
            });
            await app.TypeInto("TxtDefaultAmount", "14.68");
            await app.Ui(() => { pay.SelectedPaymentMethod = bank; pay.ContinueCommand.Execute(); });
            var total = await app.On<PayMyBillTotalViewModel>("PayMyBillTotalPage");
            await app.WaitFor(() => total.PaymentButtonText != null, "the review");
            await app.Ui(() => ((ICommand)total.ContinueCommand).Execute(null));
            (dialog, title, text) = await app.Dialog();
            Assert.Equal("One Second...", title);
            Assert.StartsWith("A payment of $14.68 was already made with 6789", text);
            // Answering with accept false taps the dialog's no action, which sends nothing.
            await app.AnswerDialog(dialog, accept: false);
            // The wait lets the cancelled attempt finish before the review page is left.
            await app.WaitFor(() => !total.IsPaymentProcessing, "the review to settle");

            // A card past its expiration date is refused on the review.
            await app.Ui(() => total.BackToPaymentDetailCommand.Execute());
            await app.On<PayMyBillViewModel>("PayMyBillPage");
            // The saved method nicknamed Old Visa stands for an expired card; the amount typed
            // earlier is still in the field.
            await app.Ui(() => { pay.SelectedPaymentMethod = pay.PaymentMethods.Single(m => m.Nickname == "Old Visa"); pay.ContinueCommand.Execute(); });
            total = await app.On<PayMyBillTotalViewModel>("PayMyBillTotalPage");
            await app.WaitFor(() => total.PaymentButtonText != null, "the review");
            await app.Ui(() => ((ICommand)total.ContinueCommand).Execute(null));
            (dialog, _, text) = await app.Dialog();
            Assert.Equal("This card has expired.", text);
            await app.AnswerDialog(dialog);

            // Exactly one 14.68 payment from today, the one made through the API, shows that
            // neither the cancelled repeat nor the expired card posted one.
            Assert.Single(await payments.PaymentGetPaymentHistoryAsync(Account, 27), p => p.Amount == 14.68 && p.PostingDate == DateTime.Today);
            // After the expiry refusal the app stays on the review page.
            Assert.IsType<PayMyBillTotalPage>(app.Page);
        }
    }
}
