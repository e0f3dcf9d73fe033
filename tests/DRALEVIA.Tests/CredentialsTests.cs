/*
 * Drives the app's credential flows through its own UI: forgot username, forgot password by
 * security answer, and the three-step registration. Each test starts on the login page held by the
 * shared AppFixture, taps through to a page, and takes that page's view model only after
 * navigation reaches it. It then waits for the view model's content before typing or asserting.
 * The results are checked in two ways: by the alert text and the page left showing, and by calling
 * backend API clients resolved from the app's container. The one test that changes a password
 * restores it in a finally block, since the other tests sign in with the seed password.
 */
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;
using Xamarin.Forms;
using Xunit;

namespace DRALEVIA.Tests
{
    /// <summary>
    /// The "App" collection shares one AppFixture among the test classes, and xUnit runs the
    /// classes of one collection one after another, so backend changes made here are seen by later
    /// tests unless undone.
    /// </summary>
    [Collection("App")]
    public class CredentialsTests
    {
        private readonly AppFixture app;

        public CredentialsTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Resolves a client from the app's own container, so direct API checks go to the same
        /// backend the app uses; the cast fails if the container returns something that is not a T.
        /// </summary>
        private T Api<T>() => (T)app.App.Container.Resolve(typeof(T));

        /// <summary>
        /// Both links open the same page, and its title and mode come from the view model; password
        /// true takes the forgot-password link, false the forgot-username one. Waiting for TxtTitle
        /// keeps assertions from reading the texts before they are loaded.
        /// </summary>
        private async Task<ResetCredentialsViewModel> OpenResetCredentials(bool password)
        {
            var login = await app.AtLogin();
            await app.Tap(password ? login.ForgotPasswordCommand : login.ForgotUsernameCommand);
            var reset = await app.On<ResetCredentialsViewModel>("ResetCredentialsPage");
            await app.WaitFor(() => reset.TxtTitle != null, "the page's texts");
            return reset;
        }

        [Fact]
        public async Task Forgot_username_sends_it_to_the_email_on_file_and_returns_to_login()
        {
            var reset = await OpenResetCredentials(false);
            Assert.Equal("Forgot username", reset.TxtTitle);
            Assert.False(reset.IsPasswordReset);

            // Spaces are typed around the address as a careless user might; the test expects the
            // request to go through anyway.
            await app.TypeInto("TxtInput", " jsmith@example.com ");
            // The command is sent with the input's text as its parameter, and the alert's text
            // comes back, which the tests read with StartsWith or Contains.
            var alert = await app.AlertOn(reset.SubmitCommand, reset.TxtInput);

            Assert.StartsWith("Request Sent", alert);
            await app.On<LoginViewModel>("LoginPage");
            // A second, direct request with the bare address confirms the backend itself accepts
            // that address for recovery.
            var answer = await Api<ICustomerApi>().CustomerRecoverUsernameAsync(new RecoverUsernameRequest { EmailAddress = "jsmith@example.com" });
            Assert.True(answer.Success);
        }

        [Fact]
        public async Task Forgot_username_refuses_abc_as_an_email_and_one_not_on_file()
        {
            var reset = await OpenResetCredentials(false);
            await app.TypeInto("TxtInput", "abc");

            var alert = await app.AlertOn(reset.SubmitCommand, reset.TxtInput);

            Assert.Contains("Please enter a valid email address to continue.", alert);
            // A refused input must leave the user on the same page, checked by the shown page's
            // type name.
            Assert.Equal("ResetCredentialsPage", app.Page.GetType().Name);

            await app.TypeInto("TxtInput", "nobody@example.com");
            alert = await app.AlertOn(reset.SubmitCommand, reset.TxtInput);

            Assert.Contains("We are unable to complete your request at this time.", alert);
            Assert.Equal("ResetCredentialsPage", app.Page.GetType().Name);
        }

        /// <summary>
        /// Submits a username on the forgot-password page and returns the security page's view
        /// model only once UserName is set and IsBusy is false, so its questions are ready to
        /// answer.
        /// </summary>
        private async Task<EnterSecurityInformationViewModel> SecurityFor(string user)
        {
            var reset = await OpenResetCredentials(true);
            await app.TypeInto("TxtInput", user);
            await app.Tap(reset.SubmitCommand, reset.TxtInput);
            var security = await app.On<EnterSecurityInformationViewModel>("EnterSecurityInformationPage");
            await app.WaitFor(() => security.UserName != null && !security.IsBusy, "the security questions");
            return security;
        }

        /// <summary>
        /// Types into the named security row, then continues; the next page is awaited as the
        /// reset-password page, so this helper is only for a correct answer.
        /// </summary>
        private async Task<ResetPasswordViewModel> Answer(EnterSecurityInformationViewModel security, string question, string answer)
        {
            await app.TypeInto(question, answer);
            await app.Tap(security.ContinueCommand);
            return await app.On<ResetPasswordViewModel>("ResetPasswordPage");
        }

