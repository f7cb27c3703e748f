namespace Ixtera.GARVEREN.Regions
{
    using System.Collections.Generic;
    using System.Collections.Specialized;

    /// <summary>
    /// Defines the interface for a collection of Views.
    /// </summary>
    public interface IViewsCollection : IEnumerable<object>, INotifyCollectionChanged
    {
        /// <summary>
        /// Indicates if the collection contains the given value.
        /// </summary>
        /// <param name="value">The value to check if it already exists in the collection</param>
        /// <returns>true if the value exists; false otherwise</returns>
        bool Contains(object value);
    }
}
