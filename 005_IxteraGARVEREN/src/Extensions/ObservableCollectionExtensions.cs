/*
 * Changes an observable collection in place until it holds the same items as a source sequence, in
 * the same order. It moves, inserts and removes single items rather than clearing the list. Both
 * sides must hold distinct items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Ixtera.GARVEREN.Extensions
{
	/// <summary>
	/// Synchronizes observable collections.
	/// </summary>
	public static class ObservableCollectionExtensions
	{
		/// <summary>
		/// Synchronizes the instance with another collection. The collections must consist of distinct items. The instance will be changed into the same order of the source collection.
		/// </summary>
		/// <typeparam name="T">The type of the items of the source collections.</typeparam>
		/// <param name="collection">The collection that is changed to match the source.</param>
		/// <param name="source">The collection corresponding to the wanted order. It will not be changed.</param>
		public static void SyncFrom<T>(this ObservableCollection<T> collection, IEnumerable<T> source)
		{
			var list = source.ToList();
			if (collection.Distinct().Count() < collection.Count)
			{
				throw new ArgumentException("The collection must only contain distinct items!", "collection");
			}
			if (list.Distinct().Count() < list.Count)
			{
				throw new ArgumentException("The source must only contain distinct items!", "source");
			}
			// Items missing from the source are gathered before the loop and removed at the end.
			// Meanwhile they sit after position pos, so slots 0 to pos-1 always hold source items
			// in source order.
			var toRemove = collection.Except(list).ToList();
			var pos = 0;
			foreach (var item in list)
			{
				if (collection.Contains(item))
				{
					var formerIndex = collection.IndexOf(item);
					if (pos != formerIndex)
					{
						// Example: collection [A,B,C] and source [C,A]. C moves from 2 to 0,
						// giving [C,A,B]. A is already at 1. B is removed at the end.
						collection.Move(formerIndex, pos);
					}
				}
				else
				{
					collection.Insert(pos, item);
				}
				pos++;
			}
			foreach (var item in toRemove)
			{
				collection.Remove(item);
			}
		}
	}
}
