using System.ComponentModel.Composition;
using System.Windows.Controls;
using Ixtera.GARVEREN.Modularity;
using Ixtera.GARVEREN.Regions;

namespace Ixtera.Powertools
{
    /// <summary>
    /// The stage of Powertools: a region "MainRegion", into which the modules navigate their views, put into the
    /// shell's region (ContentRegion) when the first module is chosen from the menu.
    /// </summary>
    [Export(typeof(IStageScrollerService))]
    public class StageScrollerService : IStageScrollerService
    {
        /// <summary>
        /// The region the modules navigate their views into (ModuleInit.RequestNavigate).
        /// </summary>
        public const string StageRegionName = "MainRegion";

        private readonly IRegionManager regionManager;
        private IRegion region;
        private ContentControl stage;

        [ImportingConstructor]
        public StageScrollerService(IRegionManager regionManager)
        {
            this.regionManager = regionManager;
        }

        public void Initialize(string regionName)
        {
            if (this.stage != null)
            {
                return;
            }

            this.region = this.regionManager.Regions[regionName];
            this.stage = new ContentControl();
            RegionManager.SetRegionName(this.stage, StageRegionName);
            // The stage is not in the shell's tree yet: given the manager directly, its region exists at once, so
            // a module can navigate into it right after this call.
            RegionManager.SetRegionManager(this.stage, this.regionManager);
            this.region.Add(this.stage);
        }

        /// <summary>
        /// Brings the stage to the front of its region; the module (id) has navigated its view onto it already.
        /// </summary>
        public void MoveToStage(string id)
        {
            this.region.Activate(this.stage);
        }
    }
}
