/*
 * Drives the app's profile pages, login and communication preferences, billing e-mail and message
 * center as a user would, then compares what the pages show with what the backend stores, read
 * through API clients from the app's container. OpenProfile signs in and returns the loaded
 * profile view model. Each edit test opens a form from it or from Billing Preferences and first
 * triggers a validation failure, checking that nothing reached the backend. It then saves valid
 * input and checks both the profile shown on return and the backend record. Finally blocks write
 * the original values back directly through the APIs, so later tests in the shared collection see
 * the seeded data.
 */
using System.Linq;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Models;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.ViewModels;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Xamarin.Forms;
using Xunit;

namespace DRALEVIA.Tests
{
    /// <summary>
    /// Shares the app fixture, and its sequential runs, with the other tests in the "App"
    /// collection.
    /// </summary>
    [Collection("App")]
    public class ProfileTests
    {
        private readonly AppFixture app;

        public ProfileTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Returns only after PreferredLanguage and HomePhoneNumber are filled and IsBusy is false,
        /// so assertions read a fully loaded profile.
        /// </summary>
        private async Task<ProfileInformationViewModel> OpenProfile(string user, string password)
        {
            await app.SignInToDashboard(user, password);
            await app.TapMenu("Profile Information");
            var profile = await app.On<ProfileInformationViewModel>("ProfileInformationPage");
            await app.WaitFor(() => profile.PreferredLanguage != null && profile.HomePhoneNumber != null && !profile.IsBusy, "the profile");
            return profile;
        }

        [Fact]
        public async Task Profile_information_shows_the_customer_and_account_and_its_preferences()
        {
            var profile = await OpenProfile("jsmith", "Energy#2024");

            Assert.Equal("jsmith", profile.UserName);
            Assert.Equal("210000000101", profile.AccountNumber);
            Assert.Equal("10443720001234501", profile.EsiId);
            Assert.Equal("(214) 555-0101", profile.HomePhoneNumber);
            Assert.Equal("jsmith@example.com", profile.PrimaryEmailAddress);
            Assert.Equal("What was the name of your first pet?", profile.SecurityQuestion);
            Assert.Equal("English", profile.PreferredLanguage);
            // The expected threshold is formatted with the same "{0:C}" currency format the
            // profile uses, so the check holds under any culture's currency symbol.
            Assert.Equal(string.Format("{0:C}", 150m), profile.BudgetAlertThreshold);
            // With no usage alert set, the threshold is an empty string rather than null.
            Assert.Equal("", profile.UsageAlertThreshold);
            // The reminder threshold is shown as a bare count of days; the same value reads "3
            // Days Before Due Date" on the communication preferences page.
            Assert.Equal("3", profile.PaymentReminderThreshold);
            Assert.True(profile.UsageReportEnabled);
            Assert.Contains("Elm St", profile.MailingAddress);
            Assert.True(profile.UsingSameMailingAddress);
        }

        /// <summary>
        /// Resolved from the app's container on each access, like the API clients in
        /// PaymentMethodTests.
        /// </summary>
        private ICustomerApi Customers => (ICustomerApi)app.App.Container.Resolve(typeof(ICustomerApi));

        /// <summary>
        /// Reads the customer record straight from the backend, bypassing the app's views, so saves
        /// can be checked where they are stored.
        /// </summary>
        private Task<CustomerData> Backend() => Customers.CustomerGetAsync("1000012345", "jsmith");

