namespace Ixtera.GARVEREN.Regions.Behaviors
{
    using System.Windows;

    /// <summary>
    /// Interface for an <see cref="IRegionBehavior"/> that needs access to the host control where a region belongs.
    /// </summary>
    public interface IHostAwareRegionBehavior : IRegionBehavior
    {
        /// <summary>
        /// Gets or sets the element that the behavior host is attached to.
        /// </summary>
        /// <value>The host control.</value>
        DependencyObject HostControl { get; set; }
    }
}
