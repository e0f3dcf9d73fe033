/*
 * Unit tests for the app's FluentValidation validators. Each test builds a checker that creates a
 * fresh view model, puts it in a valid baseline, applies one change and returns the error messages
 * in rule order, so each assertion pins down exactly which rules fire for that change and in what
 * sequence. A missing value often gives both a missing and an invalid message because the default
 * cascade keeps checking a property after a failed rule. The bank validator runs with
 * CascadeMode.Stop and reports one message. The last test calls the shared rule extensions on
 * inline validators and plain strings.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.ViewModels;
using DRALEVIA.Mobile.ViewModels.Validators;
using DRALEVIA.Services.Client.Models;
using FluentValidation;
using Xunit;
using static DRALEVIA.Mobile.Common.Constants;

namespace DRALEVIA.Tests
{
    /// <summary>
    /// Each validator is made as the app's container makes it, handed to its view model, and validates that
    /// view model. The services the validators never touch are null; for the payment view models see Unconstructed.
    /// </summary>
    public class ValidatorTests
    {
        /// <summary>
        /// FluentValidation keeps the order of the rules, so the tests compare whole arrays and a
        /// reordered or duplicated rule fails them.
        /// </summary>
        private static string[] Messages<T>(IValidator<T> validator, T model) => validator.Validate(model).Errors.Select(e => e.ErrorMessage).ToArray();

        /// <summary>Builds a fresh view model, makes it valid, applies the change and gives the messages.</summary>
        private static Func<Action<T>, string[]> Checker<T>(Func<IValidator<T>, T> create, IValidator<T> validator, Action<T> makeValid) where T : class
        {
            // Each call builds its own model, so one case's change never leaks into the next; the
            // validator instance is shared, which works because the tests do not change it.
            return change =>
            {
                var model = create(validator);
                // The baseline runs before the change, so each case differs from a passing state
                // by that change alone.
                makeValid(model);
                change(model);
                return Messages(validator, model);
            };
        }

        /// <summary>
        /// The payment view models ask Xamarin.Forms' DependencyService for an analytics tracker in their
        /// constructors, which needs Forms.Init (the running app's platform). Their validators read only
        /// properties, so those view models are made without running a constructor.
        /// </summary>
        private static T Unconstructed<T>() => (T)RuntimeHelpers.GetUninitializedObject(typeof(T));

        /// <summary>
        /// An expiry in the current month counts as not yet expired; both periods derive from
        /// today, so the cases keep their meaning whenever they run.
        /// </summary>
        private static Period ThisMonth => new Period { Month = DateTime.Today.Month, Year = DateTime.Today.Year };
        /// <summary>
        /// The same month one year earlier, always in the past.
        /// </summary>
        private static Period LastYear => new Period { Month = DateTime.Today.Month, Year = DateTime.Today.Year - 1 };

        [Fact]
        public void Account_information_checks_the_number_first_then_an_identity_answer_or_an_address()
        {
            // The validator is the view model's last constructor argument, with every other
            // service null; the baseline is a 12-digit account number.
            var check = Checker(v => new AccountInformationViewModel(null, null, null, null, null, v), new AccountInformationValidator(), vm => vm.TxtAccountNumber = "123456789012");

            Assert.Empty(check(vm => { }));
            // A null number gives two messages: the literal "ContractAccountNumberNull" first,
            // then the missing-number message.
            Assert.Equal(new[] { "ContractAccountNumberNull", ValidationMessages.ACCOUNTNUMBERMISSING }, check(vm => vm.TxtAccountNumber = null));
            // Five digits give only the invalid-number message.
            Assert.Equal(new[] { ValidationMessages.ACCOUNTNUMBERINVALID }, check(vm => vm.TxtAccountNumber = "12345"));

            // After a verified account the screen shows the identity questions, as Continue sets it; the number is no longer checked.
            Action<AccountInformationViewModel> questions = vm => { vm.IsInvalidInputText = false; vm.IsValidInputText = true; vm.IsSAPInfoAvailable = true; vm.TxtAccountNumber = "x"; };
            // The answer helper layers a change over the identity-question state, which in turn
            // sits over the valid number baseline, so the number "x" is not reported.
            Func<Action<AccountInformationViewModel>, string[]> answer = change => check(vm => { questions(vm); change(vm); });

            // With no answer shown at all the missing-answer message appears.
            Assert.Equal(new[] { ValidationMessages.SECURITYANSWERMISSING }, answer(vm => { }));
            // An answer typed into a field whose Show flag is off does not count.
            Assert.Equal(new[] { ValidationMessages.SECURITYANSWERMISSING }, answer(vm => vm.MotherMaidenName = "Smith"));
            Assert.Empty(answer(vm => { vm.ShowMotherName = true; vm.MotherMaidenName = "Smith"; }));
            Assert.Empty(answer(vm => { vm.ShowSSN = true; vm.SSNNumber = "1234"; }));
            Assert.Empty(answer(vm => { vm.ShowTaxId = true; vm.TaxId = "12-345"; }));
            // With ShowDLNumber, DLNumber alone still fails; SelectedState must also be set, as
            // the next case shows.
            Assert.Equal(new[] { ValidationMessages.SECURITYANSWERMISSING }, answer(vm => { vm.ShowDLNumber = true; vm.DLNumber = "D123"; }));
            Assert.Empty(answer(vm => { vm.ShowDLNumber = true; vm.DLNumber = "D123"; vm.SelectedState = "TX"; }));

            // View_Continue parses DateOfBirth into Dob before validating.
            Assert.Empty(answer(vm => { vm.ShowDOB = true; vm.DateOfBirth = "1/2/1980"; vm.Dob = new DateTime(1980, 1, 2); }));
            // A date of birth one year in the future is refused; the rule reads Dob, not the
            // DateOfBirth text.
            Assert.Equal(new[] { "Incorrect Date of Birth" }, answer(vm => { vm.ShowDOB = true; vm.DateOfBirth = "1/2/2999"; vm.Dob = DateTime.Today.AddYears(1); }));
            // Dob left at DateTime.MinValue passes, so the rule does not treat that value as
            // missing.
            Assert.Empty(answer(vm => { vm.ShowDOB = true; vm.DateOfBirth = "1/2/1980"; vm.Dob = DateTime.MinValue; }));

            // With IsSAPInfoAvailable false the screen asks for an address instead of an answer.
            Assert.Equal(new[] { ValidationMessages.ADDRESSNOTCHECKED }, answer(vm => vm.IsSAPInfoAvailable = false));
            // Any selected address, even one with no fields set, satisfies that rule.
            Assert.Empty(answer(vm => { vm.IsSAPInfoAvailable = false; vm.SelectedAddressDetail = new COAAddressDetails(); }));
        }

        [Fact]
        public void Account_step_two_checks_login_password_match_alternative_email_and_security_question()
        {
            // The baseline uses the current email address, so none of the alternative email fields
            // are checked.
            var check = Checker(v => new AccountInformationStepTwoViewModel(null, null, null, null, v), new AccountInformationStepTwoValidator(), vm =>
            {
                vm.UserName = "jane.doe";
                vm.Password = vm.ConfirmPassword = "energy2024";
                vm.IsCurrentEmailAddress = true;
                vm.SelectedSecurityQuestion = "First pet?";
                vm.SecurityAnswer = "Rex";
            });

            Assert.Empty(check(vm => { }));
            Assert.Equal(new[] { ValidationMessages.USERNAMEMISSING }, check(vm => vm.UserName = null));
            Assert.Equal(new[] { ValidationMessages.INVALIDUSERNAME }, check(vm => vm.UserName = "jane doe!"));
            // Both passwords change together, so the match rule stays quiet and only the missing
            // message shows.
            Assert.Equal(new[] { ValidationMessages.PASSWORDMISSING }, check(vm => vm.Password = vm.ConfirmPassword = null));
            // "e1" fails the password rule while the pair still matches.
            Assert.Equal(new[] { ValidationMessages.INVALIDPASSWORD }, check(vm => vm.Password = vm.ConfirmPassword = "e1"));
            // Only the confirmation differs, so only the mismatch message appears.
            Assert.Equal(new[] { ValidationMessages.MISMATCHPASSWORD }, check(vm => vm.ConfirmPassword = "energy2025"));

            // Choosing an alternative email with both fields null gives required, format and
            // confirm-empty messages, but no mismatch.
            Assert.Equal(new[] { ValidationMessages.EMAILADDRESSREQUIRED, ValidationMessages.INVALIDEMAILADDRESSFORMAT, ValidationMessages.CONFIRMEMAILEMPTY },
                check(vm => vm.IsCurrentEmailAddress = false));
            // The same value in both fields without an @ fails only the format rule.
            Assert.Equal(new[] { ValidationMessages.INVALIDEMAILADDRESSFORMAT },
                check(vm => { vm.IsCurrentEmailAddress = false; vm.AlterNativeEmailAddress = vm.AlterNativeConfirmEmailAddress = "jane.example.com"; }));
            // With the confirmation missing, both the empty message and the mismatch message
            // appear.
            Assert.Equal(new[] { ValidationMessages.CONFIRMEMAILEMPTY, ValidationMessages.CONFIRMEMAILADDRESSMATCHREQUIRED },
                check(vm => { vm.IsCurrentEmailAddress = false; vm.AlterNativeEmailAddress = "jane@example.com"; }));
            // The confirmation here is compared with case, unlike the edit-customer validator
            // below.
            Assert.Equal(new[] { ValidationMessages.CONFIRMEMAILADDRESSMATCHREQUIRED },
                check(vm => { vm.IsCurrentEmailAddress = false; vm.AlterNativeEmailAddress = "jane@example.com"; vm.AlterNativeConfirmEmailAddress = "JANE@example.com"; }));
            Assert.Empty(check(vm => { vm.IsCurrentEmailAddress = false; vm.AlterNativeEmailAddress = vm.AlterNativeConfirmEmailAddress = "jane@example.com"; }));

            // These two messages are literals, not ValidationMessages constants.
            Assert.Equal(new[] { "Select Security Question", "Enter the security Answer" }, check(vm => vm.SelectedSecurityQuestion = vm.SecurityAnswer = null));
        }

        [Fact]
        public void Card_payment_method_checks_every_field_and_reports_each_failing_rule()
        {
            // The view model is created without its constructor; the baseline holder name has
            // spaces around it, which the name rules accept.
            var check = Checker(v => Unconstructed<CardPaymentMethodViewModel>(), new CardPaymentMethodValidator(), vm =>
            {
                vm.CreditCardNumber = "4111111111111111";
                vm.HolderName = " Jane Doe ";
                vm.ExpirationDate = ThisMonth;
                vm.CvvNumber = "123";
                vm.Zipcode = "75001";
            });

            Assert.Empty(check(vm => { }));
            // A nickname with exactly the allowed number of digits passes; one digit more is
            // refused on the next cases.
            var digits = new string('1', VALIDATION_TXUCREDITCARD.NUMBER_OF_NUMERIC_ALLOWED_IN_NICKNAME);
            Assert.Empty(check(vm => vm.Nickname = "Card " + digits));
            // "abc" is both too short and invalid, and the messages appear in that order.
            Assert.Equal(new[] { ValidationMessages.NICKNAMESHORT, ValidationMessages.INVALIDNICKNAME }, check(vm => vm.Nickname = "abc"));
            Assert.Equal(new[] { ValidationMessages.INVALIDNICKNAME }, check(vm => vm.Nickname = "Card " + digits + "1"));
            // A hyphen makes an otherwise fine nickname invalid.
            Assert.Equal(new[] { ValidationMessages.INVALIDNICKNAME }, check(vm => vm.Nickname = "My-card"));

            // An empty number reports missing, then invalid.
            Assert.Equal(new[] { ValidationMessages.CARDNUMBERMISSING, ValidationMessages.INVALIDCARD }, check(vm => vm.CreditCardNumber = ""));
            // Changing only the last digit of the baseline number is refused.
            Assert.Equal(new[] { ValidationMessages.INVALIDCARD }, check(vm => vm.CreditCardNumber = "4111111111111112"));
            Assert.Equal(new[] { ValidationMessages.HOLDERNAMEMISSING, ValidationMessages.INVALIDCARDHOLDERNAME }, check(vm => vm.HolderName = null));
            Assert.Equal(new[] { ValidationMessages.INVALIDCARDHOLDERNAME }, check(vm => vm.HolderName = "J4ne"));
            // A null expiry reports missing, then invalid; last year's month reports only invalid.
            Assert.Equal(new[] { ValidationMessages.CARDEXPMONTHYEAR, ValidationMessages.CARDEXPINVALID }, check(vm => vm.ExpirationDate = null));
            Assert.Equal(new[] { ValidationMessages.CARDEXPINVALID }, check(vm => vm.ExpirationDate = LastYear));
            // A null CVV fails two rules that carry the same missing message, then the invalid
            // rule.
            Assert.Equal(new[] { ValidationMessages.CVVEMISSING, ValidationMessages.CVVEMISSING, ValidationMessages.CVVINVALID }, check(vm => vm.CvvNumber = null));
            Assert.Equal(new[] { ValidationMessages.CVVINVALID }, check(vm => vm.CvvNumber = "12"));
            // An empty ZIP code likewise reports missing twice, then invalid; four digits are only
            // invalid.
            Assert.Equal(new[] { ValidationMessages.ZIPCODEMISSING, ValidationMessages.ZIPCODEMISSING, ValidationMessages.ZIPCODEINVALID }, check(vm => vm.Zipcode = ""));
            Assert.Equal(new[] { ValidationMessages.ZIPCODEINVALID }, check(vm => vm.Zipcode = "7500"));
        }

        [Fact]
        public void Bank_payment_method_stops_at_the_first_failing_rule_as_the_view_model_sets_it()
        {
            // BankAccPaymentMethodViewModel's constructor sets this on the validator it is given.
            var validator = new BankPaymentMethodValidator { CascadeMode = CascadeMode.Stop };
            // The cascade is set before the view models are built, so every case yields at most
            // one message.
            var check = Checker(v => Unconstructed<BankAccPaymentMethodViewModel>(), validator, vm =>
            {
                vm.SelectedBankAccountType = "Checking";
                vm.AccountHolderName = "Jane Doe";
                vm.SelectedHit = new BankSearchHit { Routing = "111000025" };
                vm.BankAccountNumber = vm.ConfirmBankAccountNumber = "123456789";
            });

            Assert.Empty(check(vm => { }));
            // Spaces around the account numbers are accepted, as is a longer nickname.
            Assert.Empty(check(vm => { vm.NickName = "Home account"; vm.BankAccountNumber = vm.ConfirmBankAccountNumber = " 123456789 "; }));
            // Three fields break here, but only the nickname, checked first, is reported.
            Assert.Equal(new[] { ValidationMessages.NICKNAMESHORT }, check(vm => { vm.NickName = "abc"; vm.AccountHolderName = null; vm.BankAccountNumber = null; }));
            // The picker's placeholder text counts as no account type, the same as null.
            Assert.Equal(new[] { ValidationMessages.BANKACCTYPEREQUIRED }, check(vm => vm.SelectedBankAccountType = "Select Bank Account Type"));
            Assert.Equal(new[] { ValidationMessages.BANKACCTYPEREQUIRED }, check(vm => vm.SelectedBankAccountType = null));
            Assert.Equal(new[] { ValidationMessages.BANKACCOUNTHOLDERNAME }, check(vm => vm.AccountHolderName = ""));
            // An ampersand makes the holder name invalid.
            Assert.Equal(new[] { ValidationMessages.INVALIDBANKACCOUNTHOLDERNAME }, check(vm => vm.AccountHolderName = "Jane & John"));
            // A missing hit, a null routing and one with a leading space all report routing
            // required.
            Assert.Equal(new[] { ValidationMessages.ROUTINGNUMBERREQUIRED }, check(vm => vm.SelectedHit = null));
            Assert.Equal(new[] { ValidationMessages.ROUTINGNUMBERREQUIRED }, check(vm => vm.SelectedHit.Routing = null));
            Assert.Equal(new[] { ValidationMessages.ROUTINGNUMBERREQUIRED }, check(vm => vm.SelectedHit.Routing = " 111000025"));
            // A hyphen in the account number gives the required message, not a separate format
            // message.
            Assert.Equal(new[] { ValidationMessages.BANKACCOUNTNUMBERREQUIRED }, check(vm => vm.BankAccountNumber = vm.ConfirmBankAccountNumber = "12345-678"));
            Assert.Equal(new[] { ValidationMessages.BANKACCOUNTNUMBERREQUIRED }, check(vm => vm.BankAccountNumber = vm.ConfirmBankAccountNumber = null));
            // With the number fine, a missing or different confirmation reports the confirmation
            // message.
            Assert.Equal(new[] { ValidationMessages.CONFIRMBANKACCOUNTNUMBER }, check(vm => vm.ConfirmBankAccountNumber = null));
            Assert.Equal(new[] { ValidationMessages.CONFIRMBANKACCOUNTNUMBER }, check(vm => vm.ConfirmBankAccountNumber = "123456780"));
        }

        [Fact]
        public void Edit_payment_method_checks_bank_fields_for_a_bank_and_name_and_expiry_for_a_card()
        {
            // The validator picks its rules by PaymentType; this bank baseline sets a holder and a
            // routing number.
            var bank = Checker(v => Unconstructed<EditPaymentMethodViewModel>(), new EditPaymentMethodValidator(), vm => vm.PaymentMethod = new PaymentMethodModel
            {
                PaymentType = PaymentMethodInformation.PaymentTypeEnum.BankAccount, HoldersName = "Jane Doe", RoutingNumber = "111000025",
            });

            Assert.Empty(bank(vm => { }));
            Assert.Equal(new[] { ValidationMessages.NICKNAMESHORT, ValidationMessages.INVALIDNICKNAME }, bank(vm => vm.PaymentMethod.Nickname = "abc"));
            // A null bank holder gives three messages: bank holder required, generic holder
            // missing, then bank holder invalid.
            Assert.Equal(new[] { ValidationMessages.BANKACCOUNTHOLDERNAME, ValidationMessages.HOLDERNAMEMISSING, ValidationMessages.INVALIDBANKACCOUNTHOLDERNAME },
                bank(vm => vm.PaymentMethod.HoldersName = null));
            Assert.Equal(new[] { ValidationMessages.INVALIDBANKACCOUNTHOLDERNAME }, bank(vm => vm.PaymentMethod.HoldersName = "J4ne"));
            // An empty routing number reports required twice; eight digits report it once.
            Assert.Equal(new[] { ValidationMessages.ROUTINGNUMBERREQUIRED, ValidationMessages.ROUTINGNUMBERREQUIRED }, bank(vm => vm.PaymentMethod.RoutingNumber = ""));
            Assert.Equal(new[] { ValidationMessages.ROUTINGNUMBERREQUIRED }, bank(vm => vm.PaymentMethod.RoutingNumber = "11100002"));

            var card = Checker(v => Unconstructed<EditPaymentMethodViewModel>(), new EditPaymentMethodValidator(), vm =>
            {
                // The card baseline needs only a holder and an expiry; the bank fields are left
                // unset.
                vm.PaymentMethod = new PaymentMethodModel { PaymentType = PaymentMethodInformation.PaymentTypeEnum.CreditCard, HoldersName = "Jane Doe" };
                vm.ExpirationDate = ThisMonth;
            });

            Assert.Empty(card(vm => { }));
            // An empty card holder reports the card messages, not the bank ones.
            Assert.Equal(new[] { ValidationMessages.HOLDERNAMEMISSING, ValidationMessages.INVALIDCARDHOLDERNAME }, card(vm => vm.PaymentMethod.HoldersName = ""));
            Assert.Equal(new[] { ValidationMessages.CARDEXPMONTHYEAR, ValidationMessages.CARDEXPINVALID }, card(vm => vm.ExpirationDate = null));
            Assert.Equal(new[] { ValidationMessages.CARDEXPINVALID }, card(vm => vm.ExpirationDate = LastYear));
        }

        [Fact]
        public void Edit_customer_information_checks_email_format_and_match_ignoring_case_and_phone()
        {
            // The confirmation differs from the email only in case, and the baseline passes, so
            // this match ignores case.
            var check = Checker(v => new EditCustomerInformationViewModel(null, null, null, null, v), new EditCustomerInformationValidator(), vm =>
            {
                vm.EmailAddress = "jane@example.com";
                vm.ConfirmEmailAddress = "JANE@Example.com";
                vm.PrimaryPhoneNumber = "(214) 555-0100";
            });

            Assert.Empty(check(vm => { }));
            // Null email and confirmation give required, then format; with both null there is no
            // mismatch.
            Assert.Equal(new[] { ValidationMessages.EC_EMAILADDRESSREQUIRED, ValidationMessages.EC_INVALIDEMAILADDRESSFORMAT },
                check(vm => vm.EmailAddress = vm.ConfirmEmailAddress = null));
            Assert.Equal(new[] { ValidationMessages.EC_INVALIDEMAILADDRESSFORMAT }, check(vm => vm.EmailAddress = vm.ConfirmEmailAddress = "jane.example.com"));
            // A different confirmation reports only the mismatch.
            Assert.Equal(new[] { ValidationMessages.EC_CONFIRMEMAILADDRESSMATCHREQUIRED }, check(vm => vm.ConfirmEmailAddress = "john@example.com"));
            // A null phone reports missing, then invalid; a number without an area code is only
            // invalid.
            Assert.Equal(new[] { ValidationMessages.PRIMARYPHONENUMBERMISSING, ValidationMessages.PRIMARYPHONENUMBERINVALID }, check(vm => vm.PrimaryPhoneNumber = null));
            Assert.Equal(new[] { ValidationMessages.PRIMARYPHONENUMBERINVALID }, check(vm => vm.PrimaryPhoneNumber = "555-0100"));
        }

        [Fact]
        public void Edit_login_preferences_needs_a_question_and_an_answer_confirmed_ignoring_case()
        {
            var check = Checker(v => new EditLoginPreferencesViewModel(null, null, null, null, null, v), new EditLoginPreferencesValidator(), vm =>
            {
                vm.SelectedSecurityQuestion = "First pet?";
                vm.SecurityQuestionAnswer = "Rex";
                // The confirmation differs from the answer only in case and still passes.
                vm.ConfirmSecurityQuestionAnswer = "REX";
            });

            Assert.Empty(check(vm => { }));
            Assert.Equal(new[] { ValidationMessages.SECURITYQUESTIONMISSING }, check(vm => vm.SelectedSecurityQuestion = ""));
            // An empty or null answer gives required and mismatch both, because the confirmation
            // "REX" no longer matches.
            Assert.Equal(new[] { ValidationMessages.SECURITYQUESTIONANSWERREQUIRED, ValidationMessages.CONFIRMSECURITYANSWERMATCHREQUIRED }, check(vm => vm.SecurityQuestionAnswer = ""));
            Assert.Equal(new[] { ValidationMessages.SECURITYQUESTIONANSWERREQUIRED, ValidationMessages.CONFIRMSECURITYANSWERMATCHREQUIRED }, check(vm => vm.SecurityQuestionAnswer = null));
            Assert.Equal(new[] { ValidationMessages.CONFIRMSECURITYANSWERMATCHREQUIRED }, check(vm => vm.ConfirmSecurityQuestionAnswer = "Max"));
        }

        [Fact]
        public void Edit_account_settings_needs_a_street_or_a_po_box_and_a_valid_city_state_and_zip()
        {
            // The baseline state is lowercase and the ZIP carries a four-digit extension; both are
            // accepted.
            var check = Checker(v => new EditAccountSettingsViewModel(null, null, null, null, v), new EditAccountSettingsValidator(), vm =>
            {
                vm.StreetNumber = "12";
                vm.StreetName = "Main St";
                vm.City = "Dallas";
                vm.State = "tx";
                vm.PostalCode = "75001-1234";
            });

            Assert.Empty(check(vm => { }));
            // Each empty street field reports its own message.
            Assert.Equal(new[] { ValidationMessages.STREET_NUMBER_REQUIRED, ValidationMessages.STREET_NAME_REQUIRED }, check(vm => vm.StreetNumber = vm.StreetName = ""));
            // The PO box flag without a box number fails only the box rule, since the street
            // fields are still filled.
            Assert.Equal(new[] { ValidationMessages.POBOX_REQUIRED }, check(vm => vm.IsPostOfficeBox = true));
            // With a box number the street fields may be null.
            Assert.Empty(check(vm => { vm.IsPostOfficeBox = true; vm.PostOfficeBoxNumber = "4410"; vm.StreetNumber = vm.StreetName = null; }));

            Assert.Equal(new[] { ValidationMessages.CITY_REQUIRED }, check(vm => vm.City = null));
            Assert.Equal(new[] { ValidationMessages.STATE_REQUIRED }, check(vm => vm.State = ""));
            // A full state name is refused with the format message.
            Assert.Equal(new[] { ValidationMessages.STATE_ERROR }, check(vm => vm.State = "Texas"));
            Assert.Equal(new[] { ValidationMessages.POSTAL_CODE_REQUIRED }, check(vm => vm.PostalCode = null));
            // Four digits fail the ZIP format; null reports only required.
            Assert.Equal(new[] { ValidationMessages.POSTAL_CODE_ERROR }, check(vm => vm.PostalCode = "7500"));
        }

        [Fact]
        public void Shared_rules_no_validator_uses_compare_exactly_and_check_card_number_and_cvv_by_card_type()
        {
            var confirm = new InlineValidator<AccountInformationStepTwoViewModel>();
            // A fixed compare value and field name, outside any app validator.
            confirm.RuleFor(vm => vm.ConfirmPassword).ConfirmMatch("energy2024", "Password");
            var step = new AccountInformationStepTwoViewModel(null, null, null, null, null);
            // A null confirmation gives the generic missing and match messages, each formatted
            // with the field name.
            Assert.Equal(new[] { string.Format(ValidationMessages.GENERICMISSINGMESSAGE, "Password"), string.Format(ValidationMessages.GENERICMATCHESSAGE, "Password") }, Messages(confirm, step));
            step.ConfirmPassword = "ENERGY2024";
            // The comparison is exact: a case difference still fails, unlike the validators above
            // that ignore case.
            Assert.Equal(new[] { string.Format(ValidationMessages.GENERICMATCHESSAGE, "Password") }, Messages(confirm, step));
            step.ConfirmPassword = "energy2024";
            Assert.Empty(Messages(confirm, step));

            var number = new InlineValidator<CardPaymentMethodViewModel>();
            // The rule applies to the whole view model and reads its card number; an unset number
            // reports missing, then invalid.
            number.RuleFor(vm => vm).CreditCardValidation();
            var card = Unconstructed<CardPaymentMethodViewModel>();
            Assert.Equal(new[] { ValidationMessages.CARDNUMBERMISSING, ValidationMessages.INVALIDCARD }, Messages(number, card));
            card.CreditCardNumber = "378282246310005";
            // This 15-digit number passes; dropping its last digit is refused.
            Assert.Empty(Messages(number, card));
            card.CreditCardNumber = "37828224631000";
            Assert.Equal(new[] { ValidationMessages.INVALIDCARD }, Messages(number, card));

            // ValidateCVV decides by the card number: this 15-digit number takes 4 digits and
            // refuses 3.
            Assert.True("378282246310005".ValidateCVV("1234"));
            Assert.False("378282246310005".ValidateCVV("123"));
            // The 16-digit number takes 3 digits and refuses 4.
            Assert.True("4111111111111111".ValidateCVV("123"));
            Assert.False("4111111111111111".ValidateCVV("1234"));
            // The same prefix one digit short refuses a 3-digit CVV, so the prefix alone does not
            // decide.
            Assert.False("411111111111111".ValidateCVV("123"));
        }
    }
}
