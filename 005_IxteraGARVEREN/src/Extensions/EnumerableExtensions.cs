/*
 * Sequence helpers. DistinctBy filters lazily by a key. MaxBy scans once for the element with the
 * greatest projected key. GetNonUniqueItems reports items whose chosen property values match
 * another item's. It chooses properties per item through GetPropertyInfos, either the named ones
 * or writable public properties carrying UniqueAttribute, and reads each value by name through
 * GetPropertyValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ixtera.GARVEREN.DAL;

namespace Ixtera.GARVEREN.Extensions
{
    /// <summary>
    /// Serveral extension method regarding <see cref="IEnumerable{T}"/>.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Gets all distinct elements after exactly comparing the <paramref name="keySelector"/> <br/>
        /// See also stackoverflow.com/questions/489258/linq-distinct-on-a-particular-property
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of <paramref name="source"/>.</typeparam>
        /// <typeparam name="TKey">The type of the result after extracting a key from one element.</typeparam>
        /// <param name="source">A sequence of this extension method.</param>
        /// <param name="keySelector">A delegate that selects an unique key of each element.</param>
        /// <returns>
        /// An <see cref="IEnumerable{T}"/> containing only unique element of the <paramref name="source"/>.
        /// </returns>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            // Deferred: nothing runs until the result is enumerated, and each enumeration starts
            // with a fresh set. The first element for each key wins. Keys use TKey's default
            // equality, and a null key counts as one key.
            var seenKeys = new HashSet<TKey>();
            foreach (TSource element in source)
            {
                if (seenKeys.Add(keySelector(element)))
                {
                    yield return element;
                }
            }
        }

        /// <summary>
        /// Get non unique Items from a List
        /// The method compares the PropertyInfos whose Attribute for DB unque i set to 'true', you can set the Comparables manualy
        /// </summary>
        /// <typeparam name="T">Any Type</typeparam>
        /// <param name="enumerable">The IEnumerable IEnumerable Generic which is checked for non unique Items</param>
        /// <param name="propertyNames">A List of Strings to set the PropertyInfos manually for comparision</param>
        /// <returns>The items that share their compared values with another item.</returns>
        public static List<T> GetNonUniqueItems<T>(this IEnumerable<T> enumerable, List<string> propertyNames = null)
        {
            var copyList = new List<T>();

            if (enumerable == null)
            {
                return copyList;
            }

            // Materialized once because the list is walked in nested loops, each item against
            // every other, so the work grows with the square of the count.
            var list = enumerable.ToList();

            // check every item from the list...
            foreach (var item in list)
            {
                // Properties come from each item's runtime type, not from T, so items of different
                // subtypes can be compared on different properties.
                var propertyInfos = GetPropertyInfos<T>(propertyNames, item);

                if (propertyInfos.Any())
                {
                    foreach (var otherItem in list)
                    {
                        // Pairs are skipped by Equals, not by position, so an item is never
                        // compared with itself or with another item it equals.
                        if (!item.Equals(otherItem))
                        {
                            bool sameItem = false;
                            string itemValues = String.Empty;
                            string otherItemValues = String.Empty;

                            // Non-empty values are concatenated into one string per item, each
                            // prefixed with its length and every property closed by ';', and the
                            // two strings are compared. Example: values 1 and 23 give 1:1;2:23;.
                            // Null and empty-string values leave only the ';'.
                            foreach (var propertyInfo in propertyInfos)
                            {
                                var value1 = GetPropertyValue(item, propertyInfo.Name);

                                if ((value1 != null) && (value1.ToString() != String.Empty))
                                {
                                    itemValues = itemValues + value1.ToString().Length + ":" + value1;
                                    sameItem = true;
                                }

                                var value2 = GetPropertyValue(otherItem, propertyInfo.Name);

                                if ((value2 != null) && (value2.ToString() != String.Empty))
                                {
                                    otherItemValues = otherItemValues + value2.ToString().Length + ":" + value2;
                                    sameItem = true;
                                }

                                itemValues = itemValues + ";";
                                otherItemValues = otherItemValues + ";";
                            }

                            // sameItem is set when any value on either side is non-empty, so two
                            // items whose values are all null or empty are not reported. An item
                            // is added once per matching partner, so an item with two duplicates
                            // appears twice.
                            if (sameItem && itemValues == otherItemValues)
                            {
                                copyList.Add(item);
                            }
                        }
                    }
                }
            }

            return copyList;
        }

        /// <summary>
        /// Invokes the given delegate to all items within the source and returns the item where the result equals to selected maximum value.
        /// </summary>
        /// <typeparam name="TSource">The type of the items within the source.</typeparam>
        /// <typeparam name="TKey">The type of the key selected.</typeparam>
        /// <param name="source">The source of all items.</param>
        /// <param name="selector">The delegate invoked on each item of the source. This instance must not be null.</param>
        /// <returns>The item whose selected key is equal to the maximum value.</returns>
        public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector)
        {
            return MaxBy(source, selector, Comparer<TKey>.Default);
        }

        /// <summary>
        /// Invokes the given delegate to all items within the source and returns the item where the result equals to selected maximum value.
        /// </summary>
        /// <typeparam name="TSource">The type of the items within the source.</typeparam>
        /// <typeparam name="TKey">The type of the key selected.</typeparam>
        /// <param name="source">The source of all items.</param>
        /// <param name="selector">The delegate invoked on each item of the source. This instance must not be null.</param>
        /// <param name="comparer">The instance doing the comparison.</param>
        /// <returns>The item whose selected key is equal to the maximum value.</returns>
        public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector, IComparer<TKey> comparer)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (selector == null)
            {
                throw new ArgumentNullException("selector");
            }

            if (comparer == null)
            {
                throw new ArgumentNullException("comparer");
            }

            // The enumerator is used directly so the source is read only once, and the first
            // element seeds both max and its key. An empty source throws.
            using (var sourceIterator = source.GetEnumerator())
            {
                if (!sourceIterator.MoveNext())
                {
                    throw new InvalidOperationException("Sequence contains no elements");
                }

                var max = sourceIterator.Current;
                var maxKey = selector(max);

                while (sourceIterator.MoveNext())
                {
                    var candidate = sourceIterator.Current;
                    var candidateProjected = selector(candidate);

                    // Only a strictly greater key replaces the current one, so among equal keys
                    // the first one met wins. Example: keys 3, 5, 5 return the element with the
                    // first 5.
                    if (comparer.Compare(candidateProjected, maxKey) > 0)
                    {
                        max = candidate;
                        maxKey = candidateProjected;
                    }
                }

                return max;
            }
        }

        /// <summary>
        /// Gets a list of PropertyInfos of the Item, if there are no Property names set 
        /// it will search for PropertyInfos with the attribut 'Unique'
        /// </summary>
        /// <typeparam name="T"> Any Type</typeparam>
        /// <param name="propertyNames">the strings to set the PropertyInfos check for</param>
        /// <param name="item">a Generic Item</param>
        /// <returns>a List of PropertyInfos</returns>
        private static List<PropertyInfo> GetPropertyInfos<T>(IEnumerable<string> propertyNames, T item)
        {
            var type = item.GetType();
            var listPropertyInfos = new List<PropertyInfo>();

            // Null selects properties automatically. If none are marked, the list is empty and
            // GetNonUniqueItems skips the item.
            if (propertyNames == null)
            {
                // for all writable, public properties marked as unique.
                listPropertyInfos =
                    type.GetProperties().Where(
                        p => (p.CanWrite) && p.GetCustomAttributes(typeof(UniqueAttribute), true).Length > 0).ToList();
            }
            else
            {
                // Names are resolved against the runtime type with GetProperty, in the order
                // given. Names the type does not have are skipped.
                listPropertyInfos.AddRange(propertyNames.Select(type.GetProperty).Where(p => p != null));
            }

            return listPropertyInfos;
        }

        /// <summary>
        /// Get any value of any given property from a instance
        /// </summary>
        /// <param name="src">the instance</param>
        /// <param name="propName">the propertie name from which the value will be returned</param>
        /// <returns>an object (could be any type of object)</returns>
        private static object GetPropertyValue(object src, string propName)
        {
            // Resolves the property again by name on the object's own type each time, so it reads
            // from otherItem's type even if that differs from item's.
            var property = src.GetType().GetProperty(propName);
            return property == null ? null : property.GetValue(src, null);
        }
    }
}
