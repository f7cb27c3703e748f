namespace Ixtera.GARVEREN.Regions
{
    /// <summary>
    /// Defines whether a view is kept alive in its region.
    /// </summary>
    internal interface IRegionMemberLifetime
    {
        /// <summary>
        /// Gets a value indicating whether the view should be kept alive.
        /// </summary>
        bool KeepAlive { get; }
    }
}
