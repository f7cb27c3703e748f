/*
 * MEF-exported plug-in module that the host discovers. It puts ScaleSetupView into the region
 * "MainRegion". Initialize, OnActivate and RequestNavigate all lead to that same navigation. It
 * also gives the host a caption and description from the resource strings, the assembly version,
 * and icon and preview images from pack URIs in this assembly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using Ixtera.GARVEREN.Controls;
using Ixtera.GARVEREN.Modularity;
using Ixtera.GARVEREN.Regions;

namespace LibScaleSetup
{
    /// <summary>
    /// The export contract name is "LibScaleSetup", while Id returns ModuleId, "ScaleSetup".
    /// </summary>
    [ModuleExport("LibScaleSetup", typeof(IModule), Properties = ModuleProperties.Instance)]
    public class ModuleInit : IModule, IApplicationMenuItem
    {
        private readonly IRegionManager regionManager;

        public const string ModuleId = "ScaleSetup";

        [ImportingConstructor]
        public ModuleInit(IRegionManager regionManager)
        {
            this.regionManager = regionManager;
            // The menu item starts with no navigation targets.
            this.NavigationTargets = new List<NavigationTarget>();
        }

        #region IApplicationMenuItem
        public IEnumerable<NavigationTarget> NavigationTargets { get; set; }

        public Uri IconSource
        {
            get { return new Uri("pack://application:,,,/LibScaleSetup;component/app.png", UriKind.RelativeOrAbsolute); }
        }

        public Uri ImageSource
        {
            get { return new Uri("pack://application:,,,/LibScaleSetup;component/preview.png", UriKind.RelativeOrAbsolute); }
        }

         public void RequestNavigate()
        {
            // The view is requested by the full type name of ScaleSetupView, so renaming or moving
            // that class changes the navigation key.
            this.regionManager.RequestNavigate("MainRegion", typeof(ScaleSetupView).FullName);
        }

        public void OnActivate()
        {
            RequestNavigate();
        }
        #endregion

        #region Plugin description

        public string Caption { get { return Resources.AppHeader; } }

        public string Description
        {
            get
            {
                var version = Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
                return Resources.AppDescription + "\nVersion " + version;
            }
        }

        /// <summary>
        /// Returns the unique ID of this module.
        /// </summary>
        public string Id { get { return ModuleId; } }

        /// <summary>
        /// Returns if the module is enabled or not.
        /// </summary>
        public bool IsEnabled { get { return true; } }
        #endregion
        public void Initialize()
        {
            RequestNavigate();
        }
    }
}
