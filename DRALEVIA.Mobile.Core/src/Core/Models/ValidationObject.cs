/*
 * Bundles the parts of one validation check. It holds either a one-input Validate predicate or a
 * two-input CustomValidate predicate, the input strings, whether a value is required, and the
 * messages for missing and invalid values. Each constructor sets only the delegate it takes,
 * leaving the other null.
 */
using System;

namespace DRALEVIA.Mobile.Core.Models
{
    public class ValidationObject
    {
        public Func<string, bool> Validate { get; private set; }
        public Func<string, string, bool> CustomValidate { get; private set; }
        public bool IsRequired { get; private set; }
        public string Input { get; private set; }
        /// <summary>
        /// The only property that can still be set after construction.
        /// </summary>
        public string SecondInput { get; set; }
        public string RequiredMessage { get; private set; }
        public string InvalidMessage { get; private set; }

        /// <summary>
        /// Leaves CustomValidate and SecondInput null.
        /// </summary>
        public ValidationObject(Func<string, bool> validate, string input, bool isRequired, string requiredMessage, string invalidMessage)
        {
            Validate = validate;
            Input = input;
            IsRequired = isRequired;
            RequiredMessage = requiredMessage;
            InvalidMessage = invalidMessage;
        }

        /// <summary>
        /// Leaves Validate and RequiredMessage null and IsRequired false.
        /// </summary>
        public ValidationObject(Func<string, string, bool> customValidate, string input, string secondInput, string invalidMessage)
        {
            CustomValidate = customValidate;
            Input = input;
            SecondInput = secondInput;
            InvalidMessage = invalidMessage;
        }

        /// <summary>
        /// Sets the same values as the two-input constructor plus IsRequired and RequiredMessage.
        /// Its parameter order puts isRequired before input.
        /// </summary>
        public ValidationObject(Func<string, string, bool> customValidate, bool isRequired, string input, string secondInput, string requiredMessage, string invalidMessage)
        {
            CustomValidate = customValidate;
            IsRequired = isRequired;
            Input = input;
            SecondInput = secondInput;
            RequiredMessage = requiredMessage;
            InvalidMessage = invalidMessage;
        }
    }
}
