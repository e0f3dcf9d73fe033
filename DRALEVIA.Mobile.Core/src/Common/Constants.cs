/*
 * Holds the values the rest of the app reads and never reassigns: the store name, an email
 * pattern, pick lists, web page addresses and the texts of alerts and validation messages. Most of
 * them are const or static readonly. CustomerSupportWebURL is the exception: it reads the
 * configured setting each time it is asked for. The nested classes group the texts by use. In
 * ValidationMessages, some entries are keys into screen content rather than texts shown to the
 * user.
 */
using DRALEVIA.Mobile.Models;

namespace DRALEVIA.Mobile.Common
{
    /// <summary>
    /// App-wide fixed values: store and pattern names, pick lists, web page addresses and the
    /// texts that validators and alerts show.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Service id under which the local accounts are stored.
        /// </summary>
        public const string APPLICATION_NAME = "DRALEVIA";

        public const string REGEX_EMAIL = @"^[^@\s]+@[^@\s]+\.[^@\s]+$";

        /// <summary>
        /// The calendar month numbers in order, so entry i holds month i + 1.
        /// </summary>
        public static readonly int[] MONTHS = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };

        /// <summary>
        /// Card brand names shown in this order in the pick list.
        /// </summary>
        public static readonly string[] CARD_TYPES = { "Visa", "MasterCard", "American Express", "Discover" };

        /// <summary>
        /// Names of BankAccountInformation.BankAcountTypeEnum members, parsed back into it on save.
        /// </summary>
        public static readonly string[] BANK_ACCOUNT_TYPES = { "Checking", "Savings" };

        /// <summary>
        /// These five pages all share one host, so moving the site means editing each string.
        /// </summary>
        public const string AutoPayTermAndConditionWebUrl = "https://www.test.energyco.example/help-center/mobile-autopay-terms-conditions.aspx";
        public const string LegalUrl = "https://www.test.energyco.example/legal";
        public const string EditCommunicationPrefWebURL = "https://www.test.energyco.example/my-account/communication-preferences";
        public const string PlanAndProductWebURL = "https://www.test.energyco.example/my-account/plan-and-products";
        public const string AddOrChangeServiceWebURL = "https://www.test.energyco.example/my-account/change-service";

        /// <summary>
        /// The FAQ page comes from the app configuration (AppConfiguration.CustomerSupportWebUrl).
        /// </summary>
        public static string CustomerSupportWebURL => Settings.CustomerSupportWebUrl;

        /// <summary>
        /// Titles passed to alert dialogs. The message body comes from elsewhere.
        /// </summary>
        public static class AlertDialogTitles
        {
            public const string UpdateFailed = "Update failed";
            public const string ValidationFailed = "Validation failed";
            public const string Warning = "Warning";
        }

        /// <summary>
        /// Full sentences shown when a server update or verification call fails.
        /// </summary>
        public static class ErrorMessages
        {
            public const string LoginPreferencesUpdateFailure = "We were unable to update your login preferences. Please try again.";
            public const string UpdateVerificationFailureMessage = "We were unable to verify your update. Please try again.";
        }

        /// <summary>
        /// Holds only the nickname digit limit documented on its member.
        /// </summary>
        public static class VALIDATION_TXUCREDITCARD
        {
            /// <summary>
            /// A nickname may hold at most four digits, so a card number cannot serve as one.
            /// </summary>
            public const int NUMBER_OF_NUMERIC_ALLOWED_IN_NICKNAME = 4;
        }

        /// <summary>
        /// User-facing texts for field checks, grouped by form: sign-up, account lookup, email and
        /// phone, security questions, address, card and bank account.
        /// </summary>
        public static class ValidationMessages
        {
            public const string ACCOUNTNUMBERMISSING = "Please enter your account number.";
            public const string ACCOUNTNUMBERINVALID = "Please enter a valid account number.";
            public const string ADDRESSNOTCHECKED = "Please select your service address.";
            public const string SECURITYANSWERMISSING = "Please answer the security question.";

            /// <summary>
            /// Sign-up and login texts. MISMATCHPASSWORD has no closing full stop, unlike most
            /// texts here.
            /// </summary>
            public const string USERNAMEMISSING = "Please enter a username.";
            public const string INVALIDUSERNAME = "Please enter a valid username.";
            public const string PASSWORDMISSING = "Please enter a password.";
            public const string INVALIDPASSWORD = "Please enter a valid password.";
            public const string MISMATCHPASSWORD = "The passwords you entered do not match";
            public const string EMAILADDRESSREQUIRED = "Email required";
            public const string INVALIDEMAILADDRESSFORMAT = "Invalid email format";
            public const string CONFIRMEMAILEMPTY = "Confirm Email required";
            public const string CONFIRMEMAILADDRESSMATCHREQUIRED = "Email and Confirm Email don't match";

            // EditCustomerInformationViewModel looks these up as keys in its screen content.
            public const string EC_EMAILADDRESSREQUIRED = "ErrorEmailAddressRequired";
            public const string EC_INVALIDEMAILADDRESSFORMAT = "ErrorInvalidEmailAddressFormat";
            public const string EC_CONFIRMEMAILADDRESSMATCHREQUIRED = "ErrorConfirmEmailAddressMatch";
            /// <summary>
            /// Like the three EC_ entries above, these two values are content keys, not display
            /// text, even though their names have no EC_ prefix.
            /// </summary>
            public const string PRIMARYPHONENUMBERMISSING = "ErrorPrimaryPhoneNumberRequired";
            public const string PRIMARYPHONENUMBERINVALID = "ErrorInvalidPrimaryPhoneNumber";

            /// <summary>
            /// Texts for choosing a security question and answering it twice.
            /// </summary>
            public const string SECURITYQUESTIONMISSING = "Please select a security question.";
            public const string SECURITYQUESTIONANSWERREQUIRED = "Please enter a security answer.";
            public const string CONFIRMSECURITYANSWERMATCHREQUIRED = "The security answers you entered do not match.";

            /// <summary>
            /// Address form texts. The POSTAL_CODE pair and the card form's ZIPCODE pair have equal
            /// wording but are separate constants, so changing one leaves the other as it is.
            /// </summary>
            public const string STREET_NUMBER_REQUIRED = "Please enter a street number.";
            public const string STREET_NAME_REQUIRED = "Please enter a street name.";
            public const string POBOX_REQUIRED = "Please enter a PO Box number.";
            public const string CITY_REQUIRED = "Please enter a city.";
            public const string STATE_REQUIRED = "Please enter a state.";
            public const string STATE_ERROR = "Please enter a valid state.";
            public const string POSTAL_CODE_REQUIRED = "Please enter a ZIP code.";
            public const string POSTAL_CODE_ERROR = "Please enter a valid ZIP code.";

            /// <summary>
            /// Texts for the card form; the card's ZIP texts follow in ZIPCODEMISSING and
            /// ZIPCODEINVALID.
            /// </summary>
            public const string NICKNAMESHORT = "The nickname must be at least 4 characters long.";
            public const string INVALIDNICKNAME = "Please enter a valid nickname.";
            public const string HOLDERNAMEMISSING = "Please enter the name on the account.";
            public const string CARDNUMBERMISSING = "Please enter a card number.";
            public const string INVALIDCARD = "Please enter a valid card number.";
            public const string INVALIDCARDHOLDERNAME = "Please enter a valid card holder name.";
            public const string CARDEXPMONTHYEAR = "Please select the expiration month and year.";
            public const string CARDEXPINVALID = "The expiration date has passed.";
            public const string CVVEMISSING = "Please enter the security code.";
            public const string CVVINVALID = "Please enter a valid security code.";
            public const string ZIPCODEMISSING = "Please enter a ZIP code.";
            public const string ZIPCODEINVALID = "Please enter a valid ZIP code.";

            /// <summary>
            /// Bank account form texts. CONFIRMBANKACCOUNTNUMBER covers the re-typed account number
            /// not matching the first entry.
            /// </summary>
            public const string BANKACCTYPEREQUIRED = "Please select a bank account type.";
            public const string BANKACCOUNTHOLDERNAME = "Please enter the account holder name.";
            public const string INVALIDBANKACCOUNTHOLDERNAME = "Please enter a valid account holder name.";
            public const string ROUTINGNUMBERREQUIRED = "Please enter a valid routing number.";
            public const string BANKACCOUNTNUMBERREQUIRED = "Please enter a valid bank account number.";
            public const string CONFIRMBANKACCOUNTNUMBER = "The bank account numbers you entered do not match.";

            /// <summary>{0} is the field name.</summary>
            public const string GENERICMISSINGMESSAGE = "{0} is required.";
            /// <summary>{0} is the field name.</summary>
            public const string GENERICMATCHESSAGE = "{0} does not match.";
            /// <summary>
            /// A fallback with no placeholder, so it takes no format arguments.
            /// </summary>
            public const string GENERICVALIDATIONMESSAGE = "Please check the information you entered.";
        }
    }
}
