/*
 * An IComparer that also exposes a settable ListSortDirection.
 */
using System.Collections;
using System.ComponentModel;

namespace Ixtera.GARVEREN.Collections
{
    public interface IListSortComparer : IComparer
    {
        ListSortDirection SortDirection { get; set; }
    }
}
