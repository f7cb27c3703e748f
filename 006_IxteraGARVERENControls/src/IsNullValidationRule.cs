/*
 * Rejects a value that RequiredAttribute considers missing: null, and, with that attribute's
 * defaults, also an empty or whitespace-only string; a failure carries ErrorMessage.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Windows.Controls;
using ValidationResult = System.Windows.Controls.ValidationResult;

namespace Ixtera.GARVEREN.Controls
{
    internal class IsNullValidationRule : ValidationRuleBase
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var validator = new RequiredAttribute();

            var targetValue = this.GetValue(value);
            var valid = validator.IsValid(targetValue);
            return valid ? ValidationResult.ValidResult : new ValidationResult(false, this.ErrorMessage);
        }
    }
}