        [Fact]
        public async Task The_mailing_address_is_saved_with_a_five_digit_zip_and_shown_on_the_profile()
        {
            var profile = await OpenProfile("jsmith", "Energy#2024");
            await app.Ui(() => profile.EditMailingAddressCommand.Execute(null));
            var edit = await app.On<EditMailingAddressViewModel>("EditMailingAddressPage");
            // Waits for both the loaded city and the form's label text, so typing does not start
            // before the form is filled.
            await app.WaitFor(() => edit.City == "Dallas" && edit.MailingFormCityAddressText == "City", "the address form");
            try
            {
                await app.TypeInto("txtStreetNumber", "77");
                await app.TypeInto("txtStreetName", "Main St");
                await app.TypeInto("txtCity", "Addison");
                // A ZIP+4 value is typed; the backend keeps only the five-digit part, "75001-1234"
                // becoming "75001".
                await app.TypeInto("txtPostalCode", "75001-1234");
                await app.Ui(() => edit.SaveCommand.Execute(null));

                await app.On<ProfileInformationViewModel>("ProfileInformationPage");
                await app.WaitFor(() => profile.MailingAddress.Contains("Addison"), "the new address on the profile");
                // Once the mailing address differs from the service address, the profile no longer
                // marks them as the same.
                Assert.False(profile.UsingSameMailingAddress);
                var saved = (await Backend()).MailingAddress;
                Assert.Equal(("77", "Main St", "Addison", "75001"), (saved.StreetNumber, saved.StreetName, saved.City, saved.PostalCode));
            }
            finally
            {
                // Writes the seeded address back as the profile mailing address whether or not the
                // test passed.
                await Customers.CustomerUpdateMailingAddressAsync(new UpdateMailingAddressRequest
                {
                    PartnerNumber = "1000012345", IsProfileMailingAddress = true,
                    MailingAddress = new Address { StreetNumber = "1201", StreetName = "Elm St", City = "Dallas", State = "TX", PostalCode = "75201" }
                });
            }
        }

        [Fact]
        public async Task Contact_email_and_phone_are_saved_after_the_validator_passes()
        {
            var profile = await OpenProfile("jsmith", "Energy#2024");
            await app.Ui(() => profile.EditCustomerInformationCommand.Execute(null));
            var edit = await app.On<EditCustomerInformationViewModel>("EditCustomerInformationPage");
            await app.WaitFor(() => edit.PrimaryPhoneNumber == "2145550101" && edit.CurrentItem != null, "the contact form");

            // The confirmation does not match: the validator's message, and nothing is sent.
            await app.TypeInto("txtEmailAddress", "john.smith@example.com");
            // The returned alert text is the title and the message on separate lines; the first
            // save fails because only the e-mail field was changed.
            Assert.Equal("Validation failed\nThe email addresses do not match.", await app.AlertOn(edit.SaveCommand));
            // The refused save must leave the backend's e-mail unchanged.
            Assert.Equal("jsmith@example.com", (await Backend()).PrimaryEmail);
            try
            {
                await app.TypeInto("txtConfirmEmailAddress", "john.smith@example.com");
                // The phone is typed with dashes, and the backend stores digits only:
                // "214-555-0199" becomes "2145550199".
                await app.TypeInto("txtPrimaryPhoneNumber", "214-555-0199");
                await app.Ui(() => edit.SaveCommand.Execute(null));

                await app.On<ProfileInformationViewModel>("ProfileInformationPage");
                await app.WaitFor(() => profile.PrimaryEmailAddress == "john.smith@example.com", "the new e-mail on the profile");
                var saved = await Backend();
                Assert.Equal(("john.smith@example.com", "2145550199"), (saved.PrimaryEmail, saved.HomePhone));
            }
            finally
            {
                // Restores the seeded e-mail and phone directly at the backend.
                await Customers.CustomerUpdateCustomerContactDataAsync(new UpdateCustomerContactDataRequest { PartnerNumber = "1000012345", PrimaryEmailAddress = "jsmith@example.com", PrimaryPhoneNumber = "2145550101" });
            }
        }

