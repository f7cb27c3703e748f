namespace Ixtera.GARVEREN.Controls
{
    using System;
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
        Dictionary<IStageScrollerItem, ContentControl> Controls { get; set; }
        /// <summary>
        /// Gets or sets the navigation classes.
        /// </summary>
        List<IStageScrollerItem> Items { get; set; }

        /// <summary>
        /// Raised when a module's IsEnabled changes (Items holds the enabled ones).
        /// </summary>
        event Action ModuleIsEnabledChanged;
    }
}
