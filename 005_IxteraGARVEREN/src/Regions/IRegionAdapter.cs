namespace Ixtera.GARVEREN.Regions
{
    /// <summary>
    /// Interface that when implemented allows the developer to support
    /// specific user controls as region targets.
    /// </summary>
    public interface IRegionAdapter
    {
        /// <summary>
        /// Initializes a new Region based on the given <paramref name="regionTarget"/>.
        /// </summary>
        /// <param name="regionTarget">The object that will serve as the base for the region.</param>
        /// <param name="regionName">The name of the region.</param>
        IRegion Initialize(object regionTarget, string regionName);
    }
}
