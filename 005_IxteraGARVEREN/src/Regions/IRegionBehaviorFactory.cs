namespace Ixtera.GARVEREN.Regions
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Interface that defines a collection of <see cref="IRegionBehavior"/> types used to create behaviors to attach to a
    /// particular <see cref="IRegion"/>.
    /// </summary>
    public interface IRegionBehaviorFactory : IEnumerable<string>
    {
        /// <summary>
        /// Adds the region behavior type if it is missing.
        /// </summary>
        /// <param name="behaviorKey">The behavior key.</param>
        /// <param name="behaviorType">Type of the behavior.</param>
        void AddIfMissing(string behaviorKey, Type behaviorType);

        /// <summary>
        /// Determines whether the factory contains a region behavior type of the key.
        /// </summary>
        /// <param name="behaviorKey">The behavior key.</param>
        /// <returns>
        /// 	<c>true</c> if the specified key contains key; otherwise, <c>false</c>.
        /// </returns>
        bool ContainsKey(string behaviorKey);

        /// <summary>
        /// Creates a new <see cref="IRegionBehavior"/> from the key.
        /// </summary>
        /// <param name="key">The key of the behavior to create.</param>
        /// <returns>An instance of <see cref="IRegionBehavior"/>.</returns>
        /// <exception cref="KeyNotFoundException">when the specified
        /// key is not declared in the current <see cref="IRegionBehaviorFactory"/> instance.
        /// </exception>
        IRegionBehavior CreateFromKey(string key);
    }
}
