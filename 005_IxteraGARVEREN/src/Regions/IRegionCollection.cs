namespace Ixtera.GARVEREN.Regions
{
    using System.Collections.Generic;
    using System.Collections.Specialized;

    /// <summary>
    /// Defines the interface for a collection of regions.
    /// </summary>
    public interface IRegionCollection : IEnumerable<IRegion>, INotifyCollectionChanged
    {
        /// <summary>
        /// Gets the <see cref="IRegion"/> with the specified name.
        /// </summary>
        /// <param name="regionName">Name of the region.</param>
        /// <returns>The <see cref="IRegion"/> with the specified name.</returns>
        IRegion this[string regionName] { get; }

        /// <summary>
        /// Adds the specified region.
        /// </summary>
        /// <param name="region">The region.</param>
        void Add(IRegion region);

        /// <summary>
        /// Checks whether the region manager contains a region with
        /// the given name.
        /// </summary>
        /// <param name="regionName">Name of the region.</param>
        bool ContainsRegionWithName(string regionName);

        /// <summary>
        /// Deletes the region with the specified name.
        /// </summary>
        /// <param name="regionName">Name of the region.</param>
        /// <returns><see langword="true"/> if the region was removed; otherwise, <see langword="false"/>.</returns>
        bool Remove(string regionName);
    }
}
