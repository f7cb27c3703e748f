/*
 * Gets a property name from a lambda such as () => Title and checks that the body is a direct
 * property access. RaisePropertyChanged uses that name to invoke a handler supplied by the caller
 * with a new event args object.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace Ixtera.GARVEREN.Extensions
{
    /// <summary>
    /// Provides helpers for property names and change notifications.
    /// </summary>
    public static class PropertyHelper
    {
        /// <summary>
        /// Extracts the name of the property accessed by the expression.
        /// </summary>
        public static string ExtractPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null)
            {
                throw new ArgumentNullException("property Expression must not be null");
            }

            // A body wrapped in a conversion fails this check, as the compiler produces when T is
            // given as object for a value-type property.
            var memberExpression = propertyExpression.Body as MemberExpression;
            if (memberExpression == null)
            {
                throw new ArgumentException("The expression has to be a member access expression");
            }

            var property = memberExpression.Member as PropertyInfo;
            if (property == null)
            {
                throw new ArgumentException("The member hast to access a property");
            }

            return memberExpression.Member.Name;
        }

        /// <summary>
        /// Raises the property changed event through the given handler.
        /// </summary>
        public static void RaisePropertyChanged<T>(this INotifyPropertyChanged src, Expression<Func<T>> propertyExpression, PropertyChangedEventHandler handler)
        {
            // A null handler means no subscribers, so nothing is built or raised and the
            // expression is not checked at all.
            if (handler != null)
            {
                handler(src, new PropertyChangedEventArgs(ExtractPropertyName(propertyExpression)));
            }
        }
    }
}
