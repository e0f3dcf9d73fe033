using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Text.RegularExpressions;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.Models;

namespace DRALEVIA.Mobile.Core.Common
{
    public static class Validator
    {
        /// <summary>
        /// The REGE x_ phon e_ number
        /// </summary>
        private static readonly string REGEX_PHONE_NUMBER = @"^((\(\d{3}\) ?)|(\d{3}-))?\d{3}-\d{4}$";

        /// <summary>
        /// The REGE x_ postal code
        /// </summary>
        private static readonly string REGEX_POSTAL_CODE_SHORT = @"^\d{5}$";

        /// <summary>
        /// The REGE x_ c c_ holders name
        /// </summary>
        private static readonly string REGEX_CC_HOLDERS_NAME = @"^[a-z A-Z]{1,25}$";

        /// <summary>
        /// The REGE x_ amount decimal
        /// </summary>
        private static readonly string REGEX_AMOUNT_DECIMAL = @"^\d+(\.\d{0,2})?$";

        /// <summary>
        /// The REGE x_ c c_ nick name
        /// </summary>
        private static readonly string REGEX_CC_NICK_NAME = @"^[a-zA-Z0-9\s]{4,25}$";

        /// <summary>
        /// The REGE x_ routing number
        /// </summary>
        private static readonly string REGEX_ROUTING_NUMBER = @"^\d{9}$";

        /// <summary>
        /// The REGE x_ account number
        /// </summary>
        private static readonly string REGEX_ACCOUNT_NUMBER = @"^\d{1,17}$";

        /// <summary>
        /// The REGE x_ visa
        /// </summary>
        private static readonly string REGEX_VISA = @"^4([0-9]{15})$";

        /// <summary>
        /// The REGE x_ debitcard
        /// </summary>
        private static readonly string REGEX_DEBITCARD = @"(^4|^5)[0-9]{15}$";

        /// <summary>
        /// The REGE x_ mastercard
        /// </summary>
        private static readonly string REGEX_MASTERCARD = @"^5[1-5][0-9]{14}$|^2(?:2(?:2[1-9]|[3-9][0-9])|[3-6][0-9][0-9]|7(?:[01][0-9]|20))[0-9]{12}$";

        /// <summary>
        /// Validates the zip code.
        /// </summary>
        /// <param name="zipCode">The zip code.</param>
        /// <returns></returns>
        public static bool ValidateZipCode(string zipCode)
        {
            if (string.IsNullOrEmpty(zipCode))
            {
                return false;
            }

            return Regex.IsMatch(zipCode, REGEX_POSTAL_CODE_SHORT);
        }

        /// <summary>
        /// Validates the phone number.
        /// </summary>
        /// <param name="phoneNumber">The phone number.</param>
        /// <returns></returns>
        public static bool ValidatePhoneNumber(string phoneNumber)
        {
            return phoneNumber.HasValue() && Regex.IsMatch(phoneNumber, REGEX_PHONE_NUMBER);
        }

        /// <summary>
        /// Validates the name of the card holder.
        /// </summary>
        /// <param name="holderName">Name of the holder.</param>
        /// <returns></returns>
        public static bool ValidateHolderName(string holderName)
        {
            if (string.IsNullOrEmpty(holderName))
            {
                return false;
            }

            return Regex.IsMatch(holderName, REGEX_CC_HOLDERS_NAME);
        }

        /// <summary>
        /// Validates the required.
        /// </summary>
        /// <param name="value">The input.</param>
        /// <returns></returns>
        public static bool ValidateRequired(string value)
        {
            return value.HasValue();
        }

        /// <summary>
        /// Validates the amount.
        /// </summary>
        /// <param name="amountToPay">The amount to pay.</param>
        /// <returns></returns>
        public static bool ValidateAmount(string amountToPay)
        {
            // A failed parse leaves the value at zero, so any unparsable text fails the
            // greater-than-zero check. A null input throws on Replace.
            string textToValidate = amountToPay.Replace("$", "").Trim();
            decimal decimalValue;
            decimal.TryParse(textToValidate, out decimalValue);

            Regex rxDecimal = new Regex(REGEX_AMOUNT_DECIMAL);
            // The regex checks the parsed decimal's string form, not the raw text, and allows at
            // most two decimal places. For example, "$12.50" passes, while "12.505" and "0" fail.
            return decimal.Compare(decimalValue, decimal.Zero) > 0 && rxDecimal.IsMatch(decimalValue.ToString());
        }

