/*
 * Orders tree items by StackRank in ascending order and breaks ties with the runtime type name in
 * invariant culture, so items with equal ranks still get a fixed order.
 */
using System;
using System.Collections.Generic;

namespace Ixtera.GARVEREN.Controls
{
    class ComposableTreeViewItemComparer : IComparer<IComposableTreeViewItem>
    {
        public int Compare(IComposableTreeViewItem first, IComposableTreeViewItem second)
        {
            var result = first.StackRank.CompareTo(second.StackRank);
            if (result == 0)
                return string.Compare(first.GetType().Name, second.GetType().Name, StringComparison.InvariantCulture);
            return result;
        }
    }
}
