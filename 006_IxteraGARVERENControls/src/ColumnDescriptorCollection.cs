/*
 * Holds column descriptors that can be looked up by their MemberName, and can be filled from any
 * sequence of descriptors.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ixtera.GARVEREN.Controls
{
    public class ColumnDescriptorCollection : KeyedCollection<string, ColumnDescriptor>
    {
        public ColumnDescriptorCollection()
        {
        }

        public ColumnDescriptorCollection(IEnumerable<ColumnDescriptor> enumerable)
        {
            foreach (ColumnDescriptor item in enumerable)
            {
                // Two items with the same MemberName make Add throw ArgumentException.
                this.Add(item);
            }
        }

        protected override string GetKeyForItem(ColumnDescriptor item)
        {
            // The key is read when the item is added.
            return item.MemberName;
        }
    }
}
