/*
 * Checks the second account-information step: user name and password go through shared rule
 * extensions, the confirmation password must equal the password, and the alternative email pair is
 * checked only when the current email address is not used. A security question must be selected
 * and its answer filled in.
 */
using FluentValidation;
using static DRALEVIA.Mobile.Common.Constants;

namespace DRALEVIA.Mobile.ViewModels.Validators
{
    /// <summary>
    /// Account information step two validator class.
    /// </summary>
    public class AccountInformationStepTwoValidator : AbstractValidator<AccountInformationStepTwoViewModel>
    {
        public AccountInformationStepTwoValidator()
        {
            RuleFor(a => a.UserName)
                .UsernameValidation();

            RuleFor(a => a.Password)
                .PasswordValidation();

            RuleFor(a => a.ConfirmPassword)
                .Equal(c => c.Password)
                .WithMessage(ValidationMessages.MISMATCHPASSWORD);

            RuleFor(a => a.AlterNativeEmailAddress)
                .EmailValidation()
                .When(c => !c.IsCurrentEmailAddress);

            // NotNull rejects only null, so an empty confirmation passes here and fails the Equal
            // rule below only if it differs from the alternative address.
            RuleFor(a => a.AlterNativeConfirmEmailAddress)
                .NotNull().WithMessage(ValidationMessages.CONFIRMEMAILEMPTY)
                .When(c => !c.IsCurrentEmailAddress);

            RuleFor(a => a.AlterNativeConfirmEmailAddress)
                .Equal(c => c.AlterNativeEmailAddress).WithMessage(ValidationMessages.CONFIRMEMAILADDRESSMATCHREQUIRED)
                .When(c => !c.IsCurrentEmailAddress);

            RuleFor(a => a.SelectedSecurityQuestion)
                .NotNull().WithMessage("Select Security Question");

            // NotEmpty also rejects empty and whitespace-only answers.
            RuleFor(a => a.SecurityAnswer)
                .NotEmpty().WithMessage("Enter the security Answer");
        }
    }
}
