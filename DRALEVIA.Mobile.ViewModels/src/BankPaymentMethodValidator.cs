/*
 * Defines the FluentValidation rules for a bank-account payment method. Each RuleFor is checked on
 * its own, so one model can collect several messages. Nickname, holder name, routing and account
 * number checks come from shared extension rules.
 */
using System;
using FluentValidation;
using static DRALEVIA.Mobile.Common.Constants;
using DRALEVIA.Mobile.Core.Models;

namespace DRALEVIA.Mobile.ViewModels
{
    public class BankPaymentMethodValidator : AbstractValidator<BankAccPaymentMethodViewModel>
    {
        public BankPaymentMethodValidator()
        {
            RuleFor(bank => bank.NickName).NicknameValidation();
            // The picker's prompt text counts as no selection, so an empty value and the literal
            // prompt both fail.
            RuleFor(bank => bank.SelectedBankAccountType).Must(bank => !string.IsNullOrEmpty(bank) && bank != "Select Bank Account Type").WithMessage(ValidationMessages.BANKACCTYPEREQUIRED);
            RuleFor(bank => bank.AccountHolderName).NotEmpty().WithMessage(ValidationMessages.BANKACCOUNTHOLDERNAME);
            RuleFor(bank => bank.AccountHolderName).HolderNameValidation().WithMessage(ValidationMessages.INVALIDBANKACCOUNTHOLDERNAME);
            RuleFor(bank => bank.SelectedHit).NotNull().WithMessage(ValidationMessages.ROUTINGNUMBERREQUIRED);
            // The When guard keeps Routing from being read while no routing hit is chosen; the
            // NotNull rule above reports that case.
            When(bank => bank.SelectedHit != null, () => RuleFor(bank => bank.SelectedHit.Routing).RoutingNumberValidation());
            RuleFor(bank => bank.BankAccountNumber).BankAccountNumberValidation();
            RuleFor(bank => bank.ConfirmBankAccountNumber).NotEmpty().WithMessage(ValidationMessages.CONFIRMBANKACCOUNTNUMBER);
            // This rule checks the whole model, so its message is not tied to the confirmation
            // field. An empty confirmation against a filled account number gets this message as
            // well as the one from NotEmpty.
            RuleFor(bank => bank).Must(bank => bank.BankAccountNumber == bank.ConfirmBankAccountNumber).WithMessage(ValidationMessages.CONFIRMBANKACCOUNTNUMBER);
        }
    }
}
