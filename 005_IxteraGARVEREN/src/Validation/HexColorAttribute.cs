/*
 * Passes null or empty values and otherwise requires the value's text form to satisfy the
 * IsHexColor extension.
 */
using System.ComponentModel.DataAnnotations;
using Ixtera.GARVEREN.Extensions;

namespace Ixtera.GARVEREN.Validation
{
    public class HexColorAttribute : ValidationAttribute
    {
        /// <summary>
        /// Declares that this attribute must be run with a ValidationContext.
        /// </summary>
        public override bool RequiresValidationContext => true;

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (value == null) return ValidationResult.Success;

            string textValue = value.ToString();

            if (string.IsNullOrEmpty(textValue)) return ValidationResult.Success;

            bool hexValid = textValue.IsHexColor();

            // GetValidationResult replaces this empty message with the attribute's formatted error
            // message.
            return (hexValid ? ValidationResult.Success : new ValidationResult(string.Empty));
        }
    }
}
