namespace Ixtera.GARVEREN.Regions
{
    /// <summary>
    /// Describes a navigation-aware content loader.
    /// </summary>
    internal interface IRegionNavigationContentLoader
    {
        /// <summary>
        /// Loads content to the specified region considering the <paramref name="navigationContext"/>.
        /// </summary>
        /// <param name="region">The region requesting the navigation.</param>
        /// <param name="navigationContext">The context for the requested navigation.</param>
        /// <returns>The loaded content.</returns>
        object LoadContent(IRegion region, NavigationContext navigationContext);
    }
}
