/*
 * Defines the FluentValidation rules for a card payment method: nickname, card number, holder
 * name, expiry, CVV and ZIP. The card-number and expiry checks run as whole-model rules that call
 * ValidationExtensions helpers, each paired with a separate NotEmpty rule.
 */
using FluentValidation;
using static DRALEVIA.Mobile.Common.Constants;
using DRALEVIA.Mobile.Core.Models;

namespace DRALEVIA.Mobile.ViewModels
{
    public class CardPaymentMethodValidator : AbstractValidator<CardPaymentMethodViewModel>
    {
        public CardPaymentMethodValidator()
        {
            RuleFor(card => card.Nickname).NicknameValidation();
            RuleFor(card => card.CreditCardNumber).Cascade(CascadeMode.Stop).NotEmpty().WithMessage(ValidationMessages.CARDNUMBERMISSING);
            // CascadeMode.Stop only halts the chain it is set on. This separate rule still calls
            // ValidateCreditCard when the number is empty, so its message can appear alongside
            // CARDNUMBERMISSING.
            RuleFor(card => card).Must(card => ValidationExtensions.ValidateCreditCard(card.CreditCardNumber)).WithMessage(ValidationMessages.INVALIDCARD);
            RuleFor(card => card.HolderName).HolderNameValidation().WithMessage(ValidationMessages.INVALIDCARDHOLDERNAME);
            RuleFor(card => card.ExpirationDate).Cascade(CascadeMode.Stop).NotEmpty().WithMessage(ValidationMessages.CARDEXPMONTHYEAR);
            // This works like the card number: the whole-model expiry check runs regardless of
            // whether the NotEmpty rule above failed.
            RuleFor(card => card).Must(card => ValidationExtensions.ValidateMonthYearPeriod(card.ExpirationDate)).WithMessage(ValidationMessages.CARDEXPINVALID);
            RuleFor(card => card.CvvNumber).Cascade(CascadeMode.Stop).NotEmpty().WithMessage(ValidationMessages.CVVEMISSING);
            RuleFor(card => card.CvvNumber).CvvValidation().WithMessage(ValidationMessages.CVVINVALID);
            RuleFor(card => card.Zipcode).NotEmpty().WithMessage(ValidationMessages.ZIPCODEMISSING);
            RuleFor(card => card.Zipcode).ZipCodeValidation().WithMessage(ValidationMessages.ZIPCODEINVALID);
        }
    }
}
