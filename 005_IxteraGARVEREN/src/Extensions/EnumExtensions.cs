/*
 * Finds the enum value's field by name and passes its single attribute of the requested type to
 * the caller's selector, or returns the default otherwise.
 */
using System;
using System.Linq;

namespace Ixtera.GARVEREN.Extensions
{
    public static class EnumExtensions
    {
        public static TType GetAttributeValue<TAttribute, TType>(this Enum @enum,
            Func<TAttribute, TType> expression)
            where TAttribute : Attribute
        {
            // Undefined or combined flag values print as numbers or comma lists, which match no
            // member.
            var member =
                @enum.GetType()
                    .GetMember(@enum.ToString())
                    .FirstOrDefault();

            if (member == null)
            {
                return default(TType);
            }

            // Throws if the attribute appears more than once.
            var attribute =
                member
                    .GetCustomAttributes(typeof(TAttribute), false)
                    .Cast<TAttribute>()
                    .SingleOrDefault();

            if (attribute != null)
            {
                return expression(attribute);
            }

            return default(TType);
        }

    }
}
