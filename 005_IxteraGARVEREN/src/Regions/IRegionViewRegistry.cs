/*
 * Internal registry that maps region names to views. Views are added either by type or as a
 * delegate that produces them, and are read back per region through GetContents. The remarks ask
 * for a single instance, so every registration is seen by every reader of that instance.
 * ContentRegistered lets a listener react to new registrations instead of calling GetContents
 * again.
 */
namespace Ixtera.GARVEREN.Regions
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Defines the interface for a registry of views and their associated regions.
    /// </summary>
    /// <remarks>Implementors are expected to be singletons.</remarks>
    internal interface IRegionViewRegistry
    {
        /// <summary>
        /// A C# event does not replay earlier raises, so a handler attached late sees only later
        /// registrations; GetContents still returns the ones made before.
        /// </summary>
        event EventHandler<ViewRegisteredEventArgs> ContentRegistered;

        /// <summary>
        /// Gets the contents associated with the specified region.
        /// </summary>
        /// <param name="regionName">Name of the region.</param>
        /// <returns>The contents of the specified region.</returns>
        IEnumerable<object> GetContents(string regionName);

        /// <summary>
        /// Registers a specific <paramref name="viewType"/> to be associated with a region identified by its name.
        /// </summary>
        /// <param name="regionName">The name of the region where the <paramref name="viewType"/> will be registered.</param>
        /// <param name="viewType">The type of the view that will be registered.</param>
        void RegisterViewWithRegion(string regionName, Type viewType);

        /// <summary>
        /// Registers a specific view using <paramref name="getContentDelegate" /> to be associated with a region identified by its name.
        /// </summary>
        /// <param name="regionName">The name of the region where the view will be registered.</param>
        /// <param name="getContentDelegate">The delegate that will be called to retrieve the view.</param>
        void RegisterViewWithRegion(string regionName, Func<object> getContentDelegate);
    }
}
