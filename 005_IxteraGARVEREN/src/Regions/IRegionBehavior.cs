namespace Ixtera.GARVEREN.Regions
{
    /// <summary>
    /// Represents a behavior that can be added to a region
    /// to augment its base behavior.
    /// </summary>
    public interface IRegionBehavior
    {
        /// <summary>
        /// Gets or sets the Region that the behavior will extend.
        /// </summary>
        /// <value>The region this behavior extends.</value>
        IRegion Region { get; set; }

        /// <summary>
        /// Attaches the specific behavior to the <see cref="Region"/>.
        /// </summary>
        void Attach();
    }
}
