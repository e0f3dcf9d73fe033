/*
 * Builds FluentValidation rule chains that pair a presence check with a format or match check,
 * each step mostly carrying its own message, and supplies standalone helpers for card numbers, CVV
 * length, expiry periods and flattening a ValidationResult into messages. Rule extensions return
 * the builder, so callers can keep chaining further options. Several Must lambdas repeat the null
 * check so Regex.IsMatch is never handed null if the format step runs after the presence step has
 * failed.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using FluentValidation;
using DRALEVIA.Mobile.Common;
using static DRALEVIA.Mobile.Common.Constants;
using DRALEVIA.Mobile.Core.Common;
using DRALEVIA.Mobile.Core.Models;
using FluentValidation.Results;
using System.Collections.Generic;

namespace DRALEVIA.Mobile.ViewModels
{
    public static class ValidationExtensions
    {
        /// <summary>
        /// Accepts exactly 15 or 16 ASCII digits with nothing else, so a number typed with spaces
        /// or dashes fails.
        /// </summary>
        private static readonly string REGEX_CARD = "^[0-9]{15,16}$";
        /// <summary>
        /// Fifteen digits in total, starting with 34 or 37.
        /// </summary>
        private static readonly string AMEX_CARD = "^3[47][0-9]{13}$";

        public static IRuleBuilderOptions<T, string> EmailValidation<T>(this IRuleBuilder<T, string> rule)
        {
            return rule.NotEmpty().WithMessage(ValidationMessages.EMAILADDRESSREQUIRED).Must(addr => Validator.ValidateEmailFormat(addr)).WithMessage(ValidationMessages.INVALIDEMAILADDRESSFORMAT);
        }

        public static IRuleBuilderOptions<T, string> UsernameValidation<T>(this IRuleBuilder<T, string> rule)
        {
            return rule.Must(n => !string.IsNullOrEmpty(n)).WithMessage(ValidationMessages.USERNAMEMISSING).Matches(RegularExpressions.USERNAME).WithMessage(ValidationMessages.INVALIDUSERNAME);
        }

        public static IRuleBuilderOptions<T, string> PasswordValidation<T>(this IRuleBuilder<T, string> rule)
        {
            return rule.Must(n => !string.IsNullOrEmpty(n)).WithMessage(ValidationMessages.PASSWORDMISSING).Matches(RegularExpressions.PASSWORD).WithMessage(ValidationMessages.INVALIDPASSWORD);
        }

        public static IRuleBuilderOptions<T, string> AccountNumberValidation<T>(this IRuleBuilder<T, string> rule)
        {
            return rule.NotEmpty().WithMessage(ValidationMessages.ACCOUNTNUMBERMISSING).Matches(RegularExpressions.ACCOUNTNUMBERREGEX).WithMessage(ValidationMessages.ACCOUNTNUMBERINVALID);
        }

        public static IRuleBuilderOptions<T, string> PhoneNumberValidation<T>(this IRuleBuilder<T, string> rule)
        {
            return rule.NotEmpty().WithMessage(ValidationMessages.PRIMARYPHONENUMBERMISSING).Must(z => !string.IsNullOrEmpty(z) && Regex.IsMatch(z, RegularExpressions.PHONENUMBERREGEX)).WithMessage(ValidationMessages.PRIMARYPHONENUMBERINVALID);
        }

        public static IRuleBuilderOptions<T, string> ZipCodeValidation<T>(this IRuleBuilder<T, string> rule)
        {
            return rule.NotEmpty().WithMessage(ValidationMessages.ZIPCODEMISSING).Must(z => !string.IsNullOrEmpty(z) && Regex.IsMatch(z, RegularExpressions.ZIPCODEREGEX)).WithMessage(ValidationMessages.ZIPCODEINVALID);
        }

        public static IRuleBuilderOptions<T, string> CvvValidation<T>(this IRuleBuilder<T, string> rule)
        {
            return rule.NotEmpty().WithMessage(ValidationMessages.CVVEMISSING).Must(z => !string.IsNullOrEmpty(z) && Regex.IsMatch(z, RegularExpressions.CVV_NUMBER_REGEX)).WithMessage(ValidationMessages.CVVINVALID);
        }

        public static IRuleBuilderOptions<T, string> HolderNameValidation<T>(this IRuleBuilder<T, string> rule)
        {
            // The format step has no WithMessage, so its failure carries FluentValidation's
            // default message; the name is trimmed first, so leading or trailing spaces do not
            // fail the pattern.
            return rule.Must(n => !string.IsNullOrEmpty(n)).WithMessage(ValidationMessages.HOLDERNAMEMISSING).Must(r => !string.IsNullOrEmpty(r) && Regex.IsMatch(r.Trim(), RegularExpressions.CC_HOLDERS_NAME));
        }

        public static IRuleBuilderOptions<T, string> NicknameValidation<T>(this IRuleBuilder<T, string> rule)
        {
            // Nickname is optional: null or empty passes both steps. Otherwise it needs at least 4
            // characters, must match the pattern, and may hold at most the configured count of
            // numeric characters; char.IsNumber counts any Unicode numeric character, not only 0
            // to 9.
            return rule.Must(nick => string.IsNullOrEmpty(nick) || nick.Length >= 4).WithMessage(ValidationMessages.NICKNAMESHORT).Must(nick => string.IsNullOrEmpty(nick) || (Regex.IsMatch(nick, RegularExpressions.CC_NICK_NAME) && nick.Count(numcount => char.IsNumber(numcount)) <= VALIDATION_TXUCREDITCARD.NUMBER_OF_NUMERIC_ALLOWED_IN_NICKNAME)).WithMessage(ValidationMessages.INVALIDNICKNAME);
        }

        public static IRuleBuilderOptions<T, string> RoutingNumberValidation<T>(this IRuleBuilder<T, string> rule) {
            // Missing and malformed values report the same message.
            return rule.Must(n => !string.IsNullOrEmpty(n)).WithMessage(ValidationMessages.ROUTINGNUMBERREQUIRED).Must(r => !string.IsNullOrEmpty(r) && Regex.IsMatch(r, RegularExpressions.ROUTING_NUMBER)).WithMessage(ValidationMessages.ROUTINGNUMBERREQUIRED);
        }
        public static IRuleBuilderOptions<T, string> BankAccountNumberValidation<T>(this IRuleBuilder<T, string> rule) {
            // Same single message for both failures; the value is trimmed before matching, like
            // the holder name.
            return rule.Must(n => !string.IsNullOrEmpty(n)).WithMessage(ValidationMessages.BANKACCOUNTNUMBERREQUIRED).Must(r => !string.IsNullOrEmpty(r) && Regex.IsMatch(r.Trim(), RegularExpressions.ACCOUNT_NUMBER)).WithMessage(ValidationMessages.BANKACCOUNTNUMBERREQUIRED);
        }

        public static IRuleBuilderOptions<T, CardPaymentMethodViewModel> CreditCardValidation<T>(this IRuleBuilder<T, CardPaymentMethodViewModel> rule)
        {
            // Works on the whole card view model and reads only CreditCardNumber; the second step
            // adds the digit-pattern and Luhn checks from ValidateCreditCard.
            return rule.Must((card) => !string.IsNullOrEmpty(card.CreditCardNumber)).WithMessage(ValidationMessages.CARDNUMBERMISSING).Must((card) => ValidationExtensions.ValidateCreditCard(card.CreditCardNumber)).WithMessage(ValidationMessages.INVALIDCARD);
        }

        public static IRuleBuilderOptions<T, string> ConfirmSecurityAnswerValidation<T>(this IRuleBuilder<T, string> rule, Func<T, string> confirmSecurityAnswer)
        {
            // The answer is compared, ignoring case, with the value the selector pulls from the
            // same object being validated, so "Blue" and "blue" count as a match.
            return rule.NotEmpty().WithMessage(ValidationMessages.SECURITYQUESTIONANSWERREQUIRED).Must((T target, string answer) => string.Equals(answer, confirmSecurityAnswer(target), StringComparison.OrdinalIgnoreCase)).WithMessage(ValidationMessages.CONFIRMSECURITYANSWERMATCHREQUIRED);
        }

        public static IRuleBuilderOptions<T, string> EmailAddressConfirmValidation<T>(this IRuleBuilder<T, string> rule, Func<T, string> confirmAddressSelector)
        {
            // Three ordered steps: presence, format through Validator.ValidateEmailFormat, then a
            // case-insensitive comparison with the confirmation field read from the same target.
            return rule.NotEmpty().WithMessage(ValidationMessages.EC_EMAILADDRESSREQUIRED).Must(addr => Validator.ValidateEmailFormat(addr)).WithMessage(ValidationMessages.EC_INVALIDEMAILADDRESSFORMAT).Must((target, addr) => addr.Equals(confirmAddressSelector(target), StringComparison.OrdinalIgnoreCase)).WithMessage(ValidationMessages.EC_CONFIRMEMAILADDRESSMATCHREQUIRED);
        }

        public static IRuleBuilderOptions<T, string> ConfirmMatch<T>(this IRuleBuilder<T, string> rule, string originalText, string fieldName)
        {
            // originalText is captured when the rule is built, not read at validation time, and
            // the comparison is exact and case-sensitive; fieldName is substituted into both
            // message templates.
            return rule.Must(n => !string.IsNullOrEmpty(n)).WithMessage(string.Format(ValidationMessages.GENERICMISSINGMESSAGE, fieldName)).Must((n) => n == originalText).WithMessage(string.Format(ValidationMessages.GENERICMATCHESSAGE, fieldName));
        }

        public static bool ValidateCreditCard(this string creditCardNumber)
        {
            var regexForCreditCard = new Regex(REGEX_CARD);

            // Succeeds only when the string is 15 or 16 digits and the Luhn extension also accepts
            // it.
            if (regexForCreditCard != null && !string.IsNullOrEmpty(creditCardNumber) && regexForCreditCard.IsMatch(creditCardNumber) && creditCardNumber.Luhn())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Any 15- or 16-digit string yields "Credit" whatever its leading digits; no Luhn check is
        /// made, and anything else yields an empty string.
        /// </summary>
        public static string GetSelectedCardType(this string creditCardNumber)
        {
            if (!string.IsNullOrEmpty(creditCardNumber))
            {
                var regexForCreditCard = new Regex(REGEX_CARD);

                if (regexForCreditCard.IsMatch(creditCardNumber))
                {
                    return "Credit";
                }
            }
            return string.Empty;
        }

        public static bool ValidateCVV(this string creditCardNumber, string CVV)
        {
            var regexForAmexCard = new Regex(AMEX_CARD);
            var regexForCreditCard = new Regex(REGEX_CARD);

            // && binds tighter than ||: an Amex-shaped number needs a 4-character CVV, while any
            // 16-digit number needs 3, so a 15-digit number not starting 34 or 37 always fails.
            // Only the CVV length is checked, not its characters, and Regex.IsMatch throws
            // ArgumentNullException if creditCardNumber is null.
            if (regexForAmexCard.IsMatch(creditCardNumber) && CVV.Length == 4 || regexForCreditCard.IsMatch(creditCardNumber) && creditCardNumber.Length == 16 && CVV.Length == 3)
            {
                return true;
            }
            return false;
        }

        public static bool ValidateExpiryDate(int month, int year)
        {
            // Zero in either part means "not chosen" and returns false; a month outside 1 to 12
            // makes the DateTime constructor throw ArgumentOutOfRangeException instead.
            if (month != 0 && year != 0)
            {
                // Moves to the first of the next month and steps back one day to reach the last
                // day of the expiry month, so month 4 gives April 30. A card therefore stays valid
                // through its whole expiry month.
                var expiryDate = new DateTime(year, month, 1);
                expiryDate = expiryDate.AddMonths(1);
                expiryDate = expiryDate.AddDays(-1);

                return expiryDate >= DateTime.Today;
            }
            return false;
        }

        public static bool ValidateMonthYearPeriod(this Period period)
        {
            if (period != null)
            {
                // Same last-day-of-month comparison as ValidateExpiryDate; a null period returns
                // false, but a Month of 0 throws here, because it is not screened out.
                var expiryDate = new DateTime(period.Year, period.Month, 1);
                expiryDate = expiryDate.AddMonths(1);
                expiryDate = expiryDate.AddDays(-1);

                return expiryDate >= DateTime.Today;
            }
            return false;
        }

        /// <summary>
        /// A lazy iterator, so nothing runs until the result is enumerated. Individual non-empty
        /// messages take priority over the default.
        /// </summary>
        public static IEnumerable<string> GetValidationErrorMessages(this ValidationResult result, string defaultErrorMessage = null)
        {
            if (result.Errors != null && result.Errors.Any())
            {
                foreach (var e in result.Errors)
                {
                    // Errors with empty messages are skipped; if every error's message is empty,
                    // nothing is yielded and the default is not used either.
                    if (!string.IsNullOrEmpty(e.ErrorMessage))
                    {
                        yield return e.ErrorMessage;
                    }
                }
            }
            //heading override only if have error and no individual error messages
            else if (!result.IsValid && defaultErrorMessage.HasValue())
            {
                // Reached only when the Errors list is null or empty yet the result still reports
                // invalid.
                yield return defaultErrorMessage;
            }
        }
    }
}
