/*
 * Drives the running app through its payment-method and billing-preference pages by tapping,
 * typing and answering popups as a user would, then checks the outcome twice: in the page view
 * models and directly at the backend, through API clients resolved from the app's own container.
 * SignIn, PaymentMethods and BillingPreferences bring the shared app to a known, fully loaded
 * page. Answer finds a popup dialog by its title, reads its body text and dismisses it. The app
 * and backend are shared by every test in the collection. So each test that adds a method, moves
 * AutoPay or flips a setting puts the backend back as it found it through the same APIs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Core.Models;
using static DRALEVIA.Mobile.Common.Constants;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;
using DRALEVIA.Mobile.Core.Common.Dialogs;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace DRALEVIA.Tests
{
    /// <summary>Saved cards and bank accounts, AutoPay, paperless billing and average monthly billing.</summary>
    [Collection("App")]
    public class PaymentMethodTests
    {
        /// <summary>
        /// Fixture shared by every test in the "App" collection; xUnit passes it to the constructor
        /// and does not run the collection's tests in parallel, so each test starts from whatever
        /// page the previous one left.
        /// </summary>
        private readonly AppFixture app;

        public PaymentMethodTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Resolved from the app's container on every access, so tests reach the backend through
        /// the client type the app registered rather than building their own.
        /// </summary>
        private IPaymentMethodsApi Api => (IPaymentMethodsApi)app.App.Container.Resolve(typeof(IPaymentMethodsApi));

        /// <summary>Closes what other tests' alerts left on the shared app, then signs in as a user does.</summary>
        private async Task SignIn(string user, string password)
        {
            // Popups pushed by an earlier test stay on PopupNavigation's stack of the shared app;
            // popping them all without animation first keeps one from covering the sign-in page.
            await app.Ui(() => PopupNavigation.Instance.PopAllAsync(false));
            await app.SignInToDashboard(user, password);
        }

        /// <summary>Signs in and opens "Payment Methods" from the menu; returns the page's view model once the list is loaded.</summary>
        private async Task<ManagePaymentMethodViewModel> PaymentMethods(string user, string password, Func<Task> before = null)
        {
            await SignIn(user, password);
            // Runs after sign-in but before the menu tap, so anything it adds at the backend is
            // already in the list the page fetches when it opens.
            if (before != null)
                await before();
            await app.TapMenu("Payment Methods");
            var manage = await app.On<ManagePaymentMethodViewModel>("ManagePaymentMethodPage");
            // Waits until PaymentDataSource is set, so callers can run Single or Count on it right
            // away.
            await app.WaitFor(() => manage.PaymentDataSource != null, "the saved payment methods");
            return manage;
        }

        /// <summary>Signs in and opens "Billing Preferences" from the menu; returns the page's view model once it is loaded.</summary>
        private async Task<BillAndPaymentPreferencesViewModel> BillingPreferences(string user, string password)
        {
            // A null user means the caller is already signed in, as when TogglePaperlessTwice
            // reopens the page between its rounds.
            if (user != null)
                await SignIn(user, password);
            // The page showing before the tap is kept so the wait below can see the navigation
            // happen; when Billing Preferences is reopened from itself, its page name alone would
            // also match the old page.
            var shown = app.Page;
            await app.TapMenu("Billing Preferences");
            await app.WaitFor(() => app.Page != shown, "a new page");
            var preferences = await app.On<BillAndPaymentPreferencesViewModel>("BillAndPaymentPreferencesPage");
            // Both conditions mark the page's loading as finished: AMBResultMessage is filled and
            // IsBusy has dropped back to false.
            await app.WaitFor(() => preferences.AMBResultMessage != null && !preferences.IsBusy, "the billing preferences");
            return preferences;
        }

        /// <summary>
        /// Waits for the app's alert or question with this title and answers it; returns its text. Alerts of pages
        /// loading behind (the dashboard's widgets) may be up as well, so the one asked for is picked by its title.
        /// </summary>
        private async Task<string> Answer(string title, bool accept = true)
        {
            BaseDialogPage dialog = null;
            // A title label with null text counts as "", so Answer("") matches the app's untitled
            // questions; LastOrDefault takes the most recently pushed match when several are
            // stacked.
            await app.WaitFor(() => (dialog = PopupNavigation.Instance.PopupStack.OfType<BaseDialogPage>()
                .LastOrDefault(d => (d.FindByName<Label>("lblTitle").Text ?? "") == title)) != null, "the alert \"" + title + "\"");
            // Body text is every visible, non-empty Label in the dialog except the title and those
            // inside the button area, joined with "\n". A "Success!" dialog with one message label
            // returns just that message. The tree walk runs on the main thread.
            var text = await Device.InvokeOnMainThreadAsync(() => string.Join("\n", ((IElementController)dialog).Descendants().OfType<Label>()
                .Except(((IElementController)dialog.ActionsPlaceHolder).Descendants().OfType<Label>().Append(dialog.FindByName<Label>("lblTitle")))
                .Where(l => l.IsVisible && !string.IsNullOrEmpty(l.Text)).Select(l => l.Text)));
            // The text is read before answering, because the dialog is answered and gone after
            // this call; accept selects which of its answers is given.
            await app.AnswerDialog(dialog, accept);
            return text;
        }

        /// <summary>Enters a valid card as a user types it; leaving the number field sends the number to the tokenizer page.</summary>
        private async Task EnterCard(CardPaymentMethodViewModel card, string nickname)
        {
            await app.TypeInto("TxtNickName", nickname);
            await app.TypeInto("TxtName", "John Smith");
            await app.TypeInto("TxtCreditCardNumber", "4012888888881881");
            // Month 8 of the year after next always lies in the future whatever today's date is,
            // so the card never reads as expired.
            await app.PickPeriod("expirationDate", 8, DateTime.Today.Year + 2);
            await app.TypeInto("TxtCvvNumber", "123");
            await app.TypeInto("TxtZipCode", "75201");
            // Returns only once SelectedCardType is filled, so a caller can tap Save immediately
            // after.
            await app.WaitFor(() => !string.IsNullOrEmpty(card.SelectedCardType), "the card number's tokenizing");
        }

        [Fact]
        public async Task A_card_is_tokenized_saved_and_then_listed()
        {
            var manage = await PaymentMethods("jsmith", "Energy#2024");
            await app.Tap(manage.AddCardCommand);
            var card = await app.On<CardPaymentMethodViewModel>("CardPaymentMethodPage");
            // Typing starts only once EvaluateJavascript is set, which the wait names as the
            // tokenizer page being ready to take the number.
            await app.WaitFor(() => card.EvaluateJavascript != null, "the tokenizer page");
            await EnterCard(card, "Travel Visa");
            await app.Tap(card.SaveCommand);

            await app.WaitFor(() => card.AddCardConfirmModelIsVisible, "the saved-card confirmation");
            // Only the last four digits of the typed number remain visible in the confirmation.
            Assert.EndsWith("1881", card.MaskedCardNumber);
            await app.Tap(card.DoneCommand);
            manage = await app.On<ManagePaymentMethodViewModel>("ManagePaymentMethodPage");
            PaymentMethodModel saved = null;
            await app.WaitFor(() => (saved = manage.PaymentDataSource.FirstOrDefault(m => m.Nickname == "Travel Visa")) != null, "the new card in the list");
            Assert.Equal("1881", saved.DisplayAccountNumber);
            // The saved AccountId must not contain the typed number, which shows that something
            // other than the raw card number was stored.
            Assert.DoesNotContain("4012888888881881", saved.AccountId);

            // Removes the new card at the backend so that later tests see the list without it.
            await Api.PaymentMethodsDeletePaymentMethodAsync("1000012345", saved.ProfileId);
        }

        [Fact]
        public async Task A_card_saved_with_AutoPay_becomes_the_AutoPay_method_and_pays_the_balance_off()
        {
            // On the customer's second account (its default for this test), whose balance no other test pays.
            const string Account = "210000000102";
            // The account's default is switched before sign-in so the app opens on the second
            // account; the finally block switches it back to the first.
            var customers = (ICustomerApi)app.App.Container.Resolve(typeof(ICustomerApi));
            await customers.CustomerChangeDefaultAccountAsync(new ChangeDefaultAccountRequest { PartnerNumber = "1000012345", DefaultAccountNumber = Account });
            try
            {
                // The balance is read from the backend before the app is used. For example, 245.1
                // is formatted by {due:0.00} as "$245.10" in the expected prompt, and the same
                // value is the amount the payment history must show.
                var due = (await app.BackendAccount(Account)).AmountDue.Value;
                var manage = await PaymentMethods("jsmith", "Energy#2024");
                await app.Tap(manage.AddCardCommand);
                var card = await app.On<CardPaymentMethodViewModel>("CardPaymentMethodPage");
                // The AutoPay option is only offered on some pages, so the test also waits for
                // ShowAutoPayOption before switching it on.
                await app.WaitFor(() => card.EvaluateJavascript != null && card.ShowAutoPayOption, "the tokenizer page and the AutoPay choice");
                await EnterCard(card, "AutoPay Visa");
                // With a balance due the app first asks whether AutoPay pays it off now.
                await app.Ui(() => card.IsAutoPaySavePaymentEnable = true);
                // With a balance due, turning AutoPay on first raises an untitled question naming
                // that balance; accepting it is what lets the switch stay on, checked by the next
                // wait.
                Assert.Equal($"You have a pending balance of ${due:0.00}.", await Answer(""));
                await app.WaitFor(() => card.IsAutoPaySavePaymentEnable, "AutoPay chosen");
                await app.Ui(() => card.TermsAndConditionsAccepted = true);
                await app.Tap(card.SaveCommand);

                // The success message names the new method's nickname, and after it the app lands
                // on Billing Preferences.
                Assert.Contains("AutoPay Visa", await Answer("Success!"));
                await app.On<BillAndPaymentPreferencesViewModel>("BillAndPaymentPreferencesPage");
                var recurring = await Api.PaymentMethodsGetRecurringPaymentMethodsAsync(Account, "1000012345");
                Assert.Equal(("AutoPay Visa", "1881"), (recurring.Nickname, recurring.DisplayAccountNumber));
                // The payment must match the balance read earlier to the cent, be posted today,
                // and be made with the card ending 1881.
                Assert.Contains(await ((IPaymentApi)app.App.Container.Resolve(typeof(IPaymentApi))).PaymentGetPaymentHistoryAsync(Account, 27),
                    p => p.Amount == due && p.PostingDate == DateTime.Today && p.DisplayAccountNumber.EndsWith("1881"));

                // AutoPay is cancelled before the delete, because the AutoPay method cannot be
                // deleted, as The_AutoPay_method_cannot_be_deleted shows.
                await Api.PaymentMethodsCancelRecurringPaymentAsync(new CancelRecurringPaymentRequest { AccountNumber = Account, ProfileId = recurring.ProfileId });
                await Api.PaymentMethodsDeletePaymentMethodAsync("1000012345", recurring.ProfileId);
            }
            finally
            {
                // Restores the customer's first account as the default even when an assertion
                // above failed, so other tests sign in on the account they expect.
                await customers.CustomerChangeDefaultAccountAsync(new ChangeDefaultAccountRequest { PartnerNumber = "1000012345", DefaultAccountNumber = "210000000101" });
            }
        }

        [Fact]
        public async Task A_bank_account_found_by_its_routing_number_is_saved_and_then_listed()
        {
            var manage = await PaymentMethods("jsmith", "Energy#2024");
            await app.Tap(manage.AddBankAccountCommand);
            var bank = await app.On<BankAccPaymentMethodViewModel>("BankAccPaymentMethodPage");
            await app.TypeInto("TxtNickName", "Rainy Day");
            await app.Choose("TxtBankAccountType", "Savings");
            await app.TypeInto("TxtAccountHolderName", "John Smith");
            await app.TypeInto("TxtBankAccountNumber", "987654321");
            await app.TypeInto("TxtConfirmBankAccountNumber", "987654321");
            // Only a routing-number prefix is typed; the view model searches banks by it and fills
            // BankSearchHits.
            await app.TypeIntoSearch("TxtRoutingNumberAutoComplete", "1119");
            await app.WaitFor(() => bank.BankSearchHits.Count > 0, "the bank search");
            // The prefix must match exactly one bank, whose display text is the bank name and the
            // full routing number joined by " - ".
            Assert.Equal("Lone Star National Bank - 111900112", bank.BankSearchHits.Single().DisplayText);
            // Picking the suggestion is what fills the routing number; the test checks it on the
            // saved account rather than typing it.
            await app.PickSuggestion("TxtRoutingNumberAutoComplete");
            await app.Tap(bank.SaveCommand);

            await app.WaitFor(() => bank.AddBankConfirmModelIsVisible, "the saved-account confirmation");
            // The mask keeps the last four digits of the typed number: 987654321 ends in 4321.
            Assert.EndsWith("4321", bank.MaskedBankNumber);
            await app.Tap(bank.DoneCommand);
            manage = await app.On<ManagePaymentMethodViewModel>("ManagePaymentMethodPage");
            PaymentMethodModel saved = null;
            await app.WaitFor(() => (saved = manage.PaymentDataSource.FirstOrDefault(m => m.Nickname == "Rainy Day")) != null, "the new account in the list");
            Assert.Equal("111900112", saved.RoutingNumber);

            await Api.PaymentMethodsDeletePaymentMethodAsync("1000012345", saved.ProfileId);
        }

        [Fact]
        public async Task A_card_number_failing_its_check_digit_and_a_mistyped_account_number_are_refused()
        {
            var manage = await PaymentMethods("jsmith", "Energy#2024");
            // The list's count before anything is tried; the backend must hold the same number of
            // methods at the end.
            var saved = manage.PaymentDataSource.Count;
            await app.Tap(manage.AddCardCommand);
            var card = await app.On<CardPaymentMethodViewModel>("CardPaymentMethodPage");
            await app.TypeInto("TxtName", "John Smith");
            // This number differs from the one EnterCard types only in its last digit, which makes
            // it fail its check digit; no nickname is typed here.
            await app.TypeInto("TxtCreditCardNumber", "4012888888881882");
            await app.PickPeriod("expirationDate", 8, DateTime.Today.Year + 2);
            await app.TypeInto("TxtCvvNumber", "123");
            await app.TypeInto("TxtZipCode", "75201");
            await app.Tap(card.SaveCommand);
            Assert.Equal(ValidationMessages.INVALIDCARD, await Answer("Error"));
            // Cancelling returns to Manage Payment Methods without saving, so the bank-account
            // form can be opened from there.
            await app.Tap(card.CancelCommand);

            manage = await app.On<ManagePaymentMethodViewModel>("ManagePaymentMethodPage");
            await app.Tap(manage.AddBankAccountCommand);
            var bank = await app.On<BankAccPaymentMethodViewModel>("BankAccPaymentMethodPage");
            await app.Choose("TxtBankAccountType", "Checking");
            await app.TypeInto("TxtAccountHolderName", "John Smith");
            await app.TypeInto("TxtBankAccountNumber", "987654321");
            // The confirmation swaps the last two digits, 21 against 12, so only the comparison of
            // the two fields can catch it.
            await app.TypeInto("TxtConfirmBankAccountNumber", "987654312");
            await app.TypeIntoSearch("TxtRoutingNumberAutoComplete", "111000025");
            await app.WaitFor(() => bank.BankSearchHits.Count > 0, "the bank search");
            await app.PickSuggestion("TxtRoutingNumberAutoComplete");
            await app.Tap(bank.SaveCommand);
            Assert.Equal(ValidationMessages.CONFIRMBANKACCOUNTNUMBER, await Answer("We could not add this bank account"));
            var stored = await Api.PaymentMethodsGetPaymentMethodsAsync("1000012345");
            // The backend's cards plus bank accounts must equal the count taken when the page
            // first opened, so neither refused entry reached the backend.
            Assert.Equal(saved, stored.CardList.Count + stored.BankList.Count);
        }

        [Fact]
        public async Task A_saved_bank_account_is_renamed_and_then_deleted()
        {
            // The account is added at the backend in the before hook, after sign-in and before the
            // page loads, so it appears in the list without going through the add form.
            var manage = await PaymentMethods("jsmith", "Energy#2024", () => Api.PaymentMethodsAddBankAccountAsync(new AddBankRequest(
                new BankAccountInformation { AccountId = "55554444", BankAcountType = BankAccountInformation.BankAcountTypeEnum.Checking, HoldersName = "John Smith", RoutingNumber = "121000248", Nickname = "Spare" },
                new PaymentAccountInformation { BusinessPartnerNumber = "1000012345" })));
            // Single fails if an account nicknamed "Spare" was already saved, for example left by
            // an earlier run that stopped before its delete.
            var spare = manage.PaymentDataSource.Single(m => m.Nickname == "Spare");

            await app.Tap(manage.EditCommand, spare);
            var edit = await app.On<EditPaymentMethodViewModel>("EditPaymentMethodPage");
            // The description takes the last four digits of AccountId "55554444", hence "ending in
            // 4444".
            Assert.Equal("Account ending in 4444", edit.TypeAndNumber);
            await app.Tap(edit.EditDetailsCommand);
            // The edit page names its nickname field "txtNickName", in lower case, unlike the add
            // pages' "TxtNickName".
            await app.TypeInto("txtNickName", "Spare Checking");
            await app.Tap(edit.SaveRequestCommand);
            await Answer("Success");
            manage = await app.On<ManagePaymentMethodViewModel>("ManagePaymentMethodPage");
            await app.WaitFor(() => manage.PaymentDataSource.Any(m => m.Nickname == "Spare Checking"), "the new nickname in the list");

            await app.Tap(manage.EditCommand, manage.PaymentDataSource.Single(m => m.Nickname == "Spare Checking"));
            edit = await app.On<EditPaymentMethodViewModel>("EditPaymentMethodPage");
            await app.Tap(edit.DeleteRequestCommand);
            // Deleting asks for confirmation first, and only after that answer does the success
            // dialog appear, so both are answered in this order.
            await Answer("Delete payment method");
            await Answer("Success");
            manage = await app.On<ManagePaymentMethodViewModel>("ManagePaymentMethodPage");
            // StartsWith("Spare") covers both the old and the new nickname, so the wait only ends
            // once neither remains in the list.
            await app.WaitFor(() => !manage.PaymentDataSource.Any(m => m.Nickname.StartsWith("Spare")), "the list without the account");
            Assert.DoesNotContain((await Api.PaymentMethodsGetPaymentMethodsAsync("1000012345")).BankList, b => b.AccountId == "55554444");
        }

        [Fact]
        public async Task The_AutoPay_method_cannot_be_deleted()
        {
            var manage = await PaymentMethods("mgarcia", "Sunny$Days9");
            // This customer must have exactly one method with AutoPay enabled, or Single throws.
            var autoPay = manage.PaymentDataSource.Single(m => m.IsAutopayEnabled);

            await app.Tap(manage.EditCommand, autoPay);
            var edit = await app.On<EditPaymentMethodViewModel>("EditPaymentMethodPage");
            await app.Tap(edit.DeleteRequestCommand);
            Assert.Equal("Cannot delete Mastercard, because it is the default payment method", await Answer("Error"));
            // The refused delete must leave the card at the backend under the same ProfileId.
            Assert.Contains((await Api.PaymentMethodsGetPaymentMethodsAsync("1000067890")).CardList, c => c.ProfileId == autoPay.ProfileId);
        }

        [Fact]
        public async Task AutoPay_is_turned_off_and_back_on_once_its_terms_are_accepted()
        {
            var preferences = await BillingPreferences("mgarcia", "Sunny$Days9");
            // The test starts from AutoPay being on with the saved card, and it ends by switching
            // AutoPay back to that card.
            Assert.True(preferences.IsAutopayEnable);
            Assert.Equal("Mastercard", preferences.CreditCardName);

            await app.Ui(() => preferences.IsAutopayEnable = false);
            // Turning AutoPay off asks an untitled question first; the success dialog follows once
            // it is accepted.
            await Answer("");
            await Answer("Success!");
            Assert.False((await Api.PaymentMethodsGetRecurringPaymentMethodsAsync("210000000201", "1000067890")).HasRecurringPayments);

            await app.Ui(() => preferences.IsAutopayEnable = true);
            // Turning it back on raises the untitled balance question again, naming this
            // customer's balance of 245.10.
            Assert.Contains("245.10", await Answer(""));
            await app.WaitFor(() => preferences.IsAutoPayEditViewVisible, "the AutoPay choices");
            // The AutoPay choices open with the card that was used before already selected.
            Assert.Equal("Mastercard", preferences.SelectedPaymentMethod.Nickname);
            await app.Tap(preferences.AllSaveCommand);
            // A save without the terms accepted is refused with this message, and AutoPay stays
            // off until the second save below.
            Assert.Equal("Please accept the Terms & Conditions to proceed.", await Answer(""));
            await app.Ui(() => preferences.TermsAndConditionsAccepted = true);
            await app.Tap(preferences.AllSaveCommand);
            await Answer("Success!");
            // AutoPay is back on "PM-2001", the same ProfileId
            // The_AutoPay_method_is_changed_to_another_saved_method restores, so both tests leave
            // the backend as they found it.
            Assert.Equal("PM-2001", (await Api.PaymentMethodsGetRecurringPaymentMethodsAsync("210000000201", "1000067890")).ProfileId);
        }

        [Fact]
        public async Task The_AutoPay_method_is_changed_to_another_saved_method()
        {
            // Signs in before the bank account is added, so BillingPreferences is called with a
            // null user and the page loads with the new account already on the backend.
            await SignIn("mgarcia", "Sunny$Days9");
            var bankId = (await Api.PaymentMethodsAddBankAccountAsync(new AddBankRequest(
                new BankAccountInformation { AccountId = "33332222", BankAcountType = BankAccountInformation.BankAcountTypeEnum.Checking, HoldersName = "Maria Garcia", RoutingNumber = "111014341", Nickname = "Credit Union" },
                new PaymentAccountInformation { BusinessPartnerNumber = "1000067890" }))).ProfileId;
            var preferences = await BillingPreferences(null, null);

            await app.Tap(preferences.EditAutoPayClick);
            // The wait covers both the edit view opening and the current AutoPay card being
            // preselected, before the selection is replaced.
            await app.WaitFor(() => preferences.IsAutoPayEditViewVisible && preferences.SelectedPaymentMethod?.Nickname == "Mastercard", "the AutoPay choices");
            await app.Ui(() => preferences.SelectedPaymentMethod = preferences.PaymentDataSource.Single(m => m.Nickname == "Credit Union"));
            await app.Tap(preferences.AllSaveCommand);
            await Answer("Success!");
            Assert.Equal(bankId, (await Api.PaymentMethodsGetRecurringPaymentMethodsAsync("210000000201", "1000067890")).ProfileId);

            // AutoPay is moved back to the card before the bank account is deleted, because the
            // AutoPay method cannot be deleted.
            await Api.PaymentMethodsSetupAutoPayCardAsync(new SetupAutoPayCreditCardRequest(new CardInformation { ProfileId = "PM-2001" }, AccountNumber: "210000000201"));
            await Api.PaymentMethodsDeletePaymentMethodAsync("1000067890", bankId);
        }

        /// <summary>The page's paperless billing switch (beside its title) as the user sees it.</summary>
        private Task<Switch> PaperlessSwitch() => Device.InvokeOnMainThreadAsync(() => ((IElementController)app.Page).Descendants().OfType<Label>()
            .Single(l => l.Text == "Paperless Billing").Parent.LogicalChildren.OfType<Switch>().Single());

        /// <summary>
        /// Turns the selected account's paperless switch over and back as a user does; after each change the reopened
        /// page shows the switch as the backend holds it for that account.
        /// </summary>
        private async Task TogglePaperlessTwice(string bp, string ca)
        {
            // Held reads the backend's billing type for account ca among all of bp's accounts, and
            // is true only for PaperLess.
            var billing = (IBillingApi)app.App.Container.Resolve(typeof(IBillingApi));
            async Task<bool> Held() => (await billing.BillingGetBillingTypeAsync(bp)).Single(t => t.AccountNumber == ca).BillingType == BillingTypeInformation.BillingTypeEnum.PaperLess;
            var before = await Held();
            // Two rounds: one to the opposite of the held value, one back. If paperless starts on,
            // it is turned off and then on, leaving the backend as found.
            foreach (var wanted in new[] { !before, before })
            {
                // The page is reopened each round so the switch shows a fresh load rather than the
                // value the test just set.
                await BillingPreferences(null, null);
                var toggle = await PaperlessSwitch();
                // Before each change the switch must show the backend's current value, which is
                // the opposite of the wanted one.
                Assert.Equal(!wanted, toggle.IsToggled);
                // Setting IsToggled on the Switch itself, as a user's flick would, raises the
                // page's own handler, which saves the change and shows "Success!".
                await app.Ui(() => toggle.IsToggled = wanted);
                await Answer("Success!");
                Assert.Equal(wanted, await Held());
            }
            await BillingPreferences(null, null);
            // A last reopen shows the switch back at the value held when the method started.
            Assert.Equal(before, (await PaperlessSwitch()).IsToggled);
        }

        [Fact]
        public async Task Paperless_billing_is_turned_off_and_back_on()
        {
            // The second of two accounts (not the first the backend lists), then an e-Saver customer.
            await SignIn("jsmith", "Energy#2024");
            // The second account is selected in the app before toggling, so the switch must follow
            // that account and not the first one the backend lists.
            await app.SwitchAccount("210000000102");
            await TogglePaperlessTwice("1000012345", "210000000102");

            await SignIn("mgarcia", "Sunny$Days9");
            await TogglePaperlessTwice("1000067890", "210000000201");
        }

        [Fact]
        public async Task Average_monthly_billing_is_enrolled_and_then_cancelled()
        {
            var preferences = await BillingPreferences("jsmith", "Energy#2024");
            var settings = (IProfileAndSettingsApi)app.App.Container.Resolve(typeof(IProfileAndSettingsApi));
            // The test starts unenrolled and ends unenrolled, so it can be run again.
            Assert.False(preferences.IsAMBEnabled);

            await app.Ui(() => preferences.IsAMBEnabled = true);
            await Answer("Success!");
            Assert.True((await settings.ProfileAndSettingsGetAMBStatusAsync("1000012345", "210000000101")).IsAMBEnabled);
            // After enrolling, the result message changes to describe the averaged amount.
            await app.WaitFor(() => preferences.AMBResultMessage.StartsWith("Your bill is averaged"), "the averaged amount");

            await app.Ui(() => preferences.IsAMBEnabled = false);
            // Leaving asks an untitled question whose text describes the averaged bill; accepting
            // it leads to the success dialog.
            Assert.StartsWith("Your bill is averaged", await Answer(""));
            await Answer("Success!");
            Assert.False((await settings.ProfileAndSettingsGetAMBStatusAsync("1000012345", "210000000101")).IsAMBEnabled);
        }

        [Fact]
        public async Task An_outstanding_balance_blocks_average_monthly_billing()
        {
            var preferences = await BillingPreferences("mgarcia", "Sunny$Days9");
            // An outstanding balance makes this customer not eligible, yet the switch can still be
            // flipped to try.
            Assert.False(preferences.IsAMBEligible);

            await app.Ui(() => preferences.IsAMBEnabled = true);
            // The question is declined, so nothing is sent; the prompt names the balance of
            // 245.10.
            Assert.Contains("outstanding balance of $245.10", await Answer("Outstanding Balance", accept: false));
            // Declining must put the switch back off, and the backend must show no enrollment.
            Assert.False(preferences.IsAMBEnabled);
            Assert.False((await ((IProfileAndSettingsApi)app.App.Container.Resolve(typeof(IProfileAndSettingsApi))).ProfileAndSettingsGetAMBStatusAsync("1000067890", "210000000201")).IsAMBEnabled);
        }
    }
}
