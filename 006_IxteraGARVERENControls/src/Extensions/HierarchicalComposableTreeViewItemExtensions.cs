using System;

namespace Ixtera.GARVEREN.Controls.Extensions
{
    /// <summary>
    ///     Extensions for <see cref="T:HierarchicalComposableTreeViewItem" />.
    /// </summary>
    public static class HierarchicalComposableTreeViewItemExtensions
    {
        /// <summary>
        ///     Finds the specified HierarchicalComposableTreeViewItem by ID.
        /// </summary>
        /// <param name="treeViewItem">The tree view item to search in.</param>
        /// <param name="id">The ID to search for.</param>
        /// <returns>
        ///     The <see cref="T:HierarchicalComposableTreeViewItem" />. <c>null</c> if no such item was found.
        /// </returns>
        public static HierarchicalComposableTreeViewItem FindChildById(
            this HierarchicalComposableTreeViewItem treeViewItem, Guid id)
        {
            if (treeViewItem != null)
            {
                if (treeViewItem.Id == id)
                {
                    return treeViewItem;
                }

                if ((treeViewItem.SubSections != null) && (treeViewItem.SubSections.Count >= 1))
                {
                    var subsections = treeViewItem.SubSections;
                    foreach (var subitem in subsections)
                    {
                        var foundItem = FindChildById(subitem, id);

                        // Found item id, return it
                        if (foundItem != null)
                        {
                            return foundItem;
                        }
                    }
                }
            }
            return null;
        }
    }
}
