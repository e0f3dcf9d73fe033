/*
 * Validates an edited payment method. The nickname is checked for every payment type. The holder
 * name and routing number rules apply only to bank accounts, and the holder name and expiration
 * date rules only to credit cards, each chosen by PaymentMethod.PaymentType.
 */
using DRALEVIA.Services.Client.Models;
using FluentValidation;
using static DRALEVIA.Mobile.Common.Constants;

namespace DRALEVIA.Mobile.ViewModels.Validators
{
    /// <summary>
    /// Edit payment method validator.
    /// </summary>
    public class EditPaymentMethodValidator : AbstractValidator<EditPaymentMethodViewModel>
    {
        public EditPaymentMethodValidator()
        {
			RuleFor(bank => bank.PaymentMethod.Nickname).NicknameValidation();

			// This rule and the next are separate, so a bank holder name can fail for being empty
			// and for its format, with a message for each.
			RuleFor(bank => bank.PaymentMethod.HoldersName)
				.NotEmpty().WithMessage(ValidationMessages.BANKACCOUNTHOLDERNAME)
				.When(b => b.PaymentMethod.PaymentType == PaymentMethodInformation.PaymentTypeEnum.BankAccount);

			RuleFor(bank => bank.PaymentMethod.HoldersName).HolderNameValidation()
									.WithMessage(ValidationMessages.INVALIDBANKACCOUNTHOLDERNAME)
									.When(b => b.PaymentMethod.PaymentType == PaymentMethodInformation.PaymentTypeEnum.BankAccount);

		    RuleFor(bank => bank.PaymentMethod.RoutingNumber).RoutingNumberValidation()
					.When (b => b.PaymentMethod.PaymentType == PaymentMethodInformation.PaymentTypeEnum.BankAccount);
						
            // The same shared holder name rule is used as for banks, but with a card-specific
            // message.
            RuleFor(card => card.PaymentMethod.HoldersName).HolderNameValidation()
                                                        .WithMessage(ValidationMessages.INVALIDCARDHOLDERNAME)
                                                        .When(c => c.PaymentMethod.PaymentType == PaymentMethodInformation.PaymentTypeEnum.CreditCard);
            
            RuleFor(card => card.ExpirationDate)
							.Cascade(CascadeMode.Stop)
							.NotEmpty().WithMessage(ValidationMessages.CARDEXPMONTHYEAR)
							.When(c => c.PaymentMethod.PaymentType == PaymentMethodInformation.PaymentTypeEnum.CreditCard);
            
            // This rule is separate from the NotEmpty rule above, so the Stop cascade there does
            // not keep this period check from running when the expiration date is empty.
            RuleFor(card => card).Must(card => card.ExpirationDate.ValidateMonthYearPeriod())
                          .WithMessage(ValidationMessages.CARDEXPINVALID)
                          .When(c => c.PaymentMethod.PaymentType == PaymentMethodInformation.PaymentTypeEnum.CreditCard);
            
        }
    }
}