        /// <summary>
        /// Validates the name of the nick.
        /// </summary>
        /// <param name="nickName">Name of the nick.</param>
        /// <returns></returns>
        public static bool ValidateNickName(string nickName)
        {
            if (string.IsNullOrEmpty(nickName))
            {
                return false;
            }

            if (Regex.IsMatch(nickName, REGEX_CC_NICK_NAME))
            {
                // The nickname may contain at most four digits, probably so a card number cannot
                // be used as a nickname. For example, "Card 1234" passes and "Card 12345" fails.
                return nickName.Trim().Count(numcount => char.IsNumber(numcount)) <= Constants.VALIDATION_TXUCREDITCARD.NUMBER_OF_NUMERIC_ALLOWED_IN_NICKNAME;
            }

            return false;
        }

        /// <summary>
        /// Validates the routing number.
        /// </summary>
        /// <param name="routingNumber">The routing number.</param>
        /// <returns></returns>
        public static bool ValidateRoutingNumber(string routingNumber)
        {
            return !string.IsNullOrEmpty(routingNumber) && Regex.IsMatch(routingNumber.Trim(), REGEX_ROUTING_NUMBER);
        }

        /// <summary>
        /// Validates the bank account number.
        /// </summary>
        /// <param name="bankAccountNumber">The bank account number.</param>
        /// <returns></returns>
        public static bool ValidateBankAccountNumber(string bankAccountNumber)
        {
            return !string.IsNullOrEmpty(bankAccountNumber) && Regex.IsMatch(bankAccountNumber.Trim(), REGEX_ACCOUNT_NUMBER);
        }

        /// <summary>
        /// Validates the credit card.
        /// </summary>
        /// <param name="creditCardNumber">The credit card number.</param>
        /// <param name="creditCardType">Type of the credit card.</param>
        /// <returns></returns>
        public static bool ValidateCreditCard(string creditCardNumber, string creditCardType)
        {
            Regex rxVisa = null;

            // Unknown card types leave the regex null, so validation returns false. The Luhn check
            // runs only after the pattern matches.
            switch (creditCardType)
            {
                case "Visa":
                    rxVisa = new Regex(REGEX_VISA);
                    break;
                case "Debit":
                    rxVisa = new Regex(REGEX_DEBITCARD);
                    break;
                case "Mastercard":
                    rxVisa = new Regex(REGEX_MASTERCARD);
                    break;
            }
            // The Visa and Debit patterns require 16 digits. Mastercard accepts 51 to 55 prefixes
            // and the 2221 to 2720 range.
            return (rxVisa != null && !string.IsNullOrEmpty(creditCardNumber) && rxVisa.IsMatch(creditCardNumber) ? (creditCardNumber.Luhn()) : false);
        }

        /// <summary>
        /// Emails and confirm email match.
        /// </summary>
        /// <param name="email">The email.</param>
        /// <param name="confirmEmail">The confirm email.</param>
        /// <returns></returns>
        public static bool EmailAndConfirmEmailMatch(string email, string confirmEmail)
        {
            return email == confirmEmail;
        }

        /// <summary>
        /// Validates the email format.
        /// </summary>
        /// <param name="emailAddress">The email address.</param>
        /// <returns></returns>
        public static bool ValidateEmailFormat(string emailAddress)
        {
            try
            {
                if (!string.IsNullOrEmpty(emailAddress))
                {
                    // Construction throws FormatException for malformed addresses, and that
                    // exception is the validation.
                    var addr = new MailAddress(emailAddress);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Validates the specified validator.
        /// </summary>
        /// <param name="validator">The validator.</param>
        /// <param name="input">The input.</param>
        /// <param name="isRequired">if set to <c>true</c> [is required].</param>
        /// <param name="invalidMessage">The invalid message.</param>
        /// <returns></returns>
        private static string Validate(Func<string, bool> validator, string input, bool isRequired, string requiredMessage, string invalidMessage)
        {
            // Check for empty input
            if (isRequired && string.IsNullOrEmpty(input))
            {
                return requiredMessage;
            }

            // Validate input
            if (!validator(input))
            {
                return invalidMessage;
            }

            return string.Empty;
        }

        /// <summary>
        /// Validates the specified validators.
        /// </summary>
        /// <param name="validators">The validators.</param>
        /// <returns></returns>
        public static List<string> Validate(List<ValidationObject> validators)
        {
            var failures = new List<string>();
            foreach (ValidationObject validator in validators)
            {
                // Check for empty input
                if (validator.IsRequired && string.IsNullOrEmpty(validator.Input))
                {
                    failures.Add(validator.RequiredMessage);
                    continue;
                }

                // Validate input
                if (validator.Validate != null && !validator.Validate(validator.Input))
                {
                    failures.Add(validator.InvalidMessage);
                }

                // Run Custom validation
                if (validator.IsRequired && validator.CustomValidate != null && !validator.CustomValidate(validator.Input, validator.SecondInput))
                {
                    failures.Add(validator.InvalidMessage);
                }
                else if (validator.CustomValidate != null && !validator.CustomValidate(validator.Input, validator.SecondInput))
                {
                    failures.Add(validator.InvalidMessage);
                }
            }

            return failures;
        }
    }
}
