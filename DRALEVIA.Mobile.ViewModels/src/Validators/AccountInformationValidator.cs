/*
 * Validates the account lookup step. When IsInvalidInputText is set, the account number must be
 * present and pass the shared account number rule. When IsValidInputText is set, the checks depend
 * on IsSAPInfoAvailable: with it, at least one shown identity field must be filled and a given
 * date of birth must not be in the future; without it, an address must be selected.
 */
using System;
using FluentValidation;
using static DRALEVIA.Mobile.Common.Constants;
using DRALEVIA.Mobile.Core.Models;

namespace DRALEVIA.Mobile.ViewModels.Validators
{
    /// <summary>
    /// Account information view validator.
    /// </summary>
    public class AccountInformationValidator : AbstractValidator<AccountInformationViewModel>
    {
        public AccountInformationValidator()
        {
            RuleFor(a => a.TxtAccountNumber)
                .NotNull().WithMessage("ContractAccountNumberNull")
                .When(b => b.IsInvalidInputText);

            RuleFor(a => a.TxtAccountNumber).AccountNumberValidation()
                .When(b => b.IsInvalidInputText);

            // Validates the whole model, so the message is not tied to one property;
            // ValidateSecurityQuestion decides the result.
            RuleFor(a => a)
                .Must(c => ValidateSecurityQuestion(c))
                .WithMessage(ValidationMessages.SECURITYANSWERMISSING)
                .When(b => b.IsValidInputText && b.IsSAPInfoAvailable);

            // DateTime.Now is passed as a value, so the upper bound is fixed when the validator is
            // built. Dob equal to DateTime.MinValue is skipped, as is an empty DateOfBirth.
            RuleFor(a => a.Dob)
                .LessThanOrEqualTo(DateTime.Now).WithMessage("Incorrect Date of Birth")
                .When(b => b.IsValidInputText && b.IsSAPInfoAvailable && b.ShowDOB && !string.IsNullOrEmpty(b.DateOfBirth) && !b.Dob.Equals(DateTime.MinValue));

            RuleFor(a => a.SelectedAddressDetail)
                .NotNull().WithMessage(ValidationMessages.ADDRESSNOTCHECKED).When(b => b.IsValidInputText && !b.IsSAPInfoAvailable);
        }

        /// <summary>
        /// Validates the security question.
        /// </summary>
        /// <returns><c>true</c>, if security question was validated, <c>false</c> otherwise.</returns>
        /// <param name="viewModel">View model.</param>
        public bool ValidateSecurityQuestion(AccountInformationViewModel viewModel)
        {
            // Returns true at the first shown field that holds text. For example, ShowSSN with an
            // empty SSNNumber but ShowTaxId with a TaxId still passes. A driver's licence needs
            // both a number and a state, and with nothing shown the result is false.
            if(viewModel.ShowMotherName && !string.IsNullOrEmpty(viewModel.MotherMaidenName))
                return true;
            if(viewModel.ShowDOB && !string.IsNullOrEmpty(viewModel.DateOfBirth))
                return true;
            if(viewModel.ShowSSN && !string.IsNullOrEmpty(viewModel.SSNNumber))
                return true;
            if(viewModel.ShowTaxId && !string.IsNullOrEmpty(viewModel.TaxId))
                return true;
            if(viewModel.ShowDLNumber && !string.IsNullOrEmpty(viewModel.DLNumber) && !string.IsNullOrEmpty(viewModel.SelectedState))
                return true;
            return false;
        }
    }
}
