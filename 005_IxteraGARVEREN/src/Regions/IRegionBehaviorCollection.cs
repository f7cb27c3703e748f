namespace Ixtera.GARVEREN.Regions
{
    using System.Collections.Generic;

    /// <summary>
    /// Defines a type-safe collection of <see cref="IRegionBehavior"/>, each
    /// associated with a certain key.
    /// </summary>
    public interface IRegionBehaviorCollection : IEnumerable<KeyValuePair<string, IRegionBehavior>>
    {
        /// <summary>
        /// Gets the <see cref="IRegionBehavior"/> associated with a key.
        /// </summary>
        /// <value>The <see cref="IRegionBehavior"/> associated with the key.</value>
        IRegionBehavior this[string key] { get; }

        /// <summary>
        /// Adds an <see cref="IRegionBehavior"/> with a certain key.
        /// </summary>
        /// <param name="key">The key identifying the behavior.</param>
        /// <param name="regionBehavior">The behavior to add.</param>
        void Add(string key, IRegionBehavior regionBehavior);

        /// <summary>
        /// Determines if the collection contains an <see cref="IRegionBehavior"/> with the given key.
        /// </summary>
        /// <param name="key">The key identifying the behavior.</param>
        /// <returns><see langword="true"/> if an element with that key exists; otherwise, <see langword="false"/>.</returns>
        bool ContainsKey(string key);
    }
}
