using Ixtera.GARVEREN.Commands;
using Ixtera.GARVEREN.Controls;
using Ixtera.GARVEREN.Infrastructure;
using Ixtera.GARVEREN.Modularity;
using Ixtera.GARVEREN.Skins.Hid.Animations;
using Ixtera.GARVEREN.Skins.Hid.ViewModels;
using Ixtera.GARVEREN.Threading;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Ixtera.Powertools.ViewModels
{
    /// <summary>
    /// The ViewModel which handles the functionality of the main menu.
    /// </summary>
    [Export]
    public class MenuViewModel : ViewModelBase, IModuleListViewModel
    {
        /// <summary>
        /// Held so the module load can be queued with delays on the UI thread instead of running
        /// inside the selection setter.
        /// </summary>
        private IDispatcher dispatcher;
        private IMomentFader momentAnimation;
        private IStageScrollerService stageScrollerService;

        #region public ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="momentfader">The element to hide the main menu with.</param>
        /// <param name="moduleLocator">Finds available modules on the machine.</param>
        /// <param name="stageScrollerService">Tool to lazily load modules.</param>
        /// <param name="dispatcher">Dispatcher to call back to UI.</param>
        [ImportingConstructor]
        public MenuViewModel(IMomentFader momentfader, IModuleLocator moduleLocator, IStageScrollerService stageScrollerService, IDispatcher dispatcher)
        {
            momentAnimation = momentfader;
            this.Hide = new GARVERENCommand(this.OnHide);
            // The module list is fetched once here, so modules found after construction never
            // appear in the menu.
            this.Modules = moduleLocator.GetVisualizableModules();
            this.stageScrollerService = stageScrollerService;
            this.dispatcher = dispatcher;
        }

        #endregion public ctor

        #region public properties

        /// <summary>
        /// Gets all visualizable modules.
        /// </summary>
        public IEnumerable<IVisualizableModule> Modules { get; private set; }

        /// <summary>
        /// Sets and gets the selected module.
        /// </summary>
        public IVisualizableModule SelectedItem
        {
            get
            {
                // Always returns null, so the bound list never shows a selection and picking the
                // same module again still reaches the setter.
                return null;
            }

            set
            {
                // A null value is ignored, so clearing the selection neither loads a module nor
                // hides the menu.
                if (value != null)
                {
                    IsBusy = true;
                    // The first 200 ms delay runs before any loading starts; the whole sequence
                    // takes at least 400 ms after a click.
                    this.dispatcher.QueueDelayedWork(TimeSpan.FromMilliseconds(200), () =>
                    {
                        // The stage scroller must be set up on "ContentRegion" before the module
                        // initializes, so it has a region to place its stages in.
                        stageScrollerService.Initialize("ContentRegion");
                        value.Initialize();
                        // The second 200 ms delay gives the initialized module time before the
                        // scroll, so MoveToStage finds a stage for value.Id.
                        this.dispatcher.QueueDelayedWork(TimeSpan.FromMilliseconds(200), () =>
                        {
                            stageScrollerService.MoveToStage(value.Id);
                            momentAnimation.FadeOut();
                            // IsBusy is only cleared here, after the scroll and fade-out, so it
                            // stays set until the whole load has finished.
                            IsBusy = false;
                        });
                    });
                }
            }
        }

        /// <summary>
        /// Gets the hide command.
        /// </summary>
        public GARVERENCommand Hide { get; private set; }

        /// <summary>
        /// Gets or sets the moment about tile view model.
        /// </summary>
        [Import]
        public MomentAboutTileViewModel MomentAboutTileViewModel { get; set; }

        #endregion public properties

        #region private methods

        /// <summary>
        /// The callback to call when the command to hide the tile menu is invoked.
        /// </summary>
        /// <param name="arg">The command argument.</param>
        private void OnHide(object arg)
        {
            // Only fades the menu overlay out; no module is loaded or unloaded.
            momentAnimation.FadeOut();
        }

        #endregion private methods
    }
}