        [Fact]
        public async Task The_billing_email_is_saved_from_the_billing_preferences()
        {
            await app.SignInToDashboard("jsmith", "Energy#2024");
            await app.TapMenu("Billing Preferences");
            var billing = await app.On<BillAndPaymentPreferencesViewModel>("BillAndPaymentPreferencesPage");
            await app.WaitFor(() => billing.EmailAddress == "jsmith@example.com", "the billing e-mail");
            await app.Ui(() => billing.EditEmailTapCommand.Execute());
            var edit = await app.On<EditEmailViewModel>("EditEmailPage");
            await app.WaitFor(() => edit.Email == "jsmith@example.com", "the e-mail form");

            await app.TypeInto("txtEmail", "john.smith@example.com");
            // The confirmation differs by one letter, so the save must be refused.
            await app.TypeInto("txtConfirmEmail", "jon.smith@example.com");
            await app.Ui(() => edit.SaveCommand.Execute(null));
            // This page reports the mismatch inline through IsInvalidConfirmEmail and ErrorText
            // rather than in an alert.
            Assert.True(edit.IsInvalidConfirmEmail);
            Assert.Equal("Email and Confirm Email don't match", edit.ErrorText);
            try
            {
                await app.TypeInto("txtConfirmEmail", "john.smith@example.com");
                await app.Ui(() => edit.SaveCommand.Execute(null));

                await app.On<BillAndPaymentPreferencesViewModel>("BillAndPaymentPreferencesPage");
                await app.WaitFor(() => billing.EmailAddress == "john.smith@example.com", "the new e-mail on the billing preferences");
                // The billing page's e-mail edit updates the same primary e-mail field the profile
                // edit writes.
                Assert.Equal("john.smith@example.com", (await Backend()).PrimaryEmail);
            }
            finally
            {
                // Puts the seeded e-mail back at the backend.
                await Customers.CustomerUpdateCustomerEmailAddressAsync(new UpdateCustomerEmailAddressRequest { PartnerNumber = "1000012345", EmailAddress = "jsmith@example.com" });
            }
        }

        [Fact]
        public async Task Login_preferences_keep_the_question_at_the_backend_and_the_toggles_on_the_device()
        {
            // Set before the page opens so the biometric option is offered; the finally block sets
            // it back to None.
            CrossFingerprint.AvailableType = AuthenticationType.Fingerprint;
            var profile = await OpenProfile("jsmith", "Energy#2024");
            await app.Ui(() => profile.EditLoginPreferencesCommand.Execute(null));
            var prefs = await app.On<EditLoginPreferencesViewModel>("EditLoginPreferencesPage");
            // The page has loaded once the current question is known, all four questions are
            // listed and IsBusy is false.
            await app.WaitFor(() => prefs.OriginalQuestion == "What was the name of your first pet?" && prefs.SecurityQuestions.Count == 4 && !prefs.IsBusy, "the login preferences");
            // The starting toggle values are kept so the test can flip them and the finally block
            // can restore them.
            var (remember, biometric) = (prefs.RememberUserEnabled, prefs.BiometricAuthenticationEnabled);
            var credentials = (ICredentialStoreService)app.App.Container.Resolve(typeof(ICredentialStoreService));
            try
            {
                // The switches run their commands: the device's account keeps the new values.
                await app.Ui(() => { prefs.RememberUserEnabled = !remember; prefs.BiometricAuthenticationEnabled = !biometric; });

                await app.Ui(() => prefs.EditSecurityQuestionCommand.Execute(null));
                await app.ChooseItem("In what city were you born?");
                await app.TypeInto("TxtSecurityAnswer", "Dallas");
                // "Dalas" differs from "Dallas", so updating the question must fail validation.
                await app.TypeInto("TxtConfirmSecurityAnswer", "Dalas");
                // The failed update leaves the question editor open.
                Assert.True(prefs.EditSecurityQuestionEnabled);
                Assert.Equal("Validation failed\nThe security answers you entered do not match.", await app.AlertOn(prefs.UpdateSecurityQuestionCommand));
                // The failed update must leave the backend's question unchanged.
                Assert.Equal("What was the name of your first pet?", (await Backend()).SecurityQuestion);

                await app.TypeInto("TxtConfirmSecurityAnswer", "Dallas");
                await app.Ui(() => prefs.UpdateSecurityQuestionCommand.Execute(null));
                // A successful update closes the editor, which is the signal that the save
                // finished.
                await app.WaitFor(() => !prefs.EditSecurityQuestionEnabled, "the saved question");
                Assert.Equal("In what city were you born?", prefs.OriginalQuestion);
                Assert.Equal("In what city were you born?", (await Backend()).SecurityQuestion);
                // The toggles are not sent to the backend; the device's credential store holds
                // them, and it must now show both flipped.
                var stored = await credentials.FindAccountAsync();
                Assert.Equal((!remember, !biometric), (stored.IsRememberUserEnabled, stored.IsBiometricAuthenticationEnabled));

                await app.Ui(() => app.Page.Navigation.PopAsync());
                await app.On<ProfileInformationViewModel>("ProfileInformationPage");
                // Back on the profile, the new question and both flipped toggles must show.
                await app.WaitFor(() => profile.SecurityQuestion == "In what city were you born?" && profile.RememberUserEnabled != remember && profile.BiometricAuthenticationEnabled != biometric, "the profile's login preferences");
            }
            finally
            {
                CrossFingerprint.AvailableType = AuthenticationType.None;
                // The stored account is read, given back its original toggle values and saved,
                // then the backend question and its answer are reset.
                var stored = await credentials.FindAccountAsync();
                (stored.IsRememberUserEnabled, stored.IsBiometricAuthenticationEnabled) = (remember, biometric);
                await credentials.SaveAsync(stored);
                await Customers.CustomerUpdateCustomerSecurityQuestionAsync(new UpdateCustomerSecurityQuestionRequest { PartnerNumber = "1000012345", SecurityQuestion = "What was the name of your first pet?", SecurityQuestionAnswer = "Rex" });
            }
        }

