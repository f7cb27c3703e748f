/*
 * A validation rule that lets null values pass and otherwise checks the value's string form with
 * the IsHexColor extension, returning ErrorMessage on failure.
 */
using System.Globalization;
using System.Windows.Controls;
using Ixtera.GARVEREN.Extensions;

namespace Ixtera.GARVEREN.Controls
{
    internal class IsHexColorValidationRule : ValidationRuleBase
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // GetValue resolves a BindingExpression to the bound property's current value, so the
            // rule also works when handed a binding expression.
            var targetValue = this.GetValue(value);
            if (null != targetValue)
            {
                var targetString = targetValue.ToString();
                var valid = targetString.IsHexColor();
                if (!valid)
                {
                    return new ValidationResult(false, ErrorMessage);
                }
            }

            return ValidationResult.ValidResult;
        }
    }
}
