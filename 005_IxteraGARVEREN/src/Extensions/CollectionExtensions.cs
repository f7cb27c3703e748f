using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixtera.GARVEREN.Extensions
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Adds all items from the specified.
        /// </summary>
        /// <typeparam name="T">The type of item.</typeparam>
        /// <typeparam name="TCollection">Tye type of collection.</typeparam>
        /// <param name="collection">The collection.</param>
        /// <param name="items">The collection to add.</param>
        /// <returns>The extended collection.</returns>
        public static TCollection AddRange<T, TCollection>(this TCollection collection, IEnumerable<T> items) where TCollection : ICollection<T>
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            if (items == null)
            {
                throw new ArgumentNullException("items");
            }
            
            foreach (var item in items)
            {
                collection.Add(item);
            }

            return collection;
        }
    }
}
