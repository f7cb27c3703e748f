/*
 * Resolves a WPF resource from a key value. It reads the Description attribute on the key's member
 * of the same name and looks that text up in the current application's resources, caching each hit
 * under its key.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;

#endregion

namespace Ixtera.GARVEREN.Controls.Resources
{
    internal static class WpfResourceProvider<TResource, TResourceKey>
        where TResource : class
        where TResourceKey : struct, IConvertible
    {
        /// <summary>
        /// Each closed generic type gets its own static dictionary, so every TResource/TResourceKey
        /// pair has a separate cache.
        /// </summary>
        private static readonly Dictionary<TResourceKey, TResource> Styles = new Dictionary<TResourceKey, TResource>();

        internal static TResource ProvideResource(TResourceKey resourceKey)
        {
            var resource = default(TResource);

            if (Styles.ContainsKey(resourceKey)) 
            {
                return Styles[resourceKey];
            }

            // Matches the member by the key's invariant-culture string. For an enum value that
            // string is the field name; if no member matches, the result is null.
            var memberInfo = typeof(TResourceKey).GetMember(resourceKey.ToString(CultureInfo.InvariantCulture)).FirstOrDefault();
            var description = memberInfo == null ? null : memberInfo.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute;

            if (description != null)
            {
                resource = Application.Current?.TryFindResource(description.Description) as TResource;
            }

            // Misses are not stored, so the lookup is retried on every later call for that key.
            if (description != null && resource != null) 
            {
                Styles.Add(resourceKey, resource);
            }

            return resource;
        }
    }
}