        [Fact]
        public async Task Forgot_password_is_reset_after_the_security_answer_then_the_new_one_signs_in_and_the_old_one_not()
        {
            // The finally block restores the seed password even when an assertion fails midway.
            try
            {
                var security = await SecurityFor("jsmith");
                Assert.True(security.HasSecurityQuestionAnswer && security.HasSocialSecurityAnswer);

                // The user taps into the first row's box (the phone focuses its entry): its question shows there until an answer is typed.
                var (question, entry) = await Device.InvokeOnMainThreadAsync(() =>
                {
                    // Controls are looked up on the main thread; the row's placeholder label and
                    // inner entry are returned together as a tuple.
                    var row = app.Page.FindByName<GlobalSecurityValidationControl>("valSecurityQuestion");
                    return (row.FindByName<Label>("lblPlaceHolderText"), row.FindByName<Entry>("TxtEntry"));
                });
                // SetValueFromRenderer sets IsFocused the way a platform renderer does, so the
                // control's own focus handling runs and the question is shown as a placeholder.
                await app.Ui(() => ((IElementController)entry).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true));
                Assert.True(question.IsVisible);
                Assert.Equal("What was the name of your first pet?", question.Text);
                // Text is set the same way; once the entry holds text, the placeholder question
                // must hide.
                await app.Ui(() => ((IElementController)entry).SetValueFromRenderer(Entry.TextProperty, "rex"));
                Assert.False(question.IsVisible);
                await app.Tap(security.ContinueCommand);
                var reset = await app.On<ResetPasswordViewModel>("ResetPasswordPage");
                await app.TypeInto("TxtNewPassword", "Fresh#2025");
                await app.TypeInto("TxtConfirmPassword", "Fresh#2025");
                Assert.StartsWith("Password Updated", await app.AlertOn(reset.ResetPasswordCommand));
                await app.On<LoginViewModel>("LoginPage");

                // The old password must now be refused with an Invalid Credentials alert, and only
                // the new one reaches the dashboard; On is given 40 as an extra argument on the
                // way there.
                var login = await app.EnterLogin("jsmith", "Energy#2024");
                Assert.StartsWith("Invalid Credentials", await app.AlertOn((ICommand)login.LoginCommand));
                login = await app.EnterLogin("jsmith", "Fresh#2025");
                await app.Tap((ICommand)login.LoginCommand);
                await app.On<AccountDashboardViewModel>("AccountDashboardPage", 40);
            }
            finally
            {
                // The seed password again, for the other tests.
                await Api<IProfileAndSettingsApi>().ProfileAndSettingsValidateSecurityQuestionAsync("1", "Rex", "jsmith");
                await Api<ICustomerApi>().CustomerChangePasswordAsync(new ChangePasswordRequest { UserName = "jsmith", CurrentPassword = "Energy#2024", UpdatedPassword = "Energy#2024" });
            }
        }

        [Fact]
        public async Task Password_reset_refuses_an_unknown_user_a_wrong_answer_and_differing_passwords()
        {
            // Three refusals are tested in order: an unknown username on the first page, a wrong
            // answer on the security page, and differing new passwords on the reset page. After
            // each, the page name shows the user was not moved on.
            var reset = await OpenResetCredentials(true);
            await app.TypeInto("TxtInput", "nobody");
            Assert.Contains("We are unable to complete your request at this time.", await app.AlertOn(reset.SubmitCommand, reset.TxtInput));

            var security = await SecurityFor("mgarcia");
            await app.TypeInto("valMaidenNameQuestion", "Smith");
            Assert.Contains("The answer you entered does not match our records", await app.AlertOn(security.ContinueCommand));
            Assert.Equal("EnterSecurityInformationPage", app.Page.GetType().Name);

            var password = await Answer(security, "valMaidenNameQuestion", "Lopez");
            await app.TypeInto("TxtNewPassword", "Fresh#2025");
            await app.TypeInto("TxtConfirmPassword", "Fresh#2026");
            Assert.Contains("The passwords you entered do not match", await app.AlertOn(password.ResetPasswordCommand));
            Assert.Equal("ResetPasswordPage", app.Page.GetType().Name);
        }

        /// <summary>
        /// Waits for CurrentItem and StatesCollection before typing the account number; an empty
        /// string is typed as is, which the empty-number test relies on.
        /// </summary>
        private async Task<AccountInformationViewModel> OpenRegistration(string accountNumber)
        {
            var login = await app.AtLogin();
            await app.Tap(login.RegisterCommand);
            var step1 = await app.On<AccountInformationViewModel>("AccountInformationPage");
            await app.WaitFor(() => step1.CurrentItem != null && step1.StatesCollection != null, "the page's content");
            await app.TypeInto("TxtAccountNumber", accountNumber);
            return step1;
        }

