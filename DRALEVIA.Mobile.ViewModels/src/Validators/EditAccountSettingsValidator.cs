/*
 * Validates the address form for editing account settings: it requires either a street number and
 * name or a post office box number, depending on IsPostOfficeBox, and always requires city, state
 * and postal code. State and postal code stop at their first failure, so an empty value reports
 * only its required message.
 */
using System;
using FluentValidation;
using static DRALEVIA.Mobile.Common.Constants;
using System.Text.RegularExpressions;

namespace DRALEVIA.Mobile.ViewModels.Validators
{
    /// <summary>
    /// Edit account settings validator.
    /// </summary>
    public class EditAccountSettingsValidator : AbstractValidator<EditAccountSettingsViewModel>
    {
        /// <summary>
        /// Unless registers the street rules for when IsPostOfficeBox is false, and Otherwise
        /// registers the box rule for when it is true.
        /// </summary>
        public EditAccountSettingsValidator()
        {
            // Street number and name are required only for a street address; a post office box
            // needs just the box number.
            Unless(e => e.IsPostOfficeBox,RuleAddressesDetailsAreValid).Otherwise(RuleAddressIsAPOBox);

            RuleFor(viewModel => viewModel.City)
                .NotEmpty().WithMessage(ValidationMessages.CITY_REQUIRED);

            // The state is uppercased before matching, so a lowercase entry is checked the same
            // way as an uppercase one.
            RuleFor(viewModel => viewModel.State)
                .Cascade(CascadeMode.Stop)
                .NotEmpty()
                    .WithMessage(ValidationMessages.STATE_REQUIRED)
                .Must(x => !string.IsNullOrEmpty(x) && Regex.IsMatch(x.ToUpperInvariant(), Mobile.Common.RegularExpressions.US_STATE_REGEX))
                    .WithMessage(ValidationMessages.STATE_ERROR);

            // Unlike the state, the postal code is matched exactly as entered.
            RuleFor(viewModel => viewModel.PostalCode)
                .Cascade(CascadeMode.Stop)
                .NotEmpty()
                    .WithMessage(ValidationMessages.POSTAL_CODE_REQUIRED)
                .Must(x => !string.IsNullOrEmpty(x) && Regex.IsMatch(x, Mobile.Common.RegularExpressions.ZIPCODEREGEX))
                    .WithMessage(ValidationMessages.POSTAL_CODE_ERROR);
        }

        private void RuleAddressesDetailsAreValid()
        {
            RuleFor(viewModel => viewModel.StreetNumber)
                .NotEmpty().WithMessage(ValidationMessages.STREET_NUMBER_REQUIRED);

            RuleFor(viewModel => viewModel.StreetName)
                .NotEmpty().WithMessage(ValidationMessages.STREET_NAME_REQUIRED);
        }

        private void RuleAddressIsAPOBox()
        {
            RuleFor(viewModel => viewModel.PostOfficeBoxNumber)
                .NotEmpty().WithMessage(ValidationMessages.POBOX_REQUIRED);
        }
    }
}
