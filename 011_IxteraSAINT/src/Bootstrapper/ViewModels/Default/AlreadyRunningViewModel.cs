/*
 * Shows the notice that setup is already running. Its single Close command requests the Exit
 * transition. MaskId is public, so other code can name this mask by its id.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Ixtera.GARVEREN.Commands;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Resources;

namespace Ixtera.SAINT.Bootstrapper.ViewModels.Default
{
    /// <summary>
    /// ViewModel of 'Already running' mask.
    /// </summary>
    [Export(typeof (IDialogMaskViewModel))]
    public class AlreadyRunningViewModel : DialogMaskBase
    {
        /// <summary>
        /// Mask Id.
        /// </summary>
        public const string MaskId = "Default.AlreadyRunning";
        private readonly ICollection<GARVERENCommand> maskCommands;

        /// <summary>
        /// Initializes a new instance of the <see cref="AlreadyRunningViewModel"/> class.
        /// </summary>
        [ImportingConstructor]
        public AlreadyRunningViewModel()
            : this(MaskId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlreadyRunningViewModel"/> class.
        /// </summary>
        /// <param name="maskId">The mask id.</param>
        protected AlreadyRunningViewModel(string maskId)
            : base(maskId)
        {
            // The List constructor runs the iterator once, so the Close command is created a
            // single time per instance.
            this.maskCommands = new List<GARVERENCommand>(InitializeCommands());
        }

        /// <summary>
        /// Gets a collection of commands provided by the view model to achieve
        /// the required user actions on the mask.
        /// </summary>
        public override ICollection<GARVERENCommand> MaskCommands
        {
            get { return this.maskCommands; }
        }

        private IEnumerable<GARVERENCommand> InitializeCommands()
        {
            yield return new GARVERENCommand(OnCloseCommand) {ControlCaption = Resources.Resources.Close};
        }

        private void OnCloseCommand(object parameter)
        {
            // Exit is the only way off this mask, because no other command is offered.
            RequestMaskTransition("Exit");
        }
    }
}
