/*
 * Validates edited login preferences: a security question must be chosen, and the answer goes
 * through a shared rule that also reads its confirmation.
 */
using FluentValidation;
using static DRALEVIA.Mobile.Common.Constants;

namespace DRALEVIA.Mobile.ViewModels.Validators
{
    /// <summary>
    /// Edit login preferences validator.
    /// </summary>
    public class EditLoginPreferencesValidator : AbstractValidator<EditLoginPreferencesViewModel>
    {
        public EditLoginPreferencesValidator()
        {
            // NotEmpty rejects null as well as the type's empty or default value.
            RuleFor(viewModel => viewModel.SelectedSecurityQuestion)
                .NotEmpty().WithMessage(ValidationMessages.SECURITYQUESTIONMISSING);

            RuleFor(viewModel => viewModel.SecurityQuestionAnswer)
                .ConfirmSecurityAnswerValidation(viewModel => viewModel.ConfirmSecurityQuestionAnswer);
        }
    }
}