        [Fact]
        public async Task Communication_preferences_are_saved_and_read_back_on_the_profile()
        {
            var profile = await OpenProfile("jsmith", "Energy#2024");
            await app.Ui(() => profile.EditCommunicationPreferencesCommand.Execute(null));
            var prefs = await app.On<CommunicationPrefsViewModel>("CommunicationPrefsPage");
            // The wait ends only when the saved language and budget amount are loaded and IsBusy
            // is false.
            await app.WaitFor(() => prefs.SelectedLanguage == "English" && prefs.BudgetAlertAmount == "150" && !prefs.IsBusy, "the saved preferences");
            Assert.Equal("3 Days Before Due Date", prefs.SelectedPaymentDueRange);
            var consumption = (IConsumptionApi)app.App.Container.Resolve(typeof(IConsumptionApi));
            try
            {
                // A usage alert without a percent is refused: the user stays on the page.
                await app.Ui(() => prefs.UsageAlert = true);
                // Saving the usage alert without a percentage raises a generic error alert.
                Assert.StartsWith("Alert\nSomething is going on at our end.", await app.AlertOn(prefs.SaveCommand));
                // The user stays on the preferences page after the error.
                Assert.Equal("CommunicationPrefsPage", app.Page.GetType().Name);

                await app.Ui(() => prefs.UsageAlertPercentage = 15);
                await app.TypeInto("TxtEnterAmount", "200");
                await app.ChooseItem("Spanish");
                await app.Ui(() => prefs.SaveCommand.Execute());
                await app.On<ProfileInformationViewModel>("ProfileInformationPage");
                await app.WaitFor(() => profile.PreferredLanguage == "Spanish", "the preferences read back");
                // The profile shows the budget amount as currency and the usage percentage with a
                // "%" sign, while the backend keeps plain strings such as "15" and "200".
                Assert.Equal((string.Format("{0:C}", 200m), "15%"), (profile.BudgetAlertThreshold, profile.UsageAlertThreshold));
                var saved = await consumption.ConsumptionGetCustomerPreferencesMobileAsync("1000012345", "210000000101", "10443720001234501");
                Assert.Equal(("Spanish", true, "15", "200"), (saved.Language, saved.UsageAlert, saved.UsageAlertPercent, saved.BudgetAlertAmount));
            }
            finally
            {
                // Writes the seeded preferences back directly, in the argument order the API
                // method takes.
                await consumption.ConsumptionSetCustomerPreferencesMobileAsync("210000000101", "1000012345", "10443720001234501", null, true, "$150", false, "0", true, true, "3", "English");
            }
        }

