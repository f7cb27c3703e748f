namespace Ixtera.GARVEREN.Regions
{
    using System;
    using System.Windows;

    /// <summary>
    /// Provides access to the region manager and region name attached to an element.
    /// </summary>
    internal interface IRegionManagerAccessor
    {
        /// <summary>
        /// Raised when the regions are being updated.
        /// </summary>
        event EventHandler UpdatingRegions;

        /// <summary>
        /// Gets the region manager attached to the given element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The attached region manager.</returns>
        IRegionManager GetRegionManager(DependencyObject element);

        /// <summary>
        /// Gets the region name attached to the given element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The attached region name.</returns>
        string GetRegionName(DependencyObject element);
    }
}
