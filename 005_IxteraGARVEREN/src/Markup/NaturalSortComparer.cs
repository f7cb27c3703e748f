/*
 * Acts as a XAML markup extension that returns itself as a comparer. It sorts rows by a string
 * property reached through a dotted path and compares the strings in natural order through
 * Collections.NaturalSortComparer. When no path is given, ProvideValue takes it from the binding
 * of the DataGridTextColumn it is set on. The first Compare builds a reflection cache of the path
 * from its first argument, and later calls reuse that cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

namespace Ixtera.GARVEREN.Markup
{
    public class NaturalSortComparer : MarkupExtension, Collections.IListSortComparer
    {
        readonly IComparer<string> naturalSortComparer = new Collections.NaturalSortComparer();
        /// <summary>
        /// Filled on the first Compare and not cleared afterwards, so compared items must share the
        /// shape the path was resolved on. Changing ColumnPropertyPath after the first Compare has
        /// no effect.
        /// </summary>
        readonly List<PropertyInfos> propertyInfoCache = new List<PropertyInfos>();

        public NaturalSortComparer()
        {
        }

        public NaturalSortComparer(string columnPropertyPath)
        {
            ColumnPropertyPath = columnPropertyPath;
        }

        public string ColumnPropertyPath { get; set; }

        public ListSortDirection SortDirection { get; set; }

        public virtual int Compare(object x, object y)
        {
            // A null item or a missing path makes the pair compare as equal.
            if (x == null || y == null || ColumnPropertyPath == null)
            {
                return 0;
            }

            var firstPropertyValue = x;
            var secondPropertyValue = y;

            // The cache is empty only before it has been built. The first argument both fills it
            // and yields its own value, and the second argument is resolved through the new cache.
            if (!propertyInfoCache.Any())
            {
                firstPropertyValue = PropertyInfoHelper.CreatePropertyInfoCache(x, propertyInfoCache, ColumnPropertyPath);
                secondPropertyValue = PropertyInfoHelper.ResolvePropertyList(propertyInfoCache, y);
            }
            else
            {
                firstPropertyValue = PropertyInfoHelper.ResolvePropertyList(propertyInfoCache, x);
                secondPropertyValue = PropertyInfoHelper.ResolvePropertyList(propertyInfoCache, y);
            }

            // Values that are not strings become null before the comparison.
            var firstColumnValue = firstPropertyValue as string;
            var secondColumnValue = secondPropertyValue as string;

            // Descending order swaps the arguments instead of negating the result.
            return SortDirection == ListSortDirection.Ascending ? naturalSortComparer.Compare(firstColumnValue, secondColumnValue) : naturalSortComparer.Compare(secondColumnValue, firstColumnValue);
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (string.IsNullOrEmpty(ColumnPropertyPath))
            {
                var targetProvider = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
                // Only a DataGridTextColumn with a Binding can supply a path, and any other target
                // throws. A binding whose Path is null leaves the path unset without throwing, so
                // Compare then returns 0.
                var columnBinding = (targetProvider?.TargetObject as DataGridTextColumn)?.Binding as Binding;
                if (columnBinding != null)
                {
                    if (columnBinding.Path?.Path != null)
                    {
                        ColumnPropertyPath = columnBinding.Path.Path;
                    }
                }
                else
                {
                    throw new ArgumentNullException(nameof(ColumnPropertyPath) + " of the " + nameof(NaturalSortComparer) + " cannot be null.");
                }
            }

            return this;
        }
    }
}
