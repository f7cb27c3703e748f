/*
 * Attributes on entity properties: left out of the checksum, unique among items, and validated
 * only in one scope (client or server).
 */
using System;

namespace Ixtera.GARVEREN.DAL
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class NoCheckSumAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class UniqueAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class EntityValidationScopeAttribute : Attribute
    {
        public EntityValidationScopeAttribute(ValidationScope validationScope)
        {
            ValidationScope = validationScope;
        }

        public ValidationScope ValidationScope { get; }
    }
}
