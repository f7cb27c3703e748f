/*
 * Reads the member named in a lambda such as () => Name and returns either its PropertyInfo or its
 * name. Both name overloads use PropertyName. It accepts a plain member access, or one wrapped in
 * a unary node such as the Convert the compiler adds when a value-type member is returned as
 * object.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Ixtera.GARVEREN.Extensions
{
    /// <summary>
    /// Provides extension methods for property access expressions.
    /// </summary>
    public static class ExpressionFuncTExtensions
    {
        /// <summary>
        /// Gets the property accessed by the expression.
        /// </summary>
        public static PropertyInfo GetPropertyInfo<T>(this Expression<Func<T>> propertyExpression)
        {
            // Only a bare member-access body is accepted here. A body wrapped in a conversion is
            // rejected, unlike in the name overloads.
            var lambdaExpression = propertyExpression.Body as MemberExpression;

            if (lambdaExpression == null)
            {
                throw new ArgumentException("propertyExpression.Body is not of type 'MemberExpression'");
            }

            // A field access also passes the first check, so this second check is what rejects
            // fields.
            var propertyInfo = lambdaExpression.Member as PropertyInfo;

            if (propertyInfo == null)
            {
                throw new ArgumentException(string.Format("'{0}' is no property",
                    propertyExpression.GetPropertyName()));
            }

            return propertyInfo;
        }

        /// <summary>
        /// Gets the name of the member accessed by the expression.
        /// </summary>
        public static string GetPropertyName<T>(this Expression<Func<T>> propertyExpression)
        {
            LambdaExpression lambda = propertyExpression;
            return PropertyName(lambda);
        }

        /// <summary>
        /// Gets the name of the member accessed by the expression.
        /// </summary>
        public static string GetPropertyName<T, TResult>(this Expression<Func<T, TResult>> propertyExpression)
        {
            LambdaExpression lambda = propertyExpression;
            return PropertyName(lambda);
        }

        private static string PropertyName(LambdaExpression lambda)
        {
            MemberExpression memberExpression;
            // Any other body shape makes the cast throw InvalidCastException instead of an
            // ArgumentException.
            if (lambda.Body is UnaryExpression)
            {
                var unaryExpression = (UnaryExpression)lambda.Body;
                memberExpression = (MemberExpression)unaryExpression.Operand;
            }
            else
            {
                memberExpression = (MemberExpression)lambda.Body;
            }

            return memberExpression.Member.Name;
        }
    }
}
