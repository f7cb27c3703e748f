using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using Ixtera.GARVEREN.Controls;
using Ixtera.GARVEREN.Modularity;
using Ixtera.GARVEREN.Regions;
using Logging;

namespace Counting
{
    [ModuleExport("Counting", typeof(IModule), Properties = ModuleProperties.IsToplevel)]
    public class ModuleInit : IModule, IApplicationMenuItem
    {
        private readonly IRegionManager regionManager;

        /// <summary>
        /// The string that identifies the module.
        /// </summary>
        public const string ModuleId = "Counting";

        /// <summary>
        /// Constructor of the module.
        /// </summary>
        /// <param name="regionManager">The <see cref="IRegionManager"/> for managing the regions in the shell.</param>
        [ImportingConstructor]
        public ModuleInit(IRegionManager regionManager)
        {
            this.regionManager = regionManager;
            NavigationTargets = new List<NavigationTarget>();
        }

        #region IApplicationMenuItem Members

        /// <summary>
        /// Gets the caption of the module.
        /// </summary>
        public string Caption
        {
            get { return Resources.HeaderCounting; }
        }       

        /// <summary>
        /// Gets the description of the module.
        /// </summary>
        public string Description
        {
            get { return Resources.DescriptionCounting; }
        }

        /// <summary>
        /// Gets a small icon of the module.
        /// </summary>
        public Uri IconSource
        {
            get { return new Uri("pack://application:,,,/Counting;component/app.png", UriKind.RelativeOrAbsolute); }
        }

        /// <summary>
        /// Requests to navigate to the start module.
        /// </summary>
        public void RequestNavigate()
        {
            this.regionManager.RequestNavigate("MainRegion", typeof (CountingView).FullName);
         }

        /// <summary>
        /// Gets the internal ID.
        /// </summary>
        public string Id
        {
            get { return ModuleId; }
        }

        /// <summary>
        /// Gets an preview icon of the module.
        /// </summary>
        public Uri ImageSource
        {
            get { return new Uri("pack://application:,,,/Counting;component/preview.png", UriKind.RelativeOrAbsolute); }
        }

        /// <summary>
        /// Gets the IsEnabled property of the module.
        /// </summary>
        public bool IsEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the navigation targets.
        /// </summary>
        public IEnumerable<NavigationTarget> NavigationTargets { get; set; }

        #endregion

        #region IModule Members

        /// <summary>
        /// Initializes the module.
        /// </summary>
        public void Initialize()
        {
            this.RequestNavigate();
        }
        #endregion

        #region Implementation of IApplicationMenuItem

        public void OnActivate()
        {
            this.RequestNavigate();
        }

        #endregion
    }
}
