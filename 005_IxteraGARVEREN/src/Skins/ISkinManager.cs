namespace Ixtera.GARVEREN.Skins
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Windows;

    /// <summary>
    /// The skin manager responsible for the filling the skin settings.
    /// </summary>
    public interface ISkinManager
    {

        #region Properties

        /// <summary>
        /// The available skin colors.
        /// </summary>
        List<ISkinColor> SkinColors { get; set; }

        /// <summary>
        /// The available skin layouts.
        /// </summary>
        List<ISkinLayout> SkinLayouts { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Sets a given skin and the layout for UI representation.
        /// </summary>
        /// <param name="layoutId">The skin's layout identifier.</param>
        /// <param name="colorId">The skin's color identifier.</param>
        void ApplySkin(string layoutId, string colorId);

        /// <summary>
        /// Merges a given resource dictionary with the current skin resources
        /// </summary>
        /// <param name="resourceDictionary">The target resource dictionary to update.</param>
        /// <param name="layoutId">The skin's layout identifier.</param>
        /// <param name="colorId">The skin's color identifier.</param>
        void MergeResources(ResourceDictionary resourceDictionary, string layoutId, string colorId);

        #endregion

    }
}