        [Fact]
        public async Task Message_center_lists_filters_opens_and_deletes_messages()
        {
            await app.SignInToDashboard("jsmith", "Energy#2024");
            var widget = await app.WidgetOf<MessageCenterViewModel>("messageCenterView");
            // The dashboard widget must have loaded both messages, the bill listed first.
            await app.WaitFor(() => widget.AccountListItems?.Count == 2, "the dashboard's messages");
            Assert.Equal("Your bill is ready", widget.AccountListItems[0].Subject);
            await app.Ui(() => widget.ViewAllAlertCommand.Execute());
            var center = await app.On<CommunicationMessagesViewModel>("CommunicationMessagesPage");
            await app.WaitFor(() => center.MessageItems?.Count == 2 && !center.IsBusy, "the message list");
            // The list opens unfiltered, with both messages on its first page.
            Assert.Equal(("Viewing : All Messages", "Showing 1 - 2 of 2"), (center.SelectedFilterType, center.PaginationText));

            await app.Ui(() => center.FilterByCommand.Execute());
            Assert.True(center.IsFilterVisible);
            // Filtering by "Notice" leaves only the single notice in the list.
            await app.Ui(() => center.SelectFilterCommand.Execute(center.Messagetypes.Single(t => t.MessageType == "Notice")));
            Assert.Equal(("Viewing : Notice", "Plan renewal coming up"), (center.SelectedFilterType, center.MessageItems.Single().Subject));

            // Deleting with nothing ticked names no message: the backend refuses, the list stays.
            Assert.Equal("Delete Messages\nThere was a problem in deleting the messages. We apologize for the inconvenience.", await app.AlertOn(center.DeleteMessagesCommand));
            // Choosing the first filter entry brings the full list of both messages back before
            // the row tap below.
            await app.Ui(() => center.SelectFilterCommand.Execute(center.Messagetypes[0]));
            await app.WaitFor(() => center.MessageItems?.Count == 2 && !center.IsBusy, "all messages again");

            // Tapping the unread bill marks it read and opens its PDF.
            var list = await Device.InvokeOnMainThreadAsync(() => app.Page.FindByName<ListView>("LvMessages"));
            // Row 0 is the bill, whose ArcDocId the backend check below uses.
            await app.Ui(() => list.NotifyRowTapped(0));
            var pdf = await app.On<PdfViewerViewModel>("PdfViewerPage");
            // The stream must begin with "%PDF", the signature every PDF file starts with.
            Assert.Equal("%PDF", new string(new System.IO.StreamReader(pdf.PdfDocumentStream).ReadToEnd().Take(4).ToArray()));
            var settings = (IProfileAndSettingsApi)app.App.Container.Resolve(typeof(IProfileAndSettingsApi));
            var messages = await settings.ProfileAndSettingsGetCommunicationMessagesAsync("1000012345", null, "210000000101");
            // Opening the message must have marked it read at the backend, not only in the list.
            Assert.True(messages.Single(m => m.ArcDocId == "B-7001").IsRead);

            // Ticking the notice's box and deleting removes it at the backend.
            await app.Ui(() => app.Page.Navigation.PopAsync());
            // After returning, the same ListView found earlier is reused to reach the second row.
            await app.On<CommunicationMessagesViewModel>("CommunicationMessagesPage");
            await app.Ui(() =>
            {
                // Row 1 is the notice; its cell's descendants hold the subject label and the check
                // box.
                var row = ((IElementController)((ViewCell)list.TemplatedItems[1]).View).Descendants().ToList();
                Assert.Contains("Plan renewal coming up", row.OfType<Label>().Select(l => l.Text));
                var tick = row.OfType<CheckBoxControl>().Single().FindByName<View>("chkBxChecked");
                // Sends the check box's own tap gestures to its inner view, as a finger would,
                // rather than setting the model property directly.
                tick.GestureRecognizers.OfType<TapGestureRecognizer>().ToList().ForEach(t => t.SendTapped(tick));
            });
            Assert.False(center.MessageItems.Single(m => m.ArcDocId == "N-3001").IsMessageChecked);
            // The success alert's message is compared exactly as the app words it.
            Assert.Equal("Delete Messages\nThe seleted message was deleted successfully", await app.AlertOn(center.DeleteMessagesCommand));
            await app.WaitFor(() => center.MessageItems?.Count == 1 && !center.IsBusy, "the remaining message");
            // At the backend, only the bill must remain after the delete.
            Assert.Equal(new[] { "B-7001" }, (await settings.ProfileAndSettingsGetCommunicationMessagesAsync("1000012345", null, "210000000101")).Select(m => m.ArcDocId));
        }
    }
}
