/*
 * Base for the validation rules here: GetValue turns a BindingExpression into the current value of
 * the bound source property, and ErrorMessage holds the text a derived rule reports on failure.
 */
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;

namespace Ixtera.GARVEREN.Controls
{
    internal abstract class ValidationRuleBase : ValidationRule
    {
        protected object GetValue(object value)
        {
            // A BindingExpression arrives when the rule runs after the source update. The property
            // is read by reflection using the whole path string, so only a single property name
            // such as Name resolves. A nested path such as Address.City finds no property and
            // yields null, as do a missing data item or a missing path.
            if (value is BindingExpression)
            {
                var expression = (BindingExpression)value;
                var dataItem = expression.DataItem;
                if ((expression.ParentBinding != null) && (expression.ParentBinding.Path != null))
                {
                    var propertyName = expression.ParentBinding.Path.Path;
                    if (dataItem != null)
                    {
                        var prop = dataItem.GetType().GetProperty(propertyName);
                        if (prop != null)
                        {
                            var targetValue = prop.GetValue(dataItem, null);
                            return targetValue;
                        }
                    }
                }

                return null;
            }
            else
            {
                return value;
            }
        }

        internal string ErrorMessage { get; set; }
    }
}
