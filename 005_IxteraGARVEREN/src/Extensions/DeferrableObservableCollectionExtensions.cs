/*
 * Replaces the whole content of a DeferrableObservableCollection. It clears and refills the
 * collection inside the scope returned by DeferUpdates, and that scope is disposed only after all
 * new items are added.
 */
using System;
using System.Collections.Generic;
using Ixtera.GARVEREN.Collections;

namespace Ixtera.GARVEREN.Extensions
{
	public static class DeferrableObservableCollectionExtensions
	{
		public static void ReplaceAll<T>(this DeferrableObservableCollection<T> collection, IEnumerable<T> newItems)
		{
			if (collection == null)
			{
				throw new ArgumentNullException("collection");
			}
			if (newItems == null)
			{
				throw new ArgumentNullException("newItems");
			}
			using (collection.DeferUpdates())
			{
				collection.Clear();
				CollectionExtensions.AddRange<T, DeferrableObservableCollection<T>>(collection, newItems);
			}
		}
	}
}
