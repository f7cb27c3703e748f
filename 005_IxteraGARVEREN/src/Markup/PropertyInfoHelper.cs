/*
 * Resolves a dotted property path such as "Order.Lines[0].Name" by reflection. Each step is
 * recorded as a PropertyInfos entry, so the same path can be replayed on other objects without
 * parsing it again. CreatePropertyInfoCache walks the path once on a sample object, fills the
 * caller's list and returns the value it reached. ResolvePropertyList then folds any object
 * through that list. Indexer segments become a read of the Item property with one converted
 * argument.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Ixtera.GARVEREN.ExceptionHandling;

namespace Ixtera.GARVEREN.Markup
{
    public static class PropertyInfoHelper
    {
        public static object CreatePropertyInfoCache(object property, List<PropertyInfos> propertyCache, string propertyPath)
        {
            // When the cache already holds entries, this returns null and leaves the cache as it
            // is, so a cache is built only once. Callers check for an empty cache first.
            if (propertyCache.Any() || propertyPath == null)
            {
                return null;
            }

            const char SEPARATOR = '.';
            var propertyPaths = propertyPath.Split(SEPARATOR);

            if (!propertyPaths.Any())
            {
                return null;
            }

            var currentProperty = property;
            var lastPropertyName = string.Empty;

            foreach (var propertyName in propertyPaths)
            {
                // A null intermediate value stops the walk. The partial cache is cleared so the
                // next attempt starts fresh, and the exception names the segment that produced the
                // null.
                if (currentProperty == null)
                {
                    propertyCache.Clear();
                    throw new PropertyNotFoundException(lastPropertyName);
                }

                // An empty segment, as in "A..B" or a trailing dot, ends the walk early and
                // returns the value reached so far.
                if (string.IsNullOrEmpty(propertyName))
                {
                    break;
                }

                // Example: "Lines[2]" first resolves Lines and then reads Lines.Item with index 2.
                // "[2]" on its own indexes the current object directly.
                if (propertyName.Contains("[") && propertyName.Contains("]"))
                {
                    object indexParameter;
                    if (propertyName.StartsWith("["))
                    {
                        indexParameter = propertyName.Trim('[', ']');
                    }
                    else
                    {
                        var splitIndexPath = propertyName.Split(new[] { '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
                        var indexPropertyInfo = GetPropertyInfo(splitIndexPath[0], currentProperty);
                        var cachedIndexPropertyInfos = new PropertyInfos(indexPropertyInfo);
                        propertyCache.Add(cachedIndexPropertyInfos);
                        currentProperty = ResolvePropertyValue(cachedIndexPropertyInfos, currentProperty);
                        indexParameter = splitIndexPath[1];
                    }

                    var collectionPropertyInfo = GetPropertyInfo("Item", currentProperty);
                    var indexParameterInfos = collectionPropertyInfo?.GetIndexParameters();
                    if (indexParameterInfos != null && indexParameterInfos.Length == 1)
                    {
                        // The index text is converted to the indexer's parameter type using the
                        // invariant culture, so "2" becomes int 2 for a list and stays a string
                        // for a string-keyed indexer. An indexer with any other number of
                        // parameters keeps the raw string.
                        indexParameter = Convert.ChangeType(indexParameter, indexParameterInfos[0].ParameterType, CultureInfo.InvariantCulture);
                    }
                    var cachedCollectionPropertyInfos = new PropertyInfos(collectionPropertyInfo, indexParameter);
                    currentProperty = ResolvePropertyValue(cachedCollectionPropertyInfos, currentProperty);
                    // An indexed segment such as "Lines[2]" adds two entries, one for Lines and
                    // one for Item. The bare "[2]" form adds only the Item entry.
                    propertyCache.Add(cachedCollectionPropertyInfos);
                }
                else
                {
                    // An unknown name gives a null PropertyInfo, which is still cached.
                    // ResolvePropertyValue turns it into a null value, which throws at the next
                    // segment, or is returned if it was the last segment.
                    var cachePropertyInfo = GetPropertyInfo(propertyName, currentProperty);
                    var cachedPropertyInfo = new PropertyInfos(cachePropertyInfo);
                    currentProperty = ResolvePropertyValue(cachedPropertyInfo, currentProperty);
                    propertyCache.Add(cachedPropertyInfo);
                }

                lastPropertyName = propertyName;
            }

            return currentProperty;
        }

        public static object ResolvePropertyList(IEnumerable<PropertyInfos> propertyInfos, object value)
        {
            // Applies each cached step in order. Once a step yields null, every later step also
            // returns null, so replaying the cache raises no not-found exception.
            return propertyInfos.Aggregate(value, (current, propertyInfose) => ResolvePropertyValue(propertyInfose, current));
        }

        static PropertyInfo GetPropertyInfo(string propertyName, object property)
        {
            // Looks up the object's runtime type, so properties declared on a subclass are found.
            // GetProperty with only a name matches public instance or static properties by exact,
            // case-sensitive name.
            var propertyInfo = property.GetType().GetProperty(propertyName);
            return propertyInfo;
        }

        static object ResolvePropertyValue(PropertyInfos propertyInfos, object property)
        {
            // A missing PropertyInfo or a null target yields null instead of throwing.
            if (property != null && propertyInfos != null && propertyInfos.PropertyInfo != default(PropertyInfo))
            {
                return propertyInfos.PropertyInfo.GetValue(property, propertyInfos.Parameters);
            }

            return null;
        }
    }

    public class PropertyInfos
    {
        /// <summary>
        /// A null parameter means a plain property read and leaves Parameters null. Any other value
        /// becomes a one-element indexer argument array.
        /// </summary>
        public PropertyInfos(PropertyInfo info, object parameter = null)
        {
            PropertyInfo = info;

            if (parameter == null)
            {
                Parameters = null;
            }
            else
            {
                Parameters = new[] { parameter };
            }
        }

        public object[] Parameters { get; }

        public PropertyInfo PropertyInfo { get; }
    }
}
