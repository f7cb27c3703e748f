namespace Ixtera.GARVEREN.Modularity
{
    using System.Collections.Generic;
    using System.Windows.Controls;

    /// <summary>
    /// Describes the Navigation service interface.
    /// </summary>
    public interface IStageService
    {
        /// <summary>
        /// Gets or sets the controls.
        /// </summary>
        Dictionary<IVisualizableModule, ContentControl> Controls { get; set; }
        /// <summary>
        /// Gets or sets the navigation classes.
        /// </summary>
        List<IVisualizableModule> Items { get; set; }
    }
}
