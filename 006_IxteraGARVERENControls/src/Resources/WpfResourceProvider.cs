/*
 * Resolves WPF resources named by enum members and caches the hits per key. Each closed generic
 * type gets its own static Styles dictionary. A lookup finds the enum member whose name matches
 * the key, reads its Description attribute as the resource key, and searches Application.Current's
 * resources.
 */
namespace Ixtera.GARVEREN.Controls.Resources
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Windows;

    internal static class WpfResourceProvider<TResource, TResourceKey>
        where TResource : class
        where TResourceKey : struct, IConvertible
    {
        #region Fields

        private static readonly Dictionary<TResourceKey, TResource> Styles
            = new Dictionary<TResourceKey, TResource>();

        #endregion

        #region Methods

        internal static TResource ProvideResource(TResourceKey resourceKey)
        {
            TResource style = default(TResource);
            if (Styles.ContainsKey(resourceKey))
            {
                return Styles[resourceKey];
            }
            MemberInfo member = typeof(TResourceKey).GetMember(resourceKey.ToString(CultureInfo.InvariantCulture)).FirstOrDefault();
            if (member != null)
            {
                System.ComponentModel.DescriptionAttribute attribute =
                    (System.ComponentModel.DescriptionAttribute)member.GetCustomAttributes(
                        typeof(System.ComponentModel.DescriptionAttribute),
                        false).FirstOrDefault();
                if (attribute != null)
                {
                    style = Application.Current?.TryFindResource(attribute.Description) as TResource;
                    if (style != null)
                    {
                        // Only hits are stored. Misses, including calls made before
                        // Application.Current exists, are retried on the next call, while a stored
                        // resource is returned unchanged for the rest of the process.
                        Styles.Add(resourceKey, style);
                    }
                }
            }

            return style;
        }

        #endregion
    }
}
