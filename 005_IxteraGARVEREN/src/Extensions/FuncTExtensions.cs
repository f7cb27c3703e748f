using System;
using System.Linq.Expressions;

namespace Ixtera.GARVEREN.Extensions
{
    /// <summary>
    /// Expression extensions
    /// </summary>
    internal static class FuncTExtensions
    {
        /// <summary>
        /// Gets the name of the argument.
        /// </summary>
        /// <param name="argument">The argument expression.</param>
        internal static string GetArgumentName<T>(this Expression<Func<T>> argument)
            where T : class
        {
            // The body must be a member access such as () => this.field; any other lambda shape
            // throws InvalidCastException here.
            var memberExpression = (MemberExpression)argument.Body;
            return memberExpression.Member.Name;
        }

        /// <summary>
        /// Gets the type of the argument.
        /// </summary>
        /// <param name="argument">The argument.</param>
        internal static Type GetArgumentType<T>(this Expression<Func<T>> argument)
            where T : class
        {
            // This is the static type of the body expression, not the runtime type of the value it
            // refers to.
            return argument.Body.Type;
        }
    }
}
