/*
 * Shows an upgrade prompt and waits for the user. Upgrade requests the Next transition and Cancel
 * requests the Cancel transition. Activation does nothing, so the mask stays until one of the two
 * commands is chosen. The protected constructor lets a derived mask reuse this behaviour under
 * another mask id.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Ixtera.GARVEREN.Commands;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Resources;

namespace Ixtera.SAINT.Bootstrapper.ViewModels.Default
{
    /// <summary>
    /// ViewModel of default "Upgrade" mask.
    /// </summary>
    [Export(typeof (IDialogMaskViewModel))]
    public class UpgradeViewModel : DialogMaskBase
    {
        private ICollection<GARVERENCommand> maskCommands;
        private ShellViewModel shellViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpgradeViewModel"/> class.
        /// </summary>
        [ImportingConstructor]
        public UpgradeViewModel(ShellViewModel shellViewModel)
            : this("Default.Upgrade", shellViewModel)
        {
        }

        /// <summary>
        /// Instantiates a new instance of this class.
        /// </summary>
        /// <param name="maskId">Mask id.</param>
        /// <param name="shellViewModel">The shell view model.</param>
        protected UpgradeViewModel(string maskId, ShellViewModel shellViewModel)
            : base(maskId)
        {
            this.shellViewModel = shellViewModel;

            // The List constructor runs the iterator once. This fixes the commands as Upgrade then
            // Cancel for the life of the instance.
            this.maskCommands = new List<GARVERENCommand>(InitializeCommands());
        }

        /// <summary>
        /// Gets a collection of commands provided by the view model to achieve the required user actions on the mask.
        /// </summary>
        public override ICollection<GARVERENCommand> MaskCommands
        {
            get { return this.maskCommands; }
        }

        /// <summary>
        /// Invoked by the system when the mask gets activated.
        /// </summary>
        public override void OnDialogMaskActivated()
        {
        }

        private IEnumerable<GARVERENCommand> InitializeCommands()
        {
            yield return new GARVERENCommand(OnUpgradeCommand) {ControlCaption = Resources.Resources.Upgrade};
            yield return new GARVERENCommand(OnCancelCommand) {ControlCaption = Resources.Resources.Cancel};
        }

        private void OnUpgradeCommand(object parameter)
        {
            // Only the transition name is passed on, and RequestMaskTransition decides which mask
            // follows.
            RequestMaskTransition("Next");
        }

        private void OnCancelCommand(object parameter)
        {
            RequestMaskTransition("Cancel");
        }
    }
}