        /// <summary>
        /// Types into, or picks in, the page's field that has no name or automation ID: the control whose
        /// text or selected item binds the view model's property, as the phone's renderer sets its inner
        /// entry (focus, text, unfocus) or picker.
        /// </summary>
        private async Task EnterBound(string property, string value)
        {
            // The binding of a property is read through BindableObject's non-public GetContext
            // method and the public Binding field of the object it returns. A property with no
            // context gives null, so PathOf returns null for unbound views. If GetMethod finds no
            // such method, context is null and the Invoke call throws.
            var context = typeof(BindableObject).GetMethod("GetContext", BindingFlags.NonPublic | BindingFlags.Instance);
            string PathOf(BindableObject view, BindableProperty bound) =>
                context.Invoke(view, new object[] { bound }) is object c ? (c.GetType().GetField("Binding").GetValue(c) as Binding)?.Path : null;
            // Single needs exactly one descendant whose entry text or picker selection binds the
            // property; none or two matches throw.
            var field = await Device.InvokeOnMainThreadAsync(() => ((IElementController)app.Page).Descendants().OfType<View>()
                .Single(v => PathOf(v, GlobalEntryControl.TextProperty) == property || PathOf(v, GlobalPickerControl.SelectedItemProperty) == property));
            // Pickers are chosen through the fixture's Choose, and any other field is typed into.
            await (field is GlobalPickerControl ? app.Choose(field, value) : app.TypeInto(field, value));
        }

        [Fact]
        public async Task Registering_Pat_Lee_in_three_steps_gives_an_online_login_that_signs_in()
        {
            // The account number is of a seeded account without an online login, so this test can
            // go through every step; the first name comes back masked, with only its first letter
            // shown.
            var step1 = await OpenRegistration("210000000301");
            await app.Tap(step1.ContinueCommand);
            await app.WaitFor(() => step1.IsValidInputText, "the identity questions");
            Assert.Equal("P**", step1.FirstName);
            Assert.True(step1.ShowDOB && step1.ShowSSN);
            // Only Pat Lee has no online account, so the mistakes are made on the way (a registered account can't come back here).
            await app.TypeInto("TxtSSN", "1234");
            // A wrong SSN value is refused before the right one is typed, so both paths are
            // covered in one pass.
            Assert.Contains("The information does not match our records.", await app.AlertOn(step1.ViewContinueCommand));
            await app.TypeInto("TxtSSN", "4321");
            await app.Tap(step1.ViewContinueCommand);

            var step2 = await app.On<AccountInformationStepTwoViewModel>("AccountInformationStepTwoPage");
            await app.WaitFor(() => step2.SecurityQuestion != null && step2.CurrentItem != null, "the security questions");
            Assert.Equal("pat.lee@example.com", step2.CurrentEmailAddress);
            await app.TypeInto("txtUserName", "jsmith");
            await app.TypeInto("txtPassword", "Plano#1975");
            await EnterBound("ConfirmPassword", "Plano#1975");
            // The unnamed question picker is filled by its binding, with the third question of the
            // loaded list.
            await EnterBound("SelectedSecurityQuestion", step2.SecurityQuestion[2]);
            await app.TypeInto("txtSecurityAnswer", "Civic");
            // A username already in use is refused first; then, with the name changed, the missing
            // terms acceptance is refused.
            Assert.Contains("That username is taken. Please choose another.", await app.AlertOn(step2.ContinueCommand));
            await app.TypeInto("txtUserName", "patlee");
            Assert.Contains("Please accept the terms and conditions.", await app.AlertOn(step2.ContinueCommand));
            // The terms flag is set on the view model, on the main thread, since the test reaches
            // no control for it.
            await app.Ui(() => step2.HasAcceptedTermsAndConditions = true);
            await app.Tap(step2.ContinueCommand);

            var step3 = await app.On<AccountInformationStepThreeViewModel>("AccountInformationStepThreePage");
            Assert.Equal("Pat Lee", step3.Name);
            await app.Tap(step3.ContinueCommand);
            // Continuing on the last step fills the confirmation; the username, account number and
            // address start must match what was entered and seeded.
            await app.WaitFor(() => step3.ConfirmCOA, "the confirmation");
            Assert.Equal("patlee", step3.UserName);
            Assert.Equal("210000000301", step3.AccountNumber);
            Assert.StartsWith("42 Oak Ln", step3.Address);

            // Submitting the confirmation returns to login, where the new login must reach the
            // dashboard.
            await app.Tap(step3.MessageSubmitCommand);
            await app.On<LoginViewModel>("LoginPage");
            var login = await app.EnterLogin("patlee", "Plano#1975");
            await app.Tap((ICommand)login.LoginCommand);
            await app.On<AccountDashboardViewModel>("AccountDashboardPage", 40);
        }

        [Fact]
        public async Task Registration_refuses_an_empty_account_number_and_an_account_already_online()
        {
            // Two refusals are tested in turn: an empty account number finds no match, and an
            // account that already has a login is refused and sent back to the login page.
            var step1 = await OpenRegistration("");
            Assert.Contains("We could not find a matching account.", await app.AlertOn(step1.ContinueCommand));

            await app.TypeInto("TxtAccountNumber", "210000000201");
            Assert.Contains("This account already has an online login.", await app.AlertOn(step1.ContinueCommand));
            await app.On<LoginViewModel>("LoginPage");
        }
    }
}
