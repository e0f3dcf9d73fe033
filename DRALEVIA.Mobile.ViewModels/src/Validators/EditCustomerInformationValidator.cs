/*
 * Validates edited customer details with the shared email rule, which also reads the confirmation
 * address, and the shared phone number rule on the primary number.
 */
using FluentValidation;

namespace DRALEVIA.Mobile.ViewModels.Validators
{
    /// <summary>
    /// Edit customer information validator.
    /// </summary>
    public class EditCustomerInformationValidator : AbstractValidator<EditCustomerInformationViewModel>
    {
        public EditCustomerInformationValidator()
        {
            RuleFor(viewModel => viewModel.EmailAddress)
                .EmailAddressConfirmValidation(viewModel => viewModel.ConfirmEmailAddress);

            RuleFor(viewModel => viewModel.PrimaryPhoneNumber)
                .PhoneNumberValidation();
        }
    }
}
